/*
 * Tests for the preferences dialog and the main window, each building a fresh FRM_MainForm that
 * starts from default preferences. The dialog is created through OpenPreferences, its controls are
 * found by name, and changes are driven by button clicks, menu clicks or direct calls to
 * MakeUpdates and WritePreferences. Dialogs.Close runs each action, and the assertions read its
 * result as the list of message texts the action raised. Tests that touch the startup folder, a
 * thread's culture or temp files undo those changes afterwards, so later tests still see the
 * defaults.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BELRERIX.Tests
{
	public class PreferencesTests
	{
		/// <summary>
		/// Searches the whole control tree and casts the first match, so a misspelt name throws
		/// rather than returning null.
		/// </summary>
		static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}
		
		static FRM_Preferences OpenPreferences(FRM_MainForm main)
		{
			// The dialog is also stored on the main window before it is shown, the same way
			// Close_KeepsTheDialogOpenWhileChecksFail sets it up.
			main.frmPreferences = new FRM_Preferences(main);
			main.frmPreferences.Show();
			return main.frmPreferences;
		}
		
		/// <summary>
		/// Clicks a named entry under the first top-level menu of the dialog's menu strip.
		/// </summary>
		static void MenuClick(FRM_Preferences preferences, string item)
		{
			((ToolStripMenuItem)preferences.MainMenuStrip.Items[0]).DropDownItems[item].PerformClick();
		}
		
		/// <summary>
		/// A random name under the temp folder gives each call a distinct directory that exists.
		/// </summary>
		static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}
		
		[Fact]
		public void Start_FindsGdalAndReadsSavedPreferences()
		{
			// The main window reads this file in its constructor; the finally block deletes it so
			// the other tests, which expect a threshold2 of 2.5, are not given these values.
			string saved = Path.Combine(Application.StartupPath, "Preferences.xml");
			File.WriteAllText(saved, "<PreferencesList><Preferences><ThumbWidth>150</ThumbWidth><ThumbHeight>120</ThumbHeight>"
				+ "<SearchWindowSize>300</SearchWindowSize><CrosshairColor>0,255,0</CrosshairColor><PredictionColor>1,2,3</PredictionColor>"
				+ "<ThresholdLevel1>1</ThresholdLevel1><ThresholdLevel2>4</ThresholdLevel2><ThresholdLevel3>9</ThresholdLevel3>"
				+ "<ThresholdColor1>1,1,1</ThresholdColor1><ThresholdColor2>2,2,2</ThresholdColor2><ThresholdColor3>3,3,3</ThresholdColor3>"
				+ "<ThresholdColor4>4,4,4</ThresholdColor4><XMLDirectory>x</XMLDirectory><ImageDirectory>i</ImageDirectory>"
				+ "<ErrorDirectory>e</ErrorDirectory><SourceImageDirectory>s</SourceImageDirectory><NoRotation>True</NoRotation>"
				+ "<LinearOnly>False</LinearOnly><NoGeoref>True</NoGeoref><NoQA>True</NoQA></Preferences></PreferencesList>");
			try {
				FRM_MainForm main = new FRM_MainForm();
				Assert.True(File.Exists(GDALtools.GDAL_Translate));
				// Finding GDAL also leaves the OSGeo4W bin folder appended to the process PATH.
				Assert.EndsWith(";C:\\osgeo4w\\bin;", Environment.GetEnvironmentVariable("PATH"));
				Assert.Equal(150, main.sizeThumbWidth);
				Assert.Equal(300, main.searchActualSize);
				Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), main.crosshairColor.ToArgb());
				Assert.Equal(9, main.threshold3);
				Assert.Equal("s", main.sourceImageDirectory);
				Assert.True(main.noRotation);
				Assert.False(main.linearOnly);
			} finally {
				File.Delete(saved);
			}
		}
		
		[Fact]
		public void Apply_ChecksFieldsAndFoldersThenTakesValuesIntoMainWindow()
		{
			FRM_MainForm main = new FRM_MainForm();
			FRM_Preferences preferences = OpenPreferences(main);
			Button apply = Find<Button>(preferences, "BTN_Apply");
			
			// The main window starts with no folders: each missing one is named.
			Find<TextBox>(preferences, "TBX_SourceImagesDirectory").Text = NewFolder();
			// Only the source folder exists, so the single message lists the other missing folders
			// and says nothing about the source directory.
			var texts = Dialogs.Close(apply.PerformClick);
			Assert.Single(texts);
			Assert.DoesNotContain("Source directory", texts[0]);
			Assert.Contains("Transformation directory doesn't exist", texts[0]);
			Assert.Contains("Error directory doesn't exist", texts[0]);
			Assert.False(Find<Button>(preferences, "BTN_Save").Enabled);
			
			foreach (string box in new[] { "TBX_TransformationDirectory", "TBX_TransformedImageDirectory", "TBX_ErrorDirectory" }) {
				Find<TextBox>(preferences, box).Text = NewFolder();
			}
			Find<TextBox>(preferences, "TBX_Threshold2").Text = "";
			// An empty threshold is refused before anything is applied, so main.threshold2 keeps
			// its default of 2.5; the Save menu runs the same check.
			Assert.Equal(new[] { "Preferences contain empty or invalid fields." }, Dialogs.Close(apply.PerformClick));
			Assert.Equal(2.5, main.threshold2);
			Assert.Equal(new[] { "Preferences contain empty or invalid fields." }, Dialogs.Close(() => MenuClick(preferences, "saveToolStripMenuItem")));
			Find<TextBox>(preferences, "TBX_Threshold2").Text = ".";
			// A lone decimal point is refused in the same way as an empty field.
			Assert.Equal(new[] { "Preferences contain empty or invalid fields." }, Dialogs.Close(apply.PerformClick));
			
			Find<TextBox>(preferences, "TBX_Threshold2").Text = "2.75";
			Find<TextBox>(preferences, "TBX_SizeThumbWidth").Text = "150";
			Find<TextBox>(preferences, "TBX_SizeSearchWindow").Text = "320";
			Find<CheckBox>(preferences, "CB_NoRotation").Checked = true;
			// With every field valid and every folder present, Apply raises no message, enables
			// Save and copies the values into the main window.
			Assert.Empty(Dialogs.Close(apply.PerformClick));
			Assert.True(Find<Button>(preferences, "BTN_Save").Enabled);
			Assert.Equal(2.75, main.threshold2);
			Assert.Equal(150, main.sizeThumbWidth);
			Assert.Equal(320, main.searchActualSize);
			Assert.True(main.noRotation);
			Assert.Equal(Find<TextBox>(preferences, "TBX_ErrorDirectory").Text, main.errorDirectory);
		}
		
		[Fact]
		public void WritePreferences_IsReadBackByReadPreferences()
		{
			FRM_MainForm main = new FRM_MainForm();
			// Writing to a temp file keeps the startup-folder preferences file untouched.
			main.preferencesXMLFile = Path.GetTempFileName();
			FRM_Preferences preferences = OpenPreferences(main);
			Find<TextBox>(preferences, "TBX_SizeThumbHeight").Text = "90";
			Find<TextBox>(preferences, "TBX_Threshold1").Text = "1.5";
			Find<TextBox>(preferences, "TBX_ErrorDirectory").Text = "errors";
			Find<CheckBox>(preferences, "CB_LinearOnly").Checked = true;
			preferences.threshold3Color = Color.FromArgb(10, 20, 30);
			// MakeUpdates pushes the edited fields into the main window before WritePreferences
			// saves them.
			preferences.MakeUpdates();
			Assert.Equal(new[] { "Preferences saved to:\n" + main.preferencesXMLFile }, Dialogs.Close(preferences.WritePreferences));
			
			// A second window reading the same file shows the round trip: edited values come back,
			// and untouched ones such as threshold2 2.5, noQA false and a blue prediction colour
			// keep their defaults.
			FRM_MainForm next = new FRM_MainForm();
			next.preferencesXMLFile = main.preferencesXMLFile;
			next.ReadPreferences();
			Assert.Equal(90, next.sizeThumbHeight);
			Assert.Equal(1.5, next.threshold1);
			Assert.Equal(2.5, next.threshold2);
			Assert.Equal("errors", next.errorDirectory);
			Assert.True(next.linearOnly);
			Assert.False(next.noQA);
			Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), next.threshold3Color.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), next.predictionColor.ToArgb());
			
			string broken = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			File.WriteAllText(broken, "<PreferencesList><ThumbWidth>");
			// The truncated XML is chosen through the Open menu, and the only result is an error
			// message.
			Assert.Equal(new[] { "Invalid preferences XML file." }, Dialogs.Close(() => MenuClick(preferences, "openFileToolStripMenuItem"), broken));
			// After the failed open the main window still points at the file written earlier.
			Assert.Equal(main.preferencesXMLFile, next.preferencesXMLFile);
			File.Delete(broken);
		}
		
		[Fact]
		public void Thresholds_AreWrittenWithAPointWhateverTheLocale()
		{
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German formatting uses a comma as the decimal separator, which tests that thresholds
			// are shown and parsed with a point whatever the culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try {
				FRM_MainForm main = new FRM_MainForm();
				FRM_Preferences preferences = OpenPreferences(main);
				Assert.Equal("2.5", Find<TextBox>(preferences, "TBX_Threshold2").Text);
				Find<TextBox>(preferences, "TBX_Threshold3").Text = "3.25";
				preferences.MakeUpdates();
				Assert.Equal(2.5, main.threshold2);
				Assert.Equal(3.25, main.threshold3);
			} finally {
				// Restoring the culture stops the German setting from leaking into other tests run
				// on the same thread.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}
		
		[Fact]
		public void Close_KeepsTheDialogOpenWhileChecksFail()
		{
			FRM_MainForm main = new FRM_MainForm();
			FRM_Preferences preferences = main.frmPreferences = new FRM_Preferences(main);
			int ticks = 0;
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate {
				// Stopping first keeps a tick from firing again while a message box from this tick
				// is still open.
				timer.Stop();
				// A third tick would mean the dialog failed to close; closing it directly keeps
				// the test from hanging.
				if (++ticks == 3) {
					preferences.Close();
					return;
				} else if (ticks == 2) {
					// The dialog is still open: fill in the folders and apply, which enables Close again.
					foreach (string box in new[] { "TBX_SourceImagesDirectory", "TBX_TransformationDirectory", "TBX_TransformedImageDirectory", "TBX_ErrorDirectory" }) {
						Find<TextBox>(preferences, box).Text = NewFolder();
					}
					Find<Button>(preferences, "BTN_Apply").PerformClick();
				}
				// On the first tick the folders are missing, so Close shows one message and the
				// dialog stays open.
				Find<Button>(preferences, "BTN_Close").PerformClick();
				timer.Start();
			};
			timer.Start();
			DialogResult result = DialogResult.None;
			var texts = Dialogs.Close(() => result = preferences.ShowDialog(main));
			timer.Dispose();
			// Only two ticks ran, because Close succeeded on the second tick and ended the modal
			// loop with OK; the Apply on that tick raised no message.
			Assert.Equal(2, ticks);
			Assert.Equal(DialogResult.OK, result);
			Assert.Single(texts);
			Assert.Contains("Source directory doesn't exist", texts[0]);
		}
		
		[Fact]
		public void NoGeoref_ChecksAndLocksNoQA()
		{
			// Checking NoGeoref forces NoQA on and disables its box.
			FRM_Preferences preferences = OpenPreferences(new FRM_MainForm());
			CheckBox noQA = Find<CheckBox>(preferences, "CB_NoQA");
			Find<CheckBox>(preferences, "CB_NoGeoref").Checked = true;
			Assert.True(noQA.Checked);
			Assert.False(noQA.Enabled);
			noQA.Checked = false;
			// While NoQA is locked, unchecking the box programmatically leaves the dialog's noQA
			// field set to true.
			Assert.True(preferences.noQA);
			Find<CheckBox>(preferences, "CB_NoGeoref").Checked = false;
			Assert.True(noQA.Enabled);
		}
	}
}
