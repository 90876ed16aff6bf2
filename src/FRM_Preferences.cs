/*
 * Lets the user edit the main form's display, threshold, directory and processing settings, and
 * loads or saves them as XML. The constructor builds the controls and UpdateValues copies the
 * parent's values into both the public fields and the controls. Colour buttons, Browse buttons and
 * check boxes write to their fields as soon as they are used. The numeric boxes and the directory
 * text are parsed into fields only by MakeUpdates, which then calls the parent's UpdatePreferences
 * and CreateThumbBoxes. Apply, Close, Save and the Save menu validate before calling MakeUpdates,
 * and WritePreferences writes the current fields to the parent's preferencesXMLFile.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BELRERIX
{
	/// <summary>
	/// Holds one editable copy of the parent's settings in public fields; the controls mirror those
	/// fields and the parent is refreshed only through MakeUpdates.
	/// </summary>
	public class FRM_Preferences : Form
	{
		/// <summary>
		/// Parent form that supplies the initial values, the preferences file path, and the
		/// UpdatePreferences, CreateThumbBoxes and ReadPreferences calls.
		/// </summary>
		FRM_MainForm thisParent;
		
		/// <summary>
		/// Pixel sizes parsed from digit-only boxes; CheckTextFields lets 0 through but rejects
		/// empty, signed or overflowing text.
		/// </summary>
		public int		sizeThumbWidth;
		public int		sizeThumbHeight;
		public int		sizeSearchWindow;
		
		/// <summary>
		/// Four colours for three thresholds: each colour marks one band, 0–t1, t1–t2, t2–t3 and
		/// above t3, matching the four level labels.
		/// </summary>
		public Color	threshold1Color;
		public Color	threshold2Color;
		public Color	threshold3Color;
		public Color	threshold4Color;
		
		public Color	crosshairColor;
		public Color	predictionColor;
		
		/// <summary>
		/// Band limits shown and edited with a point as the decimal mark; nothing in this form
		/// requires them to increase.
		/// </summary>
		public double	threshold1;
		public double	threshold2;
		public double	threshold3;

		/// <summary>
		/// Start empty and are filled from the parent by UpdateValues; Browse and MakeUpdates
		/// replace them.
		/// </summary>
		public string	sourceImageDirectory			= "";
		public string	transformationXMLDirectory  	= "";
		public string	transformedImageDirectory		= "";
		public string	errorDirectory				 	= "";
		
		/// <summary>
		/// Processing flags kept in step with their check boxes by the CheckedChanged handlers;
		/// noGeoref forces noQA on.
		/// </summary>
		public bool		noRotation;
		public bool		noGeoref;
		public bool		noQA;
		public bool		linearOnly;
		
		private System.ComponentModel.IContainer components;
		
		private GroupBox GBX_Thresholds;
		private System.Windows.Forms.Button BTN_Threshold1;
		private TextBox TBX_Threshold1;
		private System.Windows.Forms.Label LBL_Level1;
		private Button BTN_Close;
		private Button BTN_Save;
		private Button BTN_Apply;
		private Button BTN_Threshold3;
		private TextBox TBX_Threshold3;
		private Button BTN_Threshold2;
		private TextBox TBX_Threshold2;
		private GroupBox GBX_ThumbDimensions;
		private System.Windows.Forms.Label LBL_Width;
		private TextBox TBX_SizeThumbHeight;
		private System.Windows.Forms.Label label1;
		private TextBox TBX_SizeThumbWidth;
		private GroupBox GBX_Crosshair;
		private Button BTN_CrosshairColor;
		private System.Windows.Forms.Label LBL_CrosshairColor;
		private GroupBox GBX_Directories;
		private Button BTN_BrowseTransformationDirectory;
		private TextBox TBX_TransformationDirectory;
		private System.Windows.Forms.Label LBL_TransformationFiles;
		private System.Windows.Forms.Label LBL_ErrorFiles;
		private Button BTN_BrowseErrorDirectory;
		private TextBox TBX_ErrorDirectory;
		private ColorDialog CDG_SelectColor;
		private Button BTN_BrowseSourceImagesDirectory;
		private TextBox TBX_SourceImagesDirectory;
		private System.Windows.Forms.Label LBL_SourceImages;
		private FolderBrowserDialog FBD_SelectFolder;
		private System.Windows.Forms.Label label2;
		private Button BTN_BrowseTransformedImageDirectory;
		private TextBox TBX_TransformedImageDirectory;
		private Button BTN_Threshold4;
		private System.Windows.Forms.Label LBL_Level4;
		private System.Windows.Forms.Label LBL_Level3;
		private System.Windows.Forms.Label LBL_Level2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private MenuStrip MSP_Preferences;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem openFileToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private TextBox		TBX_SizeSearchWindow;
		private System.Windows.Forms.Label label3;
		private Button BTN_PredictionColor;
		private System.Windows.Forms.Label label8;
		private CheckBox CB_NoRotation;
		private CheckBox CB_NoQA;
		private CheckBox CB_NoGeoref;
		private CheckBox CB_LinearOnly;
		
		/// <summary>
		/// thisParent must be set first because UpdateValues reads from it. InitializeComponent
		/// must run before UpdateValues, which writes into the controls and replaces the designer's
		/// default text and colours.
		/// </summary>
		public FRM_Preferences(FRM_MainForm xThisParent)
		{
			thisParent	= xThisParent;
			InitializeComponent();
			UpdateValues();
		}
		
		/// <summary>
		/// Setting the threshold boxes raises their TextChanged handlers, which rebuild the level
		/// labels from the box text. The labels set just above can therefore be replaced by the
		/// invariant-culture text, such as "2.5".
		/// </summary>
		private void UpdateValues() {

			sizeThumbWidth				= thisParent.sizeThumbWidth;
			sizeThumbHeight				= thisParent.sizeThumbHeight;
			sizeSearchWindow			= thisParent.searchActualSize;
			threshold1					= thisParent.threshold1;
			threshold2					= thisParent.threshold2;
			threshold3					= thisParent.threshold3;
			threshold1Color				= thisParent.threshold1Color;
			threshold2Color				= thisParent.threshold2Color;
			threshold3Color				= thisParent.threshold3Color;
			threshold4Color				= thisParent.threshold4Color;
			crosshairColor				= thisParent.crosshairColor;
			predictionColor				= thisParent.predictionColor;
			transformationXMLDirectory	= thisParent.transformationXMLDirectory;
			transformedImageDirectory	= thisParent.transformedImageDirectory;
			errorDirectory				= thisParent.errorDirectory;
			sourceImageDirectory		= thisParent.sourceImageDirectory;
			
			TBX_SizeThumbWidth.Text		= Convert.ToString(sizeThumbWidth);
			TBX_SizeThumbHeight.Text	= Convert.ToString(sizeThumbHeight);
			TBX_SizeSearchWindow.Text	= Convert.ToString(sizeSearchWindow);
			BTN_Threshold1.BackColor	= threshold1Color;
			BTN_Threshold2.BackColor	= threshold2Color;
			BTN_Threshold3.BackColor	= threshold3Color;
			BTN_Threshold4.BackColor	= threshold4Color;
			BTN_CrosshairColor.BackColor= crosshairColor;
			BTN_PredictionColor.BackColor=predictionColor;
			LBL_Level1.Text				= "0 - " + threshold1;
			LBL_Level2.Text				= threshold1 + " - " + threshold2;
			LBL_Level3.Text				= threshold2 + " - " + threshold3;
			LBL_Level4.Text				= "> " + threshold3;
			TBX_SourceImagesDirectory.Text		= sourceImageDirectory;
			TBX_TransformationDirectory.Text	= transformationXMLDirectory;
			TBX_TransformedImageDirectory.Text	= transformedImageDirectory;
			TBX_ErrorDirectory.Text				= errorDirectory;
			TBX_Threshold1.Text			= Convert.ToString(threshold1, CultureInfo.InvariantCulture);
			TBX_Threshold2.Text			= Convert.ToString(threshold2, CultureInfo.InvariantCulture);
			TBX_Threshold3.Text			= Convert.ToString(threshold3, CultureInfo.InvariantCulture);
			// The flags are read before the check boxes are set, so the NoQA handler raised by
			// setting CB_NoQA already sees the new noGeoref. For example, parent noGeoref=true and
			// noQA=false ends with noQA=true.
			noGeoref					= thisParent.noGeoref;
			noQA						= thisParent.noQA;
			noRotation					= thisParent.noRotation;
			linearOnly					= thisParent.linearOnly;
			
			CB_LinearOnly.Checked		= linearOnly;
			CB_NoRotation.Checked		= noRotation;
			CB_NoQA.Checked				= noQA;
			CB_NoGeoref.Checked			= noGeoref;
			// CB_NoGeoref's handler runs only when Checked actually changes, so the NoQA enabled
			// state is set here explicitly as well.
			if (noGeoref) {
				CB_NoQA.Enabled				= false;
			} else {
				CB_NoQA.Enabled				= true;
			}
		}
		
		/// <summary>
		/// The one ColorDialog is shared by all colour buttons, so it is preloaded with this
		/// button's colour each time. On Cancel the field is reassigned the unchanged button
		/// colour, so the field always equals the button.
		/// </summary>
		void BTN_Threshold1_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_Threshold1.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_Threshold1.BackColor	= CDG_SelectColor.Color;
			}
			
			threshold1Color		= BTN_Threshold1.BackColor;
		}
		
		void BTN_CrosshairColor_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_CrosshairColor.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_CrosshairColor.BackColor= CDG_SelectColor.Color;
			}
			
			crosshairColor		= BTN_CrosshairColor.BackColor;
		}
		
		void BTN_Threshold2_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_Threshold2.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_Threshold2.BackColor	= CDG_SelectColor.Color;
			}
			
			threshold2Color		= BTN_Threshold2.BackColor;
		}
		
		void BTN_Threshold3_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_Threshold3.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_Threshold3.BackColor	= CDG_SelectColor.Color;
			}
			
			threshold3Color		= BTN_Threshold3.BackColor;
		}
		
		void BTN_Threshold4_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_Threshold4.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_Threshold4.BackColor	= CDG_SelectColor.Color;
			}
			
			threshold4Color		= BTN_Threshold4.BackColor;
		}
		
		void BTN_BrowseSourceImagesDirectory_Click(object sender, EventArgs e)
		{
			// An empty box would open the browser at no folder, so the current working directory
			// is used instead. Cancel leaves both the box and the field as they were.
			FBD_SelectFolder.Description = "Please specify input image directory";
			FBD_SelectFolder.SelectedPath = TBX_SourceImagesDirectory.Text;
			if (FBD_SelectFolder.SelectedPath == "") {
				FBD_SelectFolder.SelectedPath = Directory.GetCurrentDirectory();
			}

			if( FBD_SelectFolder.ShowDialog() == DialogResult.OK ) {				
				TBX_SourceImagesDirectory.Text	= FBD_SelectFolder.SelectedPath;
				sourceImageDirectory			= TBX_SourceImagesDirectory.Text;
			}
		}
		
		/// <summary>
		/// Save and Close are disabled after a failed check and re-enabled only by a check that
		/// passes. Close gives the form DialogResult.OK, and so closes it, only when its own checks
		/// pass.
		/// </summary>
		void BTN_Apply_Click(object sender, EventArgs e)
		{
			// The && short-circuits, so when a directory is missing only CheckDirectories' message
			// appears and the field check is skipped until the folders exist.
			if ( CheckDirectories() && CheckTextFields() ) {
				BTN_Save.Enabled	= true;
				BTN_Close.Enabled	= true;
				MakeUpdates		();
			} else {
				BTN_Save.Enabled	= false;
				BTN_Close.Enabled	= false;
			}
		}
		
		/// <summary>
		/// Close runs the same checks as Apply. If they fail, the button disables itself instead of
		/// saving the values, and the dialog stays open.
		/// </summary>
		void BTN_OK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form. With the form's ControlBox turned off,
			// this button, or the Enter key acting as AcceptButton, is the way out.
			if ( CheckDirectories() && CheckTextFields() ) {
				BTN_Save.Enabled	= true;
				BTN_Close.Enabled	= true;
				MakeUpdates		();
				DialogResult		= DialogResult.OK;
			} else {
				BTN_Save.Enabled	= false;
				BTN_Close.Enabled	= false;
			}
		}
		
		/// <summary>
		/// Checks that the fields are non-empty and that the numbers read as the KeyPress filters
		/// let them be typed: digits, and for thresholds one point.
		/// </summary>
		bool CheckTextFields () {
			// The parsed values go into throwaway locals; MakeUpdates parses again.
			// NumberStyles.None accepts only plain digits, so "200" passes and "", " 200" and "-5"
			// fail. AllowDecimalPoint accepts "2.5" but not "1,5" or a sign. The directory checks
			// here matter on the Save menu path, which skips CheckDirectories.
			int		size;
			double	threshold;
			if ( int.TryParse(TBX_SizeThumbWidth.Text, NumberStyles.None, CultureInfo.InvariantCulture, out size) &&
				 int.TryParse(TBX_SizeThumbHeight.Text, NumberStyles.None, CultureInfo.InvariantCulture, out size) &&
				 int.TryParse(TBX_SizeSearchWindow.Text, NumberStyles.None, CultureInfo.InvariantCulture, out size) &&
				 double.TryParse(TBX_Threshold1.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out threshold) &&
				 double.TryParse(TBX_Threshold2.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out threshold) &&
				 double.TryParse(TBX_Threshold3.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out threshold) &&
				 TBX_SourceImagesDirectory.Text != "" &&
				 TBX_TransformationDirectory.Text != "" &&
				 TBX_TransformedImageDirectory.Text != "" &&
				 TBX_ErrorDirectory.Text != "" ) {
				return true;
			} else {
				MessageBox.Show("Preferences contain empty or invalid fields.");
				return false;
			}
		}

		/// <summary>
		/// Each folder is tested even after one fails, so the single message box lists every
		/// missing folder, one per line. Directory.Exists returns false for an empty path.
		/// </summary>
		bool CheckDirectories () {
			bool	success;
			string	finalMessage;
			
			success 		= true;
			finalMessage	= "";
			
			if ( !Directory.Exists( TBX_SourceImagesDirectory.Text ) ) {
				finalMessage	+= "Source directory doesn't exist" + Environment.NewLine;
				success 		= false;						
			}
			if ( !Directory.Exists( TBX_TransformationDirectory.Text ) ) {
				finalMessage	+= "Transformation directory doesn't exist" + Environment.NewLine;
				success 		= false;						
			}
			if ( !Directory.Exists( TBX_TransformedImageDirectory.Text ) ) {
				finalMessage	+= "Transformed image directory doesn't exist" + Environment.NewLine;
				success 		= false;						
			}
			if ( !Directory.Exists( TBX_ErrorDirectory.Text ) ) {
				finalMessage	+= "Error directory doesn't exist" + Environment.NewLine;
				success 		= false;						
			}
			
			if (!success) {
				MessageBox.Show( finalMessage );
			}
			
			return success;
		}
		
		public void WritePreferences() {
			try
			{
				// Creates or overwrites the parent's current preferences path; a null encoding
				// gives UTF-8.
				XmlTextWriter writer = new XmlTextWriter(thisParent.preferencesXMLFile, null);
	
	            writer.Formatting = Formatting.Indented;
	            writer.WriteStartDocument();
	
				writer.WriteStartElement("PreferencesList");
					writer.WriteStartElement("Preferences");
						
						writer.WriteStartElement("ThumbWidth", "");
							writer.WriteString( Convert.ToString(sizeThumbWidth) );
						writer.WriteEndElement();
						writer.WriteStartElement("ThumbHeight", "");
							writer.WriteString( Convert.ToString(sizeThumbHeight) );
						writer.WriteEndElement();
						writer.WriteStartElement("SearchWindowSize", "");
							writer.WriteString( Convert.ToString(sizeSearchWindow) );
						writer.WriteEndElement();
						
						writer.WriteStartElement("CrosshairColor", "");
							// Colours are stored as "R,G,B" with alpha dropped, for example
							// Color.Yellow becomes "255,255,0".
							writer.WriteString( Convert.ToString(crosshairColor.R + "," + 
																 crosshairColor.G+ "," + 
																 crosshairColor.B )  );
						writer.WriteEndElement();
						writer.WriteStartElement("PredictionColor", "");
							writer.WriteString( Convert.ToString(predictionColor.R + "," + 
																 predictionColor.G+ "," + 
																 predictionColor.B )  );
						writer.WriteEndElement();
						
						writer.WriteStartElement("ThresholdLevel1", "");
							// Convert.ToString(double) uses the current culture, so the decimal
							// separator here follows the machine settings, unlike the invariant
							// text in the boxes.
							writer.WriteString( Convert.ToString(threshold1) );
						writer.WriteEndElement();
						writer.WriteStartElement("ThresholdLevel2", "");
							writer.WriteString( Convert.ToString(threshold2) );
						writer.WriteEndElement();
						writer.WriteStartElement("ThresholdLevel3", "");
							writer.WriteString( Convert.ToString(threshold3) );
						writer.WriteEndElement();
						
						writer.WriteStartElement("ThresholdColor1", "");
							writer.WriteString( Convert.ToString(threshold1Color.R + "," + 
																 threshold1Color.G+ "," + 
																 threshold1Color.B )  );
						writer.WriteEndElement();
						writer.WriteStartElement("ThresholdColor2", "");
							writer.WriteString( Convert.ToString(threshold2Color.R + "," + 
																 threshold2Color.G+ "," + 
																 threshold2Color.B )  );
						writer.WriteEndElement();
						writer.WriteStartElement("ThresholdColor3", "");
							writer.WriteString( Convert.ToString(threshold3Color.R + "," + 
																 threshold3Color.G+ "," + 
																 threshold3Color.B )  );
						writer.WriteEndElement();
						writer.WriteStartElement("ThresholdColor4", "");
							writer.WriteString( Convert.ToString(threshold4Color.R + "," + 
																 threshold4Color.G+ "," + 
																 threshold4Color.B )  );
						writer.WriteEndElement();
		
						// Directory fields are written as they stand; on Save As they hold the
						// last Browse result or the value applied by MakeUpdates, not unapplied
						// typing.
						writer.WriteStartElement("XMLDirectory", "");
							writer.WriteString( Convert.ToString(transformationXMLDirectory) );
						writer.WriteEndElement();
						writer.WriteStartElement("ImageDirectory", "");
							writer.WriteString( Convert.ToString(transformedImageDirectory) );
						writer.WriteEndElement();
						writer.WriteStartElement("ErrorDirectory", "");
							writer.WriteString( Convert.ToString(errorDirectory) );
						writer.WriteEndElement();
						writer.WriteStartElement("SourceImageDirectory", "");
							writer.WriteString( Convert.ToString(sourceImageDirectory) );
						writer.WriteEndElement();
						
						// Booleans are written as "True" or "False".
						writer.WriteStartElement("NoRotation", "");
							writer.WriteString( Convert.ToString(noRotation) );
						writer.WriteEndElement();
						writer.WriteStartElement("LinearOnly", "");
							writer.WriteString( Convert.ToString(linearOnly) );						
						writer.WriteEndElement();
						writer.WriteStartElement("NoGeoref", "");
							writer.WriteString( Convert.ToString(noGeoref) );
						writer.WriteEndElement();
						writer.WriteStartElement("NoQA", "");
							writer.WriteString( Convert.ToString(noQA) );
						writer.WriteEndElement();
						
					writer.WriteEndElement();
				writer.WriteEndElement();
	
	            writer.WriteEndDocument();
	            writer.Close();
	            MessageBox.Show("Preferences saved to:\n" + thisParent.preferencesXMLFile);
			}
			catch {
				MessageBox.Show("Could not write preferences file.");
			}
		}
		
		public void MakeUpdates() {
			sizeThumbWidth				= Convert.ToInt32(TBX_SizeThumbWidth.Text);
			sizeThumbHeight				= Convert.ToInt32(TBX_SizeThumbHeight.Text);
			sizeSearchWindow			= Convert.ToInt32(TBX_SizeSearchWindow.Text);
			threshold1					= Convert.ToDouble(TBX_Threshold1.Text, CultureInfo.InvariantCulture);
			threshold2					= Convert.ToDouble(TBX_Threshold2.Text, CultureInfo.InvariantCulture);
			threshold3					= Convert.ToDouble(TBX_Threshold3.Text, CultureInfo.InvariantCulture);
			sourceImageDirectory		= TBX_SourceImagesDirectory.Text;
			transformationXMLDirectory	= TBX_TransformationDirectory.Text;
			transformedImageDirectory	= TBX_TransformedImageDirectory.Text;
			errorDirectory				= TBX_ErrorDirectory.Text;
			// Runs only after every field is assigned, so both parent calls come after the new
			// values are in place.
			thisParent.UpdatePreferences();
			thisParent.CreateThumbBoxes	();
		}
		
		void BTN_BrowseErrorDirectory_Click(object sender, EventArgs e)
		{
			FBD_SelectFolder.Description = "Please specify output directory for error reports";
			FBD_SelectFolder.SelectedPath = TBX_ErrorDirectory.Text;
			if (FBD_SelectFolder.SelectedPath == "") {
				FBD_SelectFolder.SelectedPath = Directory.GetCurrentDirectory();
			}

			if( FBD_SelectFolder.ShowDialog() == DialogResult.OK ) {				
				TBX_ErrorDirectory.Text		= FBD_SelectFolder.SelectedPath;
				errorDirectory				= TBX_ErrorDirectory.Text;
			}
		}
		
		void BTN_BrowseTransformedImageDirectory_Click(object sender, EventArgs e)
		{
			FBD_SelectFolder.Description = "Please specify output directory for georeferenced images";
			FBD_SelectFolder.SelectedPath = TBX_TransformedImageDirectory.Text;
			if (FBD_SelectFolder.SelectedPath == "") {
				FBD_SelectFolder.SelectedPath = Directory.GetCurrentDirectory();
			}

			if( FBD_SelectFolder.ShowDialog() == DialogResult.OK ) {				
				TBX_TransformedImageDirectory.Text= FBD_SelectFolder.SelectedPath;
				transformedImageDirectory		= TBX_TransformedImageDirectory.Text;
			}
		}
		
		void BTN_BrowseTransformationDirectory_Click(object sender, EventArgs e)
		{
			FBD_SelectFolder.Description = "Please specify output directory for transform statistics";
			FBD_SelectFolder.SelectedPath = TBX_TransformationDirectory.Text;
			if (FBD_SelectFolder.SelectedPath == "") {
				FBD_SelectFolder.SelectedPath = Directory.GetCurrentDirectory();
			}

			if( FBD_SelectFolder.ShowDialog() == DialogResult.OK ) {				
				TBX_TransformationDirectory.Text= FBD_SelectFolder.SelectedPath;
				transformationXMLDirectory		= TBX_TransformationDirectory.Text;
			}
		}
		
		/// <summary>
		/// Each threshold box updates the two labels that use it, straight from the raw text. For
		/// example, threshold1 "3" with threshold2 "2.5" shows "0 - 3" and "3 - 2.5".
		/// </summary>
		void TBX_Threshold1_TextChanged(object sender, EventArgs e)
		{
			LBL_Level1.Text	= "0 - " + TBX_Threshold1.Text;
			LBL_Level2.Text	= TBX_Threshold1.Text + " - " + TBX_Threshold2.Text;
		}
		
		void TBX_Threshold2_TextChanged(object sender, EventArgs e)
		{
			LBL_Level2.Text	= TBX_Threshold1.Text + " - " + TBX_Threshold2.Text;
			LBL_Level3.Text	= TBX_Threshold2.Text + " - " + TBX_Threshold3.Text;
		}

		void TBX_Threshold3_TextChanged(object sender, EventArgs e)
		{
			LBL_Level3.Text	= TBX_Threshold2.Text + " - " + TBX_Threshold3.Text;
			LBL_Level4.Text	= "> " + TBX_Threshold3.Text;
		}
		
		/// <summary>
		/// This path runs CheckTextFields, but not CheckDirectories, before parsing and writing.
		/// </summary>
		void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// MakeUpdates must come before WritePreferences; otherwise the file would get the
			// previous numeric field values instead of the typed ones.
			if ( CheckTextFields() ) {
				MakeUpdates();
				WritePreferences();
			}
		}
		
		void openFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
		    System.Windows.Forms.OpenFileDialog OpenFileDialog = new OpenFileDialog();
		 
		    OpenFileDialog.Filter 		= "XML Files|*.xml";
		    OpenFileDialog.Title 		= "Select an XML File";
		    OpenFileDialog.FileName		= thisParent.preferencesXMLFile;
		 
		    if( OpenFileDialog.ShowDialog() == DialogResult.OK )
		    {
				XmlDocument	xmlDoc		= new XmlDocument();
				// With no resolver, loading fetches no external DTDs or entities.
				xmlDoc.XmlResolver		= null;
				try {
					xmlDoc.Load(OpenFileDialog.FileName);
				} catch (XmlException) {
					MessageBox.Show("Invalid preferences XML file.");
					return;
				}

				// A file counts as preferences only if it has a ThumbWidth element; the indexer
				// gives null when the list is empty.
				XmlNodeList testNode	= xmlDoc.GetElementsByTagName("ThumbWidth");
				if (testNode[0] == null) {
					MessageBox.Show("Invalid preferences XML file.");
					return;
				}
				
				// Load the open file...
				thisParent.preferencesXMLFile = OpenFileDialog.FileName;
				Text = "Preferences File: " + Path.GetFileName(thisParent.preferencesXMLFile);
					        
				// The parent re-reads the chosen file, then UpdateValues pulls its values in,
				// replacing any unapplied edits in this form.
				thisParent.ReadPreferences();
				UpdateValues			();
		    }
		}
		
		void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		    // Writes the current fields without CheckTextFields or MakeUpdates, so numbers typed
		    // but not yet applied are not saved.
		    System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
		 
		    SaveFileDialog.DefaultExt	= "xml";
		    SaveFileDialog.Filter 		= "XML Files|*.xml";
		    SaveFileDialog.FileName		= thisParent.preferencesXMLFile;
		    SaveFileDialog.AddExtension	= true;
		    SaveFileDialog.RestoreDirectory = true ;
		    SaveFileDialog.Title		= "Save preferences XML file";
		    SaveFileDialog.InitialDirectory = "";
		 
		    if( SaveFileDialog.ShowDialog() == DialogResult.OK )
		    {
				// WritePreferences always writes to the parent's path, so the chosen name must be
				// stored there before the call.
				thisParent.preferencesXMLFile = SaveFileDialog.FileName;
				Text = "Preferences File: " + Path.GetFileName(thisParent.preferencesXMLFile);
				WritePreferences();
		    }
		    SaveFileDialog.Dispose();
		    SaveFileDialog				= null;
				
		}
		
		/// <summary>
		/// Control characters such as Backspace pass through. Text pasted from the context menu
		/// raises no KeyPress, so CheckTextFields is what catches it.
		/// </summary>
		void TBX_SizeThumbWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys...
			if(!Char.IsControl(e.KeyChar) && !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") )
		    {
		        e.Handled	= true;
		    }
		}
		
		void TBX_SizeThumbHeight_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys...
			if(!Char.IsControl(e.KeyChar) && !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") )
		    {
		        e.Handled	= true;
		    }
		}
		
		void TBX_SizeSearchWindow_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys...
			if(!Char.IsControl(e.KeyChar) && !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") )
		    {
		        e.Handled	= true;
		    }
		}
		
		/// <summary>
		/// Splitting on '.' gives more than one chunk once a point exists, for example "2.5" gives
		/// two. A second point is then rejected, even if the existing one is selected for
		/// replacement.
		/// </summary>
		void TBX_Threshold1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys and a single decimal point...
			if(!Char.IsControl(e.KeyChar) ) {
				if ( e.KeyChar.ToString() == "." ) {
					string[] chunks = TBX_Threshold1.Text.Split('.');
					if (chunks.Length > 1) {
				        e.Handled	= true;
					}
				} else if ( !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") ) {
			        e.Handled	= true;
				}
			}
		}
		
		void TBX_Threshold2_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys and a single decimal point...
			if(!Char.IsControl(e.KeyChar) ) {
				if ( e.KeyChar.ToString() == "." ) {
					string[] chunks = TBX_Threshold2.Text.Split('.');
					if (chunks.Length > 1) {
				        e.Handled	= true;
					}
				} else if ( !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") ) {
			        e.Handled	= true;
				}
			}
		}
		
		void TBX_Threshold3_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digit keys and a single decimal point...
			if(!Char.IsControl(e.KeyChar) ) {
				if ( e.KeyChar.ToString() == "." ) {
					string[] chunks = TBX_Threshold3.Text.Split('.');
					if (chunks.Length > 1) {
				        e.Handled	= true;
					}
				} else if ( !Regex.IsMatch(e.KeyChar.ToString(), @"\d+") ) {
			        e.Handled	= true;
				}
			}
		}
		
		/// <summary>
		/// This path checks the folders first and the fields second, so the parse in MakeUpdates
		/// sees no empty or unreadable text.
		/// </summary>
		void BTN_Save_Click(object sender, EventArgs e)
		{
			if ( !CheckDirectories() ) {
				// CheckDirectories has already shown its own list, so the user sees two message
				// boxes in a row.
				MessageBox.Show("One or more directories does not exist. Can't save changes.");
			} else if ( CheckTextFields() ) {
				MakeUpdates();
				WritePreferences();
			}
		}
		
		/// <summary>
		/// Same preload-and-mirror pattern as the threshold colour buttons, using the shared
		/// ColorDialog.
		/// </summary>
		void BTN_PredictionColor_Click(object sender, EventArgs e)
		{
			CDG_SelectColor.Color		= BTN_PredictionColor.BackColor;
			DialogResult result			= CDG_SelectColor.ShowDialog();
			
			if(result == DialogResult.OK) {
				BTN_PredictionColor.BackColor= CDG_SelectColor.Color;
			}
			
			predictionColor		= BTN_PredictionColor.BackColor;
		}
		
		/// <summary>
		/// Stored at once with no validation; nothing is sent to the parent until MakeUpdates.
		/// </summary>
		void CB_NoRotation_CheckedChanged(object sender, EventArgs e)
		{
			noRotation			= CB_NoRotation.Checked;
		}
		
		void CB_LinearOnly_CheckedChanged(object sender, EventArgs e)
		{
			linearOnly			= CB_LinearOnly.Checked;
		}
		
		void CB_NoGeoref_CheckedChanged(object sender, EventArgs e)
		{
			// noGeoref is set before CB_NoQA.Checked so the NoQA handler sees it. Unchecking
			// re-enables NoQA but leaves it checked.
			noGeoref			= CB_NoGeoref.Checked;
			if (noGeoref) {
				CB_NoQA.Enabled		= false;
				CB_NoQA.Checked		= true;
			} else {
				CB_NoQA.Enabled		= true;
			}
		}
		
		void CB_NoQA_CheckedChanged(object sender, EventArgs e)
		{
			// While noGeoref is set, any uncheck is reverted. Setting Checked inside the handler
			// raises it once more, and that second pass changes nothing.
			if (noGeoref) {
				CB_NoQA.Checked	= true;
			}
			noQA				= CB_NoQA.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Lays out the controls and wires their events; BTN_Close's Click goes to BTN_OK_Click.
		/// Its default text and colours are replaced by UpdateValues in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GBX_Thresholds = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.LBL_Level4 = new System.Windows.Forms.Label();
			this.LBL_Level3 = new System.Windows.Forms.Label();
			this.LBL_Level2 = new System.Windows.Forms.Label();
			this.BTN_Threshold4 = new System.Windows.Forms.Button();
			this.BTN_Threshold3 = new System.Windows.Forms.Button();
			this.TBX_Threshold3 = new System.Windows.Forms.TextBox();
			this.BTN_Threshold2 = new System.Windows.Forms.Button();
			this.TBX_Threshold2 = new System.Windows.Forms.TextBox();
			this.LBL_Level1 = new System.Windows.Forms.Label();
			this.BTN_Threshold1 = new System.Windows.Forms.Button();
			this.TBX_Threshold1 = new System.Windows.Forms.TextBox();
			this.BTN_Close = new System.Windows.Forms.Button();
			this.BTN_Save = new System.Windows.Forms.Button();
			this.BTN_Apply = new System.Windows.Forms.Button();
			this.GBX_ThumbDimensions = new System.Windows.Forms.GroupBox();
			this.TBX_SizeSearchWindow = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TBX_SizeThumbHeight = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TBX_SizeThumbWidth = new System.Windows.Forms.TextBox();
			this.LBL_Width = new System.Windows.Forms.Label();
			this.GBX_Crosshair = new System.Windows.Forms.GroupBox();
			this.BTN_PredictionColor = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.BTN_CrosshairColor = new System.Windows.Forms.Button();
			this.LBL_CrosshairColor = new System.Windows.Forms.Label();
			this.GBX_Directories = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BTN_BrowseTransformedImageDirectory = new System.Windows.Forms.Button();
			this.TBX_TransformedImageDirectory = new System.Windows.Forms.TextBox();
			this.BTN_BrowseSourceImagesDirectory = new System.Windows.Forms.Button();
			this.TBX_SourceImagesDirectory = new System.Windows.Forms.TextBox();
			this.LBL_SourceImages = new System.Windows.Forms.Label();
			this.LBL_ErrorFiles = new System.Windows.Forms.Label();
			this.BTN_BrowseErrorDirectory = new System.Windows.Forms.Button();
			this.TBX_ErrorDirectory = new System.Windows.Forms.TextBox();
			this.BTN_BrowseTransformationDirectory = new System.Windows.Forms.Button();
			this.TBX_TransformationDirectory = new System.Windows.Forms.TextBox();
			this.LBL_TransformationFiles = new System.Windows.Forms.Label();
			this.CDG_SelectColor = new System.Windows.Forms.ColorDialog();
			this.FBD_SelectFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.MSP_Preferences = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CB_NoRotation = new System.Windows.Forms.CheckBox();
			this.CB_NoQA = new System.Windows.Forms.CheckBox();
			this.CB_NoGeoref = new System.Windows.Forms.CheckBox();
			this.CB_LinearOnly = new System.Windows.Forms.CheckBox();
			this.GBX_Thresholds.SuspendLayout();
			this.GBX_ThumbDimensions.SuspendLayout();
			this.GBX_Crosshair.SuspendLayout();
			this.GBX_Directories.SuspendLayout();
			this.MSP_Preferences.SuspendLayout();
			this.SuspendLayout();
			// 
			// GBX_Thresholds
			// 
			this.GBX_Thresholds.Controls.Add(this.label7);
			this.GBX_Thresholds.Controls.Add(this.label5);
			this.GBX_Thresholds.Controls.Add(this.label4);
			this.GBX_Thresholds.Controls.Add(this.label6);
			this.GBX_Thresholds.Controls.Add(this.LBL_Level4);
			this.GBX_Thresholds.Controls.Add(this.LBL_Level3);
			this.GBX_Thresholds.Controls.Add(this.LBL_Level2);
			this.GBX_Thresholds.Controls.Add(this.BTN_Threshold4);
			this.GBX_Thresholds.Controls.Add(this.BTN_Threshold3);
			this.GBX_Thresholds.Controls.Add(this.TBX_Threshold3);
			this.GBX_Thresholds.Controls.Add(this.BTN_Threshold2);
			this.GBX_Thresholds.Controls.Add(this.TBX_Threshold2);
			this.GBX_Thresholds.Controls.Add(this.LBL_Level1);
			this.GBX_Thresholds.Controls.Add(this.BTN_Threshold1);
			this.GBX_Thresholds.Controls.Add(this.TBX_Threshold1);
			this.GBX_Thresholds.Location = new System.Drawing.Point(184, 26);
			this.GBX_Thresholds.Name = "GBX_Thresholds";
			this.GBX_Thresholds.Size = new System.Drawing.Size(173, 180);
			this.GBX_Thresholds.TabIndex = 0;
			this.GBX_Thresholds.TabStop = false;
			this.GBX_Thresholds.Text = "Error Thresholds";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(4, 19);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(42, 13);
			this.label7.TabIndex = 15;
			this.label7.Text = "Level 1";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "Level 3";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 13;
			this.label4.Text = "Level 2";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 153);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Write File";
			// 
			// LBL_Level4
			// 
			this.LBL_Level4.AutoSize = true;
			this.LBL_Level4.ForeColor = System.Drawing.Color.Gray;
			this.LBL_Level4.Location = new System.Drawing.Point(106, 153);
			this.LBL_Level4.Name = "LBL_Level4";
			this.LBL_Level4.Size = new System.Drawing.Size(13, 13);
			this.LBL_Level4.TabIndex = 11;
			this.LBL_Level4.Text = "4";
			// 
			// LBL_Level3
			// 
			this.LBL_Level3.AutoSize = true;
			this.LBL_Level3.ForeColor = System.Drawing.Color.Gray;
			this.LBL_Level3.Location = new System.Drawing.Point(106, 117);
			this.LBL_Level3.Name = "LBL_Level3";
			this.LBL_Level3.Size = new System.Drawing.Size(13, 13);
			this.LBL_Level3.TabIndex = 10;
			this.LBL_Level3.Text = "3";
			// 
			// LBL_Level2
			// 
			this.LBL_Level2.AutoSize = true;
			this.LBL_Level2.ForeColor = System.Drawing.Color.Gray;
			this.LBL_Level2.Location = new System.Drawing.Point(106, 78);
			this.LBL_Level2.Name = "LBL_Level2";
			this.LBL_Level2.Size = new System.Drawing.Size(13, 13);
			this.LBL_Level2.TabIndex = 9;
			this.LBL_Level2.Text = "2";
			// 
			// BTN_Threshold4
			// 
			this.BTN_Threshold4.BackColor = System.Drawing.Color.Red;
			this.BTN_Threshold4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Threshold4.Location = new System.Drawing.Point(61, 149);
			this.BTN_Threshold4.Name = "BTN_Threshold4";
			this.BTN_Threshold4.Size = new System.Drawing.Size(39, 20);
			this.BTN_Threshold4.TabIndex = 8;
			this.BTN_Threshold4.UseVisualStyleBackColor = false;
			this.BTN_Threshold4.Click += new System.EventHandler(this.BTN_Threshold4_Click);
			// 
			// BTN_Threshold3
			// 
			this.BTN_Threshold3.BackColor = System.Drawing.Color.Yellow;
			this.BTN_Threshold3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Threshold3.Location = new System.Drawing.Point(61, 113);
			this.BTN_Threshold3.Name = "BTN_Threshold3";
			this.BTN_Threshold3.Size = new System.Drawing.Size(39, 20);
			this.BTN_Threshold3.TabIndex = 6;
			this.BTN_Threshold3.UseVisualStyleBackColor = false;
			this.BTN_Threshold3.Click += new System.EventHandler(this.BTN_Threshold3_Click);
			// 
			// TBX_Threshold3
			// 
			this.TBX_Threshold3.Location = new System.Drawing.Point(7, 113);
			this.TBX_Threshold3.Name = "TBX_Threshold3";
			this.TBX_Threshold3.Size = new System.Drawing.Size(42, 20);
			this.TBX_Threshold3.TabIndex = 5;
			this.TBX_Threshold3.Text = "3";
			this.TBX_Threshold3.TextChanged += new System.EventHandler(this.TBX_Threshold3_TextChanged);
			this.TBX_Threshold3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_Threshold3_KeyPress);
			// 
			// BTN_Threshold2
			// 
			this.BTN_Threshold2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.BTN_Threshold2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Threshold2.Location = new System.Drawing.Point(61, 74);
			this.BTN_Threshold2.Name = "BTN_Threshold2";
			this.BTN_Threshold2.Size = new System.Drawing.Size(39, 20);
			this.BTN_Threshold2.TabIndex = 4;
			this.BTN_Threshold2.UseVisualStyleBackColor = false;
			this.BTN_Threshold2.Click += new System.EventHandler(this.BTN_Threshold2_Click);
			// 
			// TBX_Threshold2
			// 
			this.TBX_Threshold2.Location = new System.Drawing.Point(7, 74);
			this.TBX_Threshold2.Name = "TBX_Threshold2";
			this.TBX_Threshold2.Size = new System.Drawing.Size(42, 20);
			this.TBX_Threshold2.TabIndex = 3;
			this.TBX_Threshold2.Text = "2.5";
			this.TBX_Threshold2.TextChanged += new System.EventHandler(this.TBX_Threshold2_TextChanged);
			this.TBX_Threshold2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_Threshold2_KeyPress);
			// 
			// LBL_Level1
			// 
			this.LBL_Level1.AutoSize = true;
			this.LBL_Level1.ForeColor = System.Drawing.Color.Gray;
			this.LBL_Level1.Location = new System.Drawing.Point(106, 39);
			this.LBL_Level1.Name = "LBL_Level1";
			this.LBL_Level1.Size = new System.Drawing.Size(13, 13);
			this.LBL_Level1.TabIndex = 0;
			this.LBL_Level1.Text = "1";
			// 
			// BTN_Threshold1
			// 
			this.BTN_Threshold1.BackColor = System.Drawing.Color.White;
			this.BTN_Threshold1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Threshold1.Location = new System.Drawing.Point(61, 35);
			this.BTN_Threshold1.Name = "BTN_Threshold1";
			this.BTN_Threshold1.Size = new System.Drawing.Size(39, 20);
			this.BTN_Threshold1.TabIndex = 2;
			this.BTN_Threshold1.UseVisualStyleBackColor = false;
			this.BTN_Threshold1.Click += new System.EventHandler(this.BTN_Threshold1_Click);
			// 
			// TBX_Threshold1
			// 
			this.TBX_Threshold1.AcceptsReturn = true;
			this.TBX_Threshold1.Location = new System.Drawing.Point(7, 35);
			this.TBX_Threshold1.Name = "TBX_Threshold1";
			this.TBX_Threshold1.Size = new System.Drawing.Size(42, 20);
			this.TBX_Threshold1.TabIndex = 1;
			this.TBX_Threshold1.Text = "2";
			this.TBX_Threshold1.TextChanged += new System.EventHandler(this.TBX_Threshold1_TextChanged);
			this.TBX_Threshold1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_Threshold1_KeyPress);
			// 
			// BTN_Close
			// 
			this.BTN_Close.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BTN_Close.Location = new System.Drawing.Point(253, 501);
			this.BTN_Close.Name = "BTN_Close";
			this.BTN_Close.Size = new System.Drawing.Size(104, 24);
			this.BTN_Close.TabIndex = 1;
			this.BTN_Close.Text = "Close";
			this.BTN_Close.UseVisualStyleBackColor = true;
			this.BTN_Close.Click += new System.EventHandler(this.BTN_OK_Click);
			// 
			// BTN_Save
			// 
			this.BTN_Save.Location = new System.Drawing.Point(132, 501);
			this.BTN_Save.Name = "BTN_Save";
			this.BTN_Save.Size = new System.Drawing.Size(104, 24);
			this.BTN_Save.TabIndex = 2;
			this.BTN_Save.Text = "Save";
			this.BTN_Save.UseVisualStyleBackColor = true;
			this.BTN_Save.Click += new System.EventHandler(this.BTN_Save_Click);
			// 
			// BTN_Apply
			// 
			this.BTN_Apply.Location = new System.Drawing.Point(13, 501);
			this.BTN_Apply.Name = "BTN_Apply";
			this.BTN_Apply.Size = new System.Drawing.Size(104, 24);
			this.BTN_Apply.TabIndex = 3;
			this.BTN_Apply.Text = "Apply";
			this.BTN_Apply.UseVisualStyleBackColor = true;
			this.BTN_Apply.Click += new System.EventHandler(this.BTN_Apply_Click);
			// 
			// GBX_ThumbDimensions
			// 
			this.GBX_ThumbDimensions.Controls.Add(this.TBX_SizeSearchWindow);
			this.GBX_ThumbDimensions.Controls.Add(this.label3);
			this.GBX_ThumbDimensions.Controls.Add(this.TBX_SizeThumbHeight);
			this.GBX_ThumbDimensions.Controls.Add(this.label1);
			this.GBX_ThumbDimensions.Controls.Add(this.TBX_SizeThumbWidth);
			this.GBX_ThumbDimensions.Controls.Add(this.LBL_Width);
			this.GBX_ThumbDimensions.Location = new System.Drawing.Point(12, 26);
			this.GBX_ThumbDimensions.Name = "GBX_ThumbDimensions";
			this.GBX_ThumbDimensions.Size = new System.Drawing.Size(154, 110);
			this.GBX_ThumbDimensions.TabIndex = 4;
			this.GBX_ThumbDimensions.TabStop = false;
			this.GBX_ThumbDimensions.Text = "Window Dimensions";
			// 
			// TBX_SizeSearchWindow
			// 
			this.TBX_SizeSearchWindow.Location = new System.Drawing.Point(11, 83);
			this.TBX_SizeSearchWindow.Name = "TBX_SizeSearchWindow";
			this.TBX_SizeSearchWindow.Size = new System.Drawing.Size(55, 20);
			this.TBX_SizeSearchWindow.TabIndex = 5;
			this.TBX_SizeSearchWindow.Text = "200";
			this.TBX_SizeSearchWindow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_SizeSearchWindow_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Search Window Size";
			// 
			// TBX_SizeThumbHeight
			// 
			this.TBX_SizeThumbHeight.Location = new System.Drawing.Point(88, 36);
			this.TBX_SizeThumbHeight.Name = "TBX_SizeThumbHeight";
			this.TBX_SizeThumbHeight.Size = new System.Drawing.Size(55, 20);
			this.TBX_SizeThumbHeight.TabIndex = 3;
			this.TBX_SizeThumbHeight.Text = "200";
			this.TBX_SizeThumbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_SizeThumbHeight_KeyPress);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(76, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "x  Height";
			// 
			// TBX_SizeThumbWidth
			// 
			this.TBX_SizeThumbWidth.Location = new System.Drawing.Point(9, 36);
			this.TBX_SizeThumbWidth.Name = "TBX_SizeThumbWidth";
			this.TBX_SizeThumbWidth.Size = new System.Drawing.Size(55, 20);
			this.TBX_SizeThumbWidth.TabIndex = 1;
			this.TBX_SizeThumbWidth.Text = "200";
			this.TBX_SizeThumbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBX_SizeThumbWidth_KeyPress);
			// 
			// LBL_Width
			// 
			this.LBL_Width.AutoSize = true;
			this.LBL_Width.Location = new System.Drawing.Point(6, 20);
			this.LBL_Width.Name = "LBL_Width";
			this.LBL_Width.Size = new System.Drawing.Size(71, 13);
			this.LBL_Width.TabIndex = 0;
			this.LBL_Width.Text = "Thumb Width";
			// 
			// GBX_Crosshair
			// 
			this.GBX_Crosshair.Controls.Add(this.BTN_PredictionColor);
			this.GBX_Crosshair.Controls.Add(this.label8);
			this.GBX_Crosshair.Controls.Add(this.BTN_CrosshairColor);
			this.GBX_Crosshair.Controls.Add(this.LBL_CrosshairColor);
			this.GBX_Crosshair.Location = new System.Drawing.Point(12, 145);
			this.GBX_Crosshair.Name = "GBX_Crosshair";
			this.GBX_Crosshair.Size = new System.Drawing.Size(154, 75);
			this.GBX_Crosshair.TabIndex = 5;
			this.GBX_Crosshair.TabStop = false;
			this.GBX_Crosshair.Text = "Crosshair Colors";
			// 
			// BTN_PredictionColor
			// 
			this.BTN_PredictionColor.BackColor = System.Drawing.Color.Blue;
			this.BTN_PredictionColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_PredictionColor.Location = new System.Drawing.Point(104, 44);
			this.BTN_PredictionColor.Name = "BTN_PredictionColor";
			this.BTN_PredictionColor.Size = new System.Drawing.Size(39, 20);
			this.BTN_PredictionColor.TabIndex = 9;
			this.BTN_PredictionColor.UseVisualStyleBackColor = false;
			this.BTN_PredictionColor.Click += new System.EventHandler(this.BTN_PredictionColor_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(54, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = "Prediction";
			// 
			// BTN_CrosshairColor
			// 
			this.BTN_CrosshairColor.BackColor = System.Drawing.Color.Red;
			this.BTN_CrosshairColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_CrosshairColor.Location = new System.Drawing.Point(104, 18);
			this.BTN_CrosshairColor.Name = "BTN_CrosshairColor";
			this.BTN_CrosshairColor.Size = new System.Drawing.Size(39, 20);
			this.BTN_CrosshairColor.TabIndex = 7;
			this.BTN_CrosshairColor.UseVisualStyleBackColor = false;
			this.BTN_CrosshairColor.Click += new System.EventHandler(this.BTN_CrosshairColor_Click);
			// 
			// LBL_CrosshairColor
			// 
			this.LBL_CrosshairColor.AutoSize = true;
			this.LBL_CrosshairColor.Location = new System.Drawing.Point(6, 21);
			this.LBL_CrosshairColor.Name = "LBL_CrosshairColor";
			this.LBL_CrosshairColor.Size = new System.Drawing.Size(75, 13);
			this.LBL_CrosshairColor.TabIndex = 0;
			this.LBL_CrosshairColor.Text = "Mark Location";
			// 
			// GBX_Directories
			// 
			this.GBX_Directories.Controls.Add(this.label2);
			this.GBX_Directories.Controls.Add(this.BTN_BrowseTransformedImageDirectory);
			this.GBX_Directories.Controls.Add(this.TBX_TransformedImageDirectory);
			this.GBX_Directories.Controls.Add(this.BTN_BrowseSourceImagesDirectory);
			this.GBX_Directories.Controls.Add(this.TBX_SourceImagesDirectory);
			this.GBX_Directories.Controls.Add(this.LBL_SourceImages);
			this.GBX_Directories.Controls.Add(this.LBL_ErrorFiles);
			this.GBX_Directories.Controls.Add(this.BTN_BrowseErrorDirectory);
			this.GBX_Directories.Controls.Add(this.TBX_ErrorDirectory);
			this.GBX_Directories.Controls.Add(this.BTN_BrowseTransformationDirectory);
			this.GBX_Directories.Controls.Add(this.TBX_TransformationDirectory);
			this.GBX_Directories.Controls.Add(this.LBL_TransformationFiles);
			this.GBX_Directories.Location = new System.Drawing.Point(12, 226);
			this.GBX_Directories.Name = "GBX_Directories";
			this.GBX_Directories.Size = new System.Drawing.Size(345, 208);
			this.GBX_Directories.TabIndex = 6;
			this.GBX_Directories.TabStop = false;
			this.GBX_Directories.Text = "Directories";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 115);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Transformed Image Files";
			// 
			// BTN_BrowseTransformedImageDirectory
			// 
			this.BTN_BrowseTransformedImageDirectory.Location = new System.Drawing.Point(265, 128);
			this.BTN_BrowseTransformedImageDirectory.Name = "BTN_BrowseTransformedImageDirectory";
			this.BTN_BrowseTransformedImageDirectory.Size = new System.Drawing.Size(74, 24);
			this.BTN_BrowseTransformedImageDirectory.TabIndex = 10;
			this.BTN_BrowseTransformedImageDirectory.Text = "Browse";
			this.BTN_BrowseTransformedImageDirectory.UseVisualStyleBackColor = true;
			this.BTN_BrowseTransformedImageDirectory.Click += new System.EventHandler(this.BTN_BrowseTransformedImageDirectory_Click);
			// 
			// TBX_TransformedImageDirectory
			// 
			this.TBX_TransformedImageDirectory.Location = new System.Drawing.Point(9, 131);
			this.TBX_TransformedImageDirectory.Name = "TBX_TransformedImageDirectory";
			this.TBX_TransformedImageDirectory.Size = new System.Drawing.Size(250, 20);
			this.TBX_TransformedImageDirectory.TabIndex = 9;
			this.TBX_TransformedImageDirectory.Text = "D:\\Geography\\Projects\\VELVATEC\\Images";
			// 
			// BTN_BrowseSourceImagesDirectory
			// 
			this.BTN_BrowseSourceImagesDirectory.Location = new System.Drawing.Point(265, 44);
			this.BTN_BrowseSourceImagesDirectory.Name = "BTN_BrowseSourceImagesDirectory";
			this.BTN_BrowseSourceImagesDirectory.Size = new System.Drawing.Size(74, 24);
			this.BTN_BrowseSourceImagesDirectory.TabIndex = 8;
			this.BTN_BrowseSourceImagesDirectory.Text = "Browse";
			this.BTN_BrowseSourceImagesDirectory.UseVisualStyleBackColor = true;
			this.BTN_BrowseSourceImagesDirectory.Click += new System.EventHandler(this.BTN_BrowseSourceImagesDirectory_Click);
			// 
			// TBX_SourceImagesDirectory
			// 
			this.TBX_SourceImagesDirectory.Location = new System.Drawing.Point(9, 47);
			this.TBX_SourceImagesDirectory.Name = "TBX_SourceImagesDirectory";
			this.TBX_SourceImagesDirectory.Size = new System.Drawing.Size(250, 20);
			this.TBX_SourceImagesDirectory.TabIndex = 7;
			this.TBX_SourceImagesDirectory.Text = "D:\\Geography\\Projects\\VELVATEC\\Grabs";
			// 
			// LBL_SourceImages
			// 
			this.LBL_SourceImages.AutoSize = true;
			this.LBL_SourceImages.Location = new System.Drawing.Point(6, 31);
			this.LBL_SourceImages.Name = "LBL_SourceImages";
			this.LBL_SourceImages.Size = new System.Drawing.Size(78, 13);
			this.LBL_SourceImages.TabIndex = 6;
			this.LBL_SourceImages.Text = "Source Images";
			// 
			// LBL_ErrorFiles
			// 
			this.LBL_ErrorFiles.AutoSize = true;
			this.LBL_ErrorFiles.Location = new System.Drawing.Point(6, 157);
			this.LBL_ErrorFiles.Name = "LBL_ErrorFiles";
			this.LBL_ErrorFiles.Size = new System.Drawing.Size(78, 13);
			this.LBL_ErrorFiles.TabIndex = 5;
			this.LBL_ErrorFiles.Text = "Error XML Files";
			// 
			// BTN_BrowseErrorDirectory
			// 
			this.BTN_BrowseErrorDirectory.Location = new System.Drawing.Point(265, 170);
			this.BTN_BrowseErrorDirectory.Name = "BTN_BrowseErrorDirectory";
			this.BTN_BrowseErrorDirectory.Size = new System.Drawing.Size(74, 24);
			this.BTN_BrowseErrorDirectory.TabIndex = 4;
			this.BTN_BrowseErrorDirectory.Text = "Browse";
			this.BTN_BrowseErrorDirectory.UseVisualStyleBackColor = true;
			this.BTN_BrowseErrorDirectory.Click += new System.EventHandler(this.BTN_BrowseErrorDirectory_Click);
			// 
			// TBX_ErrorDirectory
			// 
			this.TBX_ErrorDirectory.Location = new System.Drawing.Point(9, 173);
			this.TBX_ErrorDirectory.Name = "TBX_ErrorDirectory";
			this.TBX_ErrorDirectory.Size = new System.Drawing.Size(250, 20);
			this.TBX_ErrorDirectory.TabIndex = 3;
			this.TBX_ErrorDirectory.Text = "D:\\Geography\\Projects\\VELVATEC\\Errors";
			// 
			// BTN_BrowseTransformationDirectory
			// 
			this.BTN_BrowseTransformationDirectory.Location = new System.Drawing.Point(265, 86);
			this.BTN_BrowseTransformationDirectory.Name = "BTN_BrowseTransformationDirectory";
			this.BTN_BrowseTransformationDirectory.Size = new System.Drawing.Size(74, 24);
			this.BTN_BrowseTransformationDirectory.TabIndex = 2;
			this.BTN_BrowseTransformationDirectory.Text = "Browse";
			this.BTN_BrowseTransformationDirectory.UseVisualStyleBackColor = true;
			this.BTN_BrowseTransformationDirectory.Click += new System.EventHandler(this.BTN_BrowseTransformationDirectory_Click);
			// 
			// TBX_TransformationDirectory
			// 
			this.TBX_TransformationDirectory.Location = new System.Drawing.Point(9, 89);
			this.TBX_TransformationDirectory.Name = "TBX_TransformationDirectory";
			this.TBX_TransformationDirectory.Size = new System.Drawing.Size(250, 20);
			this.TBX_TransformationDirectory.TabIndex = 1;
			this.TBX_TransformationDirectory.Text = "D:\\Geography\\Projects\\VELVATEC\\Output";
			// 
			// LBL_TransformationFiles
			// 
			this.LBL_TransformationFiles.AutoSize = true;
			this.LBL_TransformationFiles.Location = new System.Drawing.Point(6, 73);
			this.LBL_TransformationFiles.Name = "LBL_TransformationFiles";
			this.LBL_TransformationFiles.Size = new System.Drawing.Size(126, 13);
			this.LBL_TransformationFiles.TabIndex = 0;
			this.LBL_TransformationFiles.Text = "Transformation XML Files";
			// 
			// MSP_Preferences
			// 
			this.MSP_Preferences.BackColor = System.Drawing.SystemColors.Control;
			this.MSP_Preferences.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem});
			this.MSP_Preferences.Location = new System.Drawing.Point(0, 0);
			this.MSP_Preferences.Name = "MSP_Preferences";
			this.MSP_Preferences.Size = new System.Drawing.Size(393, 24);
			this.MSP_Preferences.TabIndex = 9;
			this.MSP_Preferences.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.openFileToolStripMenuItem,
									this.saveToolStripMenuItem,
									this.saveAsToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openFileToolStripMenuItem
			// 
			this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
			this.openFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.openFileToolStripMenuItem.Text = "Open File...";
			this.openFileToolStripMenuItem.Click += new System.EventHandler(this.openFileToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.saveAsToolStripMenuItem.Text = "Save As...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// CB_NoRotation
			// 
			this.CB_NoRotation.AutoSize = true;
			this.CB_NoRotation.Location = new System.Drawing.Point(15, 471);
			this.CB_NoRotation.Name = "CB_NoRotation";
			this.CB_NoRotation.Size = new System.Drawing.Size(90, 17);
			this.CB_NoRotation.TabIndex = 10;
			this.CB_NoRotation.Text = "Never Rotate";
			this.CB_NoRotation.UseVisualStyleBackColor = true;
			this.CB_NoRotation.CheckedChanged += new System.EventHandler(this.CB_NoRotation_CheckedChanged);
			// 
			// CB_NoQA
			// 
			this.CB_NoQA.AutoSize = true;
			this.CB_NoQA.Location = new System.Drawing.Point(298, 471);
			this.CB_NoQA.Name = "CB_NoQA";
			this.CB_NoQA.Size = new System.Drawing.Size(58, 17);
			this.CB_NoQA.TabIndex = 12;
			this.CB_NoQA.Text = "No QA";
			this.CB_NoQA.UseVisualStyleBackColor = true;
			this.CB_NoQA.CheckedChanged += new System.EventHandler(this.CB_NoQA_CheckedChanged);
			// 
			// CB_NoGeoref
			// 
			this.CB_NoGeoref.AutoSize = true;
			this.CB_NoGeoref.Location = new System.Drawing.Point(123, 471);
			this.CB_NoGeoref.Name = "CB_NoGeoref";
			this.CB_NoGeoref.Size = new System.Drawing.Size(146, 17);
			this.CB_NoGeoref.TabIndex = 13;
			this.CB_NoGeoref.Text = "No Georeferenced Image";
			this.CB_NoGeoref.UseVisualStyleBackColor = true;
			this.CB_NoGeoref.CheckedChanged += new System.EventHandler(this.CB_NoGeoref_CheckedChanged);
			// 
			// CB_LinearOnly
			// 
			this.CB_LinearOnly.AutoSize = true;
			this.CB_LinearOnly.Location = new System.Drawing.Point(15, 440);
			this.CB_LinearOnly.Name = "CB_LinearOnly";
			this.CB_LinearOnly.Size = new System.Drawing.Size(93, 17);
			this.CB_LinearOnly.TabIndex = 14;
			this.CB_LinearOnly.Text = "Linear Fit Only";
			this.CB_LinearOnly.UseVisualStyleBackColor = true;
			this.CB_LinearOnly.CheckedChanged += new System.EventHandler(this.CB_LinearOnly_CheckedChanged);
			// 
			// FRM_Preferences
			// 
			this.AcceptButton = this.BTN_Close;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(393, 540);
			this.ControlBox = false;
			this.Controls.Add(this.CB_LinearOnly);
			this.Controls.Add(this.CB_NoGeoref);
			this.Controls.Add(this.CB_NoQA);
			this.Controls.Add(this.CB_NoRotation);
			this.Controls.Add(this.GBX_Directories);
			this.Controls.Add(this.GBX_Crosshair);
			this.Controls.Add(this.GBX_ThumbDimensions);
			this.Controls.Add(this.BTN_Apply);
			this.Controls.Add(this.BTN_Save);
			this.Controls.Add(this.BTN_Close);
			this.Controls.Add(this.GBX_Thresholds);
			this.Controls.Add(this.MSP_Preferences);
			this.MainMenuStrip = this.MSP_Preferences;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FRM_Preferences";
			this.ShowInTaskbar = false;
			this.Text = "Preferences";
			this.GBX_Thresholds.ResumeLayout(false);
			this.GBX_Thresholds.PerformLayout();
			this.GBX_ThumbDimensions.ResumeLayout(false);
			this.GBX_ThumbDimensions.PerformLayout();
			this.GBX_Crosshair.ResumeLayout(false);
			this.GBX_Crosshair.PerformLayout();
			this.GBX_Directories.ResumeLayout(false);
			this.GBX_Directories.PerformLayout();
			this.MSP_Preferences.ResumeLayout(false);
			this.MSP_Preferences.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
