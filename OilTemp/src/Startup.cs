/*
 * Starts the Windows Forms app and shows the settings form.
 */
using System;
using System.Windows.Forms;

internal static class Startup
{
 [STAThread]
 private static void Main()
 {
  Application.EnableVisualStyles();
  Application.SetCompatibleTextRenderingDefault(defaultValue: false);
  // Blocks here, running the message loop until that form closes.
  Application.Run(new SettingsForm());
 }
}
