/*
 * Sets up Windows Forms visual styles and text rendering, then runs SettingsForm until it closes.
 */
using System;
using System.Windows.Forms;

internal static class Startup
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		// This must run before any window is created, or Windows Forms throws.
		Application.SetCompatibleTextRenderingDefault(defaultValue: false);
		Application.Run(new SettingsForm());
	}
}
