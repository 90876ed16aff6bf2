using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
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
		
		/// <summary>
		/// The open scan, and n: the view shows every n-th pixel of every n-th row.
		/// </summary>
		ImageFile		imageFile;
		int				viewScale						= 1;
		
		/// <summary>
		/// The marks found on the open scan, the corner of each one's search window in scan pixels,
		/// and the skew that later searches turn their templates by.
		/// </summary>
		List<CMark>		marks							= new List<CMark>();
		List<Point>		markWindows						= new List<Point>();
		double			skewAngle;
		
		public TextBox		TBX_Output;
		public TextBox		TBX_Errors;
		public RadioButton	RBN_Automatic;
		private RadioButton	RBN_Manual;
		private MenuStrip	MSP_Main;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem openImageToolStripMenuItem;
		private ToolStripMenuItem preferencesToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private Panel		PNL_Controls;
		private Label		LBL_MarkType;
		private ComboBox	CMB_MarkType;
		private FlowLayoutPanel PNL_Thumbs;
		private Panel		PNL_Image;
		private PictureBox	PBX_Image;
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
			// Custom and None have no template.
			for (MarkType type = MarkType.TopTee; type <= MarkType.BotEdge; type++) {
				CMB_MarkType.Items.Add(type);
			}
			CMB_MarkType.SelectedIndex	= 0;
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
				xmlDoc.Load(preferencesXMLFile);
				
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
		/// Re-lays the panel of thumb boxes, each sizeThumbWidth x sizeThumbHeight: one per found
		/// mark, its search window with a crosshair at the predicted and at the found spot, framed
		/// in the colour of its error band.
		/// </summary>
		public void CreateThumbBoxes() {
			PNL_Thumbs.Width	= sizeThumbWidth + 30;
			while (PNL_Thumbs.Controls.Count > 0) {
				PNL_Thumbs.Controls[0].Dispose();
			}
			for (int i = 0; i < marks.Count; i++) {
				CMark	mark	= marks[i];
				Bitmap	thumb	= new Bitmap(sizeThumbWidth, sizeThumbHeight, PixelFormat.Format32bppRgb);
				float	scaleX	= (float)sizeThumbWidth / mark.bitmapProcess.Width;
				float	scaleY	= (float)sizeThumbHeight / mark.bitmapProcess.Height;
				using (Graphics g = Graphics.FromImage(thumb)) {
					g.DrawImage(mark.bitmapProcess, 0, 0, sizeThumbWidth, sizeThumbHeight);
					DrawCrosshair(g, predictionColor, (float)(mark.xHat - markWindows[i].X) * scaleX, (float)(mark.yHat - markWindows[i].Y) * scaleY);
					DrawCrosshair(g, crosshairColor, (mark.xImage - markWindows[i].X) * scaleX, (mark.yImage - markWindows[i].Y) * scaleY);
					using (Pen frame = new Pen(BandColor(mark.PixelError), 6)) {
						g.DrawRectangle(frame, 0, 0, sizeThumbWidth - 1, sizeThumbHeight - 1);
					}
				}
				PictureBox	box		= new PictureBox();
				box.Size			= thumb.Size;
				box.Image			= thumb;
				PNL_Thumbs.Controls.Add(box);
			}
		}
		
		void DrawCrosshair(Graphics g, Color color, float x, float y) {
			float	arm		= Math.Min(sizeThumbWidth, sizeThumbHeight) / 4;
			using (Pen pen = new Pen(color, 2)) {
				g.DrawLine(pen, x - arm, y, x + arm, y);
				g.DrawLine(pen, x, y - arm, x, y + arm);
			}
		}
		
		/// <summary>
		/// The error bands: up to threshold1, up to threshold2, up to threshold3, and above it.
		/// </summary>
		Color BandColor(double pixelError) {
			if (pixelError <= threshold1) {
				return threshold1Color;
			} else if (pixelError <= threshold2) {
				return threshold2Color;
			} else if (pixelError <= threshold3) {
				return threshold3Color;
			}
			return threshold4Color;
		}
		
		void openImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog	openFileDialog	= new OpenFileDialog();
			openFileDialog.Title			= "Select a scan image";
			openFileDialog.InitialDirectory	= sourceImageDirectory;
			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				OpenImage(openFileDialog.FileName);
			}
			openFileDialog.Dispose();
		}
		
		/// <summary>
		/// Closes the scan open before, then reads fileName: .tif and .ppm directly, any other
		/// format through gdal_translate. A landscape scan is read turned a quarter turn unless
		/// Never Rotate is on. A scan that fails to load shows nothing; ImageFile says why.
		/// </summary>
		public bool OpenImage(string fileName) {
			if (imageFile != null) {
				imageFile.CloseFiles();
			}
			marks.Clear();
			markWindows.Clear();
			skewAngle			= 0;
			CreateThumbBoxes();
			PBX_Image.Image		= null;
			imageFile			= new ImageFile(this);
			if (!imageFile.LoadFile(fileName, GDALtools.GDAL_Translate)) {
				imageFile.CloseFiles();
				imageFile		= null;
				return false;
			}
			imageFile.needRotation	= !noRotation && imageFile.Width > imageFile.Height;
			
			// n is the smallest whole number that keeps the longer side within 1000 pixels.
			viewScale			= Math.Max(1, (Math.Max(imageFile.Width, imageFile.Height) + 999) / 1000);
			PBX_Image.Image		= SwathBitmap(new Rectangle(0, 0, ViewWidth, ViewHeight), viewScale);
			PBX_Image.Size		= PBX_Image.Image.Size;
			TBX_Output.AppendText("Opened: " + fileName + "  " + ViewWidth + " x " + ViewHeight
				+ (imageFile.needRotation ? "  turned" : "  not turned") + Environment.NewLine);
			return true;
		}
		
		void PBX_Image_MouseClick(object sender, MouseEventArgs e)
		{
			if (imageFile != null) {
				FindMark((MarkType)CMB_MarkType.SelectedItem, e.X * viewScale, e.Y * viewScale);
			}
		}
		
		/// <summary>
		/// Searches a searchActualSize square around the predicted spot (x, y), in pixels of the
		/// shown scan, for a mark of the given type; the square is moved to lie inside the scan. A
		/// find is kept and returned; a miss is reported in TBX_Errors and gives null. Two finds in
		/// a row of the same edge type give the skew that later searches turn their templates by.
		/// </summary>
		public CMark FindMark(MarkType type, int x, int y) {
			int			width	= Math.Min(searchActualSize, ViewWidth);
			int			height	= Math.Min(searchActualSize, ViewHeight);
			Rectangle	window	= new Rectangle(Math.Min(Math.Max(0, x - width / 2), ViewWidth - width),
												Math.Min(Math.Max(0, y - height / 2), ViewHeight - height), width, height);
			bool		edge	= type >= MarkType.LeftEdge && type <= MarkType.BotEdge;
			
			CMark	mark		= new CMark();
			mark.bitmapProcess	= SwathBitmap(window, 1);
			mark.Type			= type;
			mark.Angle			= skewAngle;
			mark.xHat			= x;
			mark.yHat			= y;
			double	score		= mark.MatchPattern(mark.bitmapProcess, "");
			if (score == 1.0E20) {
				TBX_Errors.AppendText(imageFile.fileName + " : no " + type + " found near " + x + ", " + y + Environment.NewLine);
				return null;
			}
			// An edge search finds only the coordinate across the edge.
			mark.xImage			= (type == MarkType.TopEdge || type == MarkType.BotEdge) ? x : window.Left + mark.xSW;
			mark.yImage			= (type == MarkType.LeftEdge || type == MarkType.RightEdge) ? y : window.Top + mark.ySW;
			
			string	line		= type + " at " + mark.xImage + ", " + mark.yImage + "  score " + score.ToString("F4")
								+ "  PixelError " + mark.PixelError.ToString("F2");
			if (edge) {
				line			+= "  candidates:";
				foreach (PT pt in mark.FindPossEdges(mark.bitmapProcess, "")) {
					line		+= " " + (window.Left + pt.x) + "," + (window.Top + pt.y);
				}
			}
			TBX_Output.AppendText(line + Environment.NewLine);
			
			// EdgeSeg's angle grows counter-clockwise on screen, CMark's Angle turns clockwise.
			if (edge && marks.Count > 0 && marks[marks.Count - 1].Type == type) {
				CMark	last	= marks[marks.Count - 1];
				EdgeSeg	seg		= new EdgeSeg(new PT(last.xImage, last.yImage), new PT(mark.xImage, mark.yImage));
				skewAngle		= seg.vertical ? 90.0 - seg.angle : -seg.angle;
				TBX_Output.AppendText(type + " angle " + seg.angle.ToString("F3") + " degrees; skew "
					+ skewAngle.ToString("F3") + Environment.NewLine);
			}
			marks.Add(mark);
			markWindows.Add(window.Location);
			CreateThumbBoxes();
			return mark;
		}
		
		/// <summary>
		/// The size of the open scan as it is shown, turned or not.
		/// </summary>
		int ViewWidth {
			get { return imageFile.needRotation ? imageFile.Height : imageFile.Width; }
		}
		int ViewHeight {
			get { return imageFile.needRotation ? imageFile.Width : imageFile.Height; }
		}
		
		/// <summary>
		/// Copies every n-th pixel of every n-th row of a rectangle of the shown scan into a new
		/// Bitmap, written as 24-bit pixels through ImageFile.LockBitmap. The Bitmap itself is 32-bit
		/// because Mono shows no Format24bppRgb bitmap larger than about 200 x 200. The rows are read
		/// in bands of whole swaths, so a large scan is never held whole in memory.
		/// </summary>
		unsafe Bitmap SwathBitmap(Rectangle rect, int n) {
			Bitmap	bmp		= new Bitmap((rect.Width + n - 1) / n, (rect.Height + n - 1) / n, PixelFormat.Format32bppRgb);
			int		band	= Math.Max(1, 4000000 / ViewWidth / n) * n;
			
			imageFile.LockBitmap(bmp);
			for (int top = 0; top < rect.Height; top += band) {
				int		rows	= Math.Min(band, rect.Height - top);
				Pixel[,] swath	= imageFile.ExtractSwath(rect.Top + top, rows);
				if (swath == null) {
					break;
				}
				for (int i = 0; i < rows; i += n) {
					for (int j = 0; j < rect.Width; j += n) {
						ImageFile.Pixel* pixel	= imageFile.PixelAt(j / n, (top + i) / n);
						pixel->red		= swath[i, rect.Left + j].red;
						pixel->green	= swath[i, rect.Left + j].green;
						pixel->blue		= swath[i, rect.Left + j].blue;
					}
				}
			}
			imageFile.UnlockBitmap(bmp, imageFile.bitmapData);
			return bmp;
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
			this.openImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PNL_Controls = new System.Windows.Forms.Panel();
			this.RBN_Manual = new System.Windows.Forms.RadioButton();
			this.RBN_Automatic = new System.Windows.Forms.RadioButton();
			this.LBL_MarkType = new System.Windows.Forms.Label();
			this.CMB_MarkType = new System.Windows.Forms.ComboBox();
			this.PNL_Thumbs = new System.Windows.Forms.FlowLayoutPanel();
			this.PNL_Image = new System.Windows.Forms.Panel();
			this.PBX_Image = new System.Windows.Forms.PictureBox();
			this.TAB_Messages = new System.Windows.Forms.TabControl();
			this.TBP_Output = new System.Windows.Forms.TabPage();
			this.TBX_Output = new System.Windows.Forms.TextBox();
			this.TBP_Errors = new System.Windows.Forms.TabPage();
			this.TBX_Errors = new System.Windows.Forms.TextBox();
			this.MSP_Main.SuspendLayout();
			this.PNL_Controls.SuspendLayout();
			this.PNL_Image.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBX_Image)).BeginInit();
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
									this.openImageToolStripMenuItem,
									this.preferencesToolStripMenuItem,
									this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openImageToolStripMenuItem
			// 
			this.openImageToolStripMenuItem.Name = "openImageToolStripMenuItem";
			this.openImageToolStripMenuItem.Text = "Open Image...";
			this.openImageToolStripMenuItem.Click += new System.EventHandler(this.openImageToolStripMenuItem_Click);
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
			this.PNL_Controls.Controls.Add(this.LBL_MarkType);
			this.PNL_Controls.Controls.Add(this.CMB_MarkType);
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
			// LBL_MarkType
			// 
			this.LBL_MarkType.AutoSize = true;
			this.LBL_MarkType.Location = new System.Drawing.Point(240, 9);
			this.LBL_MarkType.Name = "LBL_MarkType";
			this.LBL_MarkType.Text = "Mark Type";
			// 
			// CMB_MarkType
			// 
			this.CMB_MarkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CMB_MarkType.Location = new System.Drawing.Point(310, 5);
			this.CMB_MarkType.Name = "CMB_MarkType";
			this.CMB_MarkType.Size = new System.Drawing.Size(120, 21);
			this.CMB_MarkType.TabIndex = 2;
			// 
			// PNL_Thumbs
			// 
			this.PNL_Thumbs.AutoScroll = true;
			this.PNL_Thumbs.Dock = System.Windows.Forms.DockStyle.Right;
			this.PNL_Thumbs.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.PNL_Thumbs.Name = "PNL_Thumbs";
			this.PNL_Thumbs.WrapContents = false;
			// 
			// PNL_Image
			// 
			this.PNL_Image.AutoScroll = true;
			this.PNL_Image.Controls.Add(this.PBX_Image);
			this.PNL_Image.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PNL_Image.Name = "PNL_Image";
			// 
			// PBX_Image
			// 
			this.PBX_Image.Location = new System.Drawing.Point(0, 0);
			this.PBX_Image.Name = "PBX_Image";
			this.PBX_Image.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PBX_Image_MouseClick);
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
			this.Controls.Add(this.PNL_Image);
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
			this.PNL_Image.ResumeLayout(false);
			this.PNL_Image.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBX_Image)).EndInit();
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
