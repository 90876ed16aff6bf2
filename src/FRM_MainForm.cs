using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace BELRERIX
{
	public class FRM_MainForm : Form
	{
		/// <summary>
		/// One pixel of a swath from ImageFile.ExtractSwath, in the byte order of a Format24bppRgb
		/// bitmap.
		/// </summary>
		public struct Pixel
		{
			public Byte		blue;
			public Byte		green;
			public Byte		red;
		}
		
		// The defaults are the Preferences dialog's own designer values.
		public int		sizeThumbWidth					= 200;
		public int		sizeThumbHeight					= 200;
		public int		searchActualSize				= 200;
		
		public Color	threshold1Color					= Color.White;
		public Color	threshold2Color					= Color.FromArgb(200, 200, 200);
		public Color	threshold3Color					= Color.Yellow;
		public Color	threshold4Color					= Color.Red;
		
		public Color	crosshairColor					= Color.Red;
		public Color	predictionColor					= Color.Blue;
		
		public double	threshold1						= 2;
		public double	threshold2						= 2.5;
		public double	threshold3						= 3;
		
		public string	sourceImageDirectory			= "";
		public string	transformationXMLDirectory		= "";
		public string	transformedImageDirectory		= "";
		public string	errorDirectory					= "";
		
		public bool		noRotation;
		public bool		noGeoref;
		public bool		noQA;
		public bool		linearOnly;
		
		public string	preferencesXMLFile				= Path.Combine(Application.StartupPath, "Preferences.xml");
		
		/// <summary>
		/// The Preferences dialog last opened on this window; UpdatePreferences reads its fields.
		/// </summary>
		public FRM_Preferences	frmPreferences;
		
		public TextBox		TBX_Output;
		public TextBox		TBX_Errors;
		public RadioButton	RBN_Automatic;
		private RadioButton	RBN_Manual;
		private MenuStrip	MSP_Main;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem preferencesToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private Panel		PNL_Controls;
		private FlowLayoutPanel PNL_Thumbs;
		private TabControl	TAB_Messages;
		private TabPage		TBP_Output;
		private TabPage		TBP_Errors;
		
		/// <summary>
		/// The first use of GDALtools runs its search for GDAL, which ends the program when GDAL is
		/// not found. Saved preferences are read when the file exists; otherwise the defaults
		/// stand.
		/// </summary>
		public FRM_MainForm()
		{
			InitializeComponent();
			GDALtools.AddBinToPath();
			if (File.Exists(preferencesXMLFile)) {
				ReadPreferences();
			}
			CreateThumbBoxes();
		}
		
		/// <summary>
		/// Reads preferencesXMLFile in the format FRM_Preferences.WritePreferences writes: colours
		/// as "R,G,B", booleans as True or False.
		/// </summary>
		public void ReadPreferences() {
			try
			{
				XmlDocument	xmlDoc		= new XmlDocument();
				xmlDoc.XmlResolver		= null;
				xmlDoc.Load(@preferencesXMLFile);
				
				sizeThumbWidth				= Convert.ToInt32(ReadElement(xmlDoc, "ThumbWidth"));
				sizeThumbHeight				= Convert.ToInt32(ReadElement(xmlDoc, "ThumbHeight"));
				searchActualSize			= Convert.ToInt32(ReadElement(xmlDoc, "SearchWindowSize"));
				crosshairColor				= ReadColor(xmlDoc, "CrosshairColor");
				predictionColor				= ReadColor(xmlDoc, "PredictionColor");
				threshold1					= Convert.ToDouble(ReadElement(xmlDoc, "ThresholdLevel1"));
				threshold2					= Convert.ToDouble(ReadElement(xmlDoc, "ThresholdLevel2"));
				threshold3					= Convert.ToDouble(ReadElement(xmlDoc, "ThresholdLevel3"));
				threshold1Color				= ReadColor(xmlDoc, "ThresholdColor1");
				threshold2Color				= ReadColor(xmlDoc, "ThresholdColor2");
				threshold3Color				= ReadColor(xmlDoc, "ThresholdColor3");
				threshold4Color				= ReadColor(xmlDoc, "ThresholdColor4");
				transformationXMLDirectory	= ReadElement(xmlDoc, "XMLDirectory");
				transformedImageDirectory	= ReadElement(xmlDoc, "ImageDirectory");
				errorDirectory				= ReadElement(xmlDoc, "ErrorDirectory");
				sourceImageDirectory		= ReadElement(xmlDoc, "SourceImageDirectory");
				noRotation					= Convert.ToBoolean(ReadElement(xmlDoc, "NoRotation"));
				linearOnly					= Convert.ToBoolean(ReadElement(xmlDoc, "LinearOnly"));
				noGeoref					= Convert.ToBoolean(ReadElement(xmlDoc, "NoGeoref"));
				noQA						= Convert.ToBoolean(ReadElement(xmlDoc, "NoQA"));
			}
			catch {
				MessageBox.Show("Could not read preferences file:\n" + preferencesXMLFile);
			}
		}
		
		string ReadElement(XmlDocument xmlDoc, string name) {
			return xmlDoc.GetElementsByTagName(name)[0].InnerText;
		}
		
		Color ReadColor(XmlDocument xmlDoc, string name) {
			string[] rgb	= ReadElement(xmlDoc, name).Split(',');
			return Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
		}
		
		/// <summary>
		/// Takes the values of the Preferences dialog into this window.
		/// </summary>
		public void UpdatePreferences() {
			sizeThumbWidth				= frmPreferences.sizeThumbWidth;
			sizeThumbHeight				= frmPreferences.sizeThumbHeight;
			searchActualSize			= frmPreferences.sizeSearchWindow;
			threshold1					= frmPreferences.threshold1;
			threshold2					= frmPreferences.threshold2;
			threshold3					= frmPreferences.threshold3;
			threshold1Color				= frmPreferences.threshold1Color;
			threshold2Color				= frmPreferences.threshold2Color;
			threshold3Color				= frmPreferences.threshold3Color;
			threshold4Color				= frmPreferences.threshold4Color;
			crosshairColor				= frmPreferences.crosshairColor;
			predictionColor				= frmPreferences.predictionColor;
			sourceImageDirectory		= frmPreferences.sourceImageDirectory;
			transformationXMLDirectory	= frmPreferences.transformationXMLDirectory;
			transformedImageDirectory	= frmPreferences.transformedImageDirectory;
			errorDirectory				= frmPreferences.errorDirectory;
			noRotation					= frmPreferences.noRotation;
			noGeoref					= frmPreferences.noGeoref;
			noQA						= frmPreferences.noQA;
			linearOnly					= frmPreferences.linearOnly;
		}
		
		/// <summary>
		/// Re-lays the panel of thumb boxes, each sizeThumbWidth x sizeThumbHeight.
		/// </summary>
		public void CreateThumbBoxes() {
			PNL_Thumbs.Width	= sizeThumbWidth + 30;
			while (PNL_Thumbs.Controls.Count > 0) {
				PNL_Thumbs.Controls[0].Dispose();
			}
		}
		
		void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPreferences	= new FRM_Preferences(this);
			frmPreferences.ShowDialog(this);
		}
		
		void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		private void InitializeComponent()
		{
			this.MSP_Main = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PNL_Controls = new System.Windows.Forms.Panel();
			this.RBN_Manual = new System.Windows.Forms.RadioButton();
			this.RBN_Automatic = new System.Windows.Forms.RadioButton();
			this.PNL_Thumbs = new System.Windows.Forms.FlowLayoutPanel();
			this.TAB_Messages = new System.Windows.Forms.TabControl();
			this.TBP_Output = new System.Windows.Forms.TabPage();
			this.TBX_Output = new System.Windows.Forms.TextBox();
			this.TBP_Errors = new System.Windows.Forms.TabPage();
			this.TBX_Errors = new System.Windows.Forms.TextBox();
			this.MSP_Main.SuspendLayout();
			this.PNL_Controls.SuspendLayout();
			this.TAB_Messages.SuspendLayout();
			this.TBP_Output.SuspendLayout();
			this.TBP_Errors.SuspendLayout();
			this.SuspendLayout();
			// 
			// MSP_Main
			// 
			this.MSP_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem});
			this.MSP_Main.Name = "MSP_Main";
			this.MSP_Main.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.preferencesToolStripMenuItem,
									this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "File";
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Text = "Preferences...";
			this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// PNL_Controls
			// 
			this.PNL_Controls.Controls.Add(this.RBN_Manual);
			this.PNL_Controls.Controls.Add(this.RBN_Automatic);
			this.PNL_Controls.Dock = System.Windows.Forms.DockStyle.Top;
			this.PNL_Controls.Name = "PNL_Controls";
			this.PNL_Controls.Size = new System.Drawing.Size(900, 32);
			// 
			// RBN_Manual
			// 
			this.RBN_Manual.AutoSize = true;
			this.RBN_Manual.Checked = true;
			this.RBN_Manual.Location = new System.Drawing.Point(8, 7);
			this.RBN_Manual.Name = "RBN_Manual";
			this.RBN_Manual.TabIndex = 0;
			this.RBN_Manual.TabStop = true;
			this.RBN_Manual.Text = "Manual";
			// 
			// RBN_Automatic
			// 
			this.RBN_Automatic.AutoSize = true;
			this.RBN_Automatic.Location = new System.Drawing.Point(110, 7);
			this.RBN_Automatic.Name = "RBN_Automatic";
			this.RBN_Automatic.TabIndex = 1;
			this.RBN_Automatic.Text = "Automatic";
			// 
			// PNL_Thumbs
			// 
			this.PNL_Thumbs.AutoScroll = true;
			this.PNL_Thumbs.Dock = System.Windows.Forms.DockStyle.Right;
			this.PNL_Thumbs.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.PNL_Thumbs.Name = "PNL_Thumbs";
			this.PNL_Thumbs.WrapContents = false;
			// 
			// TAB_Messages
			// 
			this.TAB_Messages.Controls.Add(this.TBP_Output);
			this.TAB_Messages.Controls.Add(this.TBP_Errors);
			this.TAB_Messages.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TAB_Messages.Name = "TAB_Messages";
			this.TAB_Messages.SelectedIndex = 0;
			this.TAB_Messages.Size = new System.Drawing.Size(900, 160);
			// 
			// TBP_Output
			// 
			this.TBP_Output.Controls.Add(this.TBX_Output);
			this.TBP_Output.Name = "TBP_Output";
			this.TBP_Output.Text = "Output";
			// 
			// TBX_Output
			// 
			this.TBX_Output.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TBX_Output.Multiline = true;
			this.TBX_Output.Name = "TBX_Output";
			this.TBX_Output.ReadOnly = true;
			this.TBX_Output.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TBX_Output.WordWrap = false;
			// 
			// TBP_Errors
			// 
			this.TBP_Errors.Controls.Add(this.TBX_Errors);
			this.TBP_Errors.Name = "TBP_Errors";
			this.TBP_Errors.Text = "Errors";
			// 
			// TBX_Errors
			// 
			this.TBX_Errors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TBX_Errors.Multiline = true;
			this.TBX_Errors.Name = "TBX_Errors";
			this.TBX_Errors.ReadOnly = true;
			this.TBX_Errors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TBX_Errors.WordWrap = false;
			// 
			// FRM_MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(900, 700);
			this.Controls.Add(this.PNL_Thumbs);
			this.Controls.Add(this.TAB_Messages);
			this.Controls.Add(this.PNL_Controls);
			this.Controls.Add(this.MSP_Main);
			this.MainMenuStrip = this.MSP_Main;
			this.Name = "FRM_MainForm";
			this.Text = "BELRERIX";
			this.MSP_Main.ResumeLayout(false);
			this.MSP_Main.PerformLayout();
			this.PNL_Controls.ResumeLayout(false);
			this.PNL_Controls.PerformLayout();
			this.TAB_Messages.ResumeLayout(false);
			this.TBP_Output.ResumeLayout(false);
			this.TBP_Output.PerformLayout();
			this.TBP_Errors.ResumeLayout(false);
			this.TBP_Errors.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
