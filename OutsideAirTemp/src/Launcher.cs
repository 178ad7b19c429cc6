/*
 * Entry point: sets the rendering defaults, which must come before any window is created, then
 * runs InstrumentPanelForm.
 */
using System;
using System.Windows.Forms;
internal static class Launcher
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(defaultValue: false);
        Application.Run(new InstrumentPanelForm());
    }
}
