using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one message loop thread at a time; tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BELRERIX.Tests
{
	/// <summary>
	/// Runs an action and closes every message box it opens, so no test waits for a person.
	/// A file dialog that it opens gets fileName typed in and is closed with its Open button.
	/// Returns the texts of the boxes that were closed.
	/// </summary>
	static class Dialogs
	{
		public static List<string> Close(Action action, string fileName = null)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null) {
						texts.Add((string)text.GetValue(form));
						form.Close();
					}
					FieldInfo owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
					if (owner != null && owner.GetValue(form) is FileDialog) {
						FileDialog dialog = (FileDialog)owner.GetValue(form);
						Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
						Field<Button>(dialog, "openSaveButton").PerformClick();
					}
				}
			};
			timer.Start();
			try {
				action();
			} finally {
				timer.Dispose();
			}
			return texts;
		}
		
		static T Field<T>(object owner, string name)
		{
			return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}
	}
}
