/*
 * Drives the dual fuel flow gauge's MainForm without a simulator. Gauge.Feed writes values into
 * the shared memory maps. Private timer handlers are invoked directly: readTimerCallback pulls in
 * the shared data and movesliders steps the needles. Needles and scale parts are read back by name
 * from the instrument inside the private widget. The theory pins the unit conversion for every
 * unit, calculation and simulator mode. The other tests cover the properties dialog and the window
 * behaviour: zoom, bezel, night lighting, lock, license tick and position restore.
 */
extern alias fuelflow;
using System.Drawing;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using Label = PerpetuumSoft.Instrumentation.Model.Label;
using MainForm = fuelflow::MainForm;
using SettingsDialog = fuelflow::SettingsDialog;

public class FuelFlowTests
{
    /// <summary>
    /// Name of the form's private IndicatorWidget field; Gauge.Part looks up instrument elements
    /// inside it.
    /// </summary>
    private const string Widget = "indicatorWidget";

    /// <summary>
    /// One read tick loads the shared data, then defaultStepping move ticks (10 after Fresh) bring
    /// the needles fully onto their targets, since one move tick alone covers a tenth of the way.
    /// </summary>
    private static void Ease(MainForm form)
    {
        Gauge.Click(form, "readTimerCallback");
        for (int tick = 0; tick < InstrumentSettings.defaultStepping; tick++)
        {
            Gauge.Click(form, "movesliders");
        }
    }

    /// <summary>
    /// With NotControlling the flow arrives per second in kilograms, so 0.01 becomes 36 per hour.
    /// Liters/HR keeps 36, Gallons/HR Volume gives 36 / 0.72 / 3.785411784 ≈ 13.21, and Pounds/HR
    /// multiplies by 2.20462262. With Simulator the flow is already in gallons per hour, so 10
    /// stays 10. Liters gives 37.854, and Pounds gives 10 * 3.785411784 * 0.72 * 2.20462262 ≈
    /// 60.09.
    /// </summary>
    [Theory]
    // Reported per second in kilograms while NotControlling, else already in gallons per hour.
    [InlineData("Gallons/HR", "Volume", "NotControlling", 0.01, 0.02, 36 / 0.72 / 3.785411784, 72 / 0.72 / 3.785411784)]
    [InlineData("Liters/HR", "Volume", "NotControlling", 0.01, 0.02, 36, 72)]
    [InlineData("Pounds/HR", "Volume", "NotControlling", 0.01, 0.02, 36 * 2.20462262, 72 * 2.20462262)]
    [InlineData("Gallons/HR", "Volume", "Simulator", 10, 20, 10, 20)]
    [InlineData("Liters/HR", "Volume", "Simulator", 10, 20, 10 * 3.785411784, 20 * 3.785411784)]
    [InlineData("Pounds/HR", "Volume", "Simulator", 10, 20, 10 * 3.785411784 * 0.72 * 2.20462262, 20 * 3.785411784 * 0.72 * 2.20462262)]
    [InlineData("Gallons/HR", "Mass", "NotControlling", 0.01, 0.02, 36 / 0.804 / 3.785411784, 72 / 0.804 / 3.785411784)]
    [InlineData("Liters/HR", "Mass", "NotControlling", 0.01, 0.02, 36, 72)]
    [InlineData("Pounds/HR", "Mass", "NotControlling", 0.01, 0.02, 36 * 2.20462262, 72 * 2.20462262)]
    [InlineData("Gallons/HR", "Mass", "Simulator", 10, 20, 10, 20)]
    [InlineData("Liters/HR", "Mass", "Simulator", 10, 20, 10 * 3.785411784, 20 * 3.785411784)]
    [InlineData("Pounds/HR", "Mass", "Simulator", 10, 20, 10 * 3.785411784 * 0.804 * 2.20462262, 20 * 3.785411784 * 0.804 * 2.20462262)]
    public void NeedlesEaseToTheConvertedFlow(string unit, string calculation, string simulator, double flow1, double flow2, double needle1, double needle2)
    {
        Gauge.Fresh();
        // Points the instrument ini at the DualFuelFlowAlone.ini name, which WindowWork shows the
        // form uses, so the form reads the unit and calculation written next.
        ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\DualFuelFlowAlone.ini";
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Unit", unit);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Calculation", calculation);
        // Battery1 on lets the needles move; later in this test, switching it off drives both
        // needles back to 0.
        Gauge.Feed<AcfSystemsData.Fields>(d => { d.Battery1PowerOn = 1; d.Battery2PowerOn = 0; });
        // The simulator string selects the conversion branch, per-second kilograms or gallons per
        // hour, as the theory data shows.
        Gauge.Feed<MiscData.Fields>(d => d.Simulator = simulator);
        Gauge.Feed<FuelData.Fields>(d => { d.FuelFlow1 = flow1; d.FuelFlow2 = flow2; });
        using (MainForm form = Gauge.Shown(new MainForm()))
        {
            Gauge.Click(form, "readTimerCallback");
            Gauge.Click(form, "movesliders");
            // After one read and one move tick the needle stands at a tenth of its target, for
            // example 3.6 for a target of 36; comparisons use 6 decimal places.
            Assert.Equal(needle1 / 10, Gauge.Part<Slider>(form, Widget, "Needle").Value, 6);
            Ease(form);
            Assert.Equal(needle1, Gauge.Part<Slider>(form, Widget, "Needle").Value, 6);
            Assert.Equal(needle2, Gauge.Part<Slider>(form, Widget, "Needle2").Value, 6);

            Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery1PowerOn = 0);
            Ease(form);
            Assert.Equal(0, Gauge.Part<Slider>(form, Widget, "Needle").Value, 6);
            Assert.Equal(0, Gauge.Part<Slider>(form, Widget, "Needle2").Value, 6);
        }
    }

    [Fact]
    public void PropertiesDialogAppliesAtOnce()
    {
        Gauge.Fresh();
        using (MainForm form = Gauge.Shown(new MainForm()))
        {
            Assert.Equal("Gallons/HR", Gauge.Part<Label>(form, Widget, "Units").Text);
            Assert.Equal(60, Gauge.Part<Scale>(form, Widget, "SpeedScale").Maximum);
            // The properties handler shows the dialog modally, so Answer's 50 ms timer finds the
            // visible SettingsDialog and runs this lambda inside the dialog's own message loop.
            Gauge.Answer<SettingsDialog>(() => Gauge.Click(form, "propertiesToolStripMenuItem_Click"), dialog =>
            {
                Assert.Equal("Gallons/HR", Gauge.Get<ComboBox>(dialog, "unitComboBox").Text);
                Gauge.Get<ComboBox>(dialog, "unitComboBox").SelectedItem = "Pounds/HR";
                Gauge.Get<TextBox>(dialog, "maximumTextBox").Text = "5";
                Gauge.Get<TextBox>(dialog, "stepTextBox").Text = "2";
                Gauge.Get<TextBox>(dialog, "divisionsTextBox").Text = "4";
                Gauge.Get<TextBox>(dialog, "subDivisionsTextBox").Text = "5";
                Gauge.Get<ComboBox>(dialog, "calculationComboBox").SelectedItem = "Mass";
                Gauge.Get<CheckBox>(dialog, "jetAutoCheckBox").Checked = false;
                Gauge.Click(dialog, "OkButton_Click");
            });
            Assert.Equal("Pounds/HR", Gauge.Part<Label>(form, Widget, "Units").Text);
            // The scale maximum reads 10 after 5 is typed with Pounds/HR; the step, divisions and
            // subdivisions arrive unchanged.
            Assert.Equal(10, Gauge.Part<Scale>(form, Widget, "SpeedScale").Maximum);
            Assert.Equal(2, Gauge.Part<ScaleLabels>(form, Widget, "SpeedLabels").Step.Value);
            Assert.Equal(4, Gauge.Part<Ticks>(form, Widget, "SpeedTicks").Divisions);
            Assert.Equal(5, Gauge.Part<Ticks>(form, Widget, "SpeedTicks").SubDivisions);
            // selectedCalc and JetAuto are private fields of the form, read by reflection.
            Assert.Equal("Mass", Gauge.Get<string>(form, "selectedCalc"));
            Assert.False(Gauge.Get<bool>(form, "JetAuto"));

            // A second opening shows the stored unit and maximum; Cancel must drop the typed 80,
            // leaving the maximum at 10.
            Gauge.Answer<SettingsDialog>(() => Gauge.Click(form, "propertiesToolStripMenuItem_Click"), dialog =>
            {
                Assert.Equal("Pounds/HR", Gauge.Get<ComboBox>(dialog, "unitComboBox").Text);
                Assert.Equal("5", Gauge.Get<TextBox>(dialog, "maximumTextBox").Text);
                Gauge.Get<TextBox>(dialog, "maximumTextBox").Text = "80";
                Gauge.Click(dialog, "CancelButton_Click");
            });
            Assert.Equal(10, Gauge.Part<Scale>(form, Widget, "SpeedScale").Maximum);
        }
    }

    [Fact]
    public void WindowWork()
    {
        Gauge.Fresh();
        // With LED lighting chosen, darkness shows Bezel_LED and keeps Bezel_night hidden.
        InstrumentSettings.instrumentLighting = "integralLightingLED";
        using (MainForm form = Gauge.Shown(new MainForm()))
        {
            Assert.EndsWith("DualFuelFlowAlone.ini", ApplicationSettings.iniPathInstrument);
            // One zoom step stores 1.0075, and the 200 by 200 base size (see the reset below)
            // grows to 201.5, shown as 202.
            Gauge.Key(form, "KeyIsDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("Zoom", "Zoom"));
            Assert.Equal(new Size(202, 202), form.Size);

            Gauge.BezelOverride(form, "toggleBezelToolStripMenuItem", "toggleBezelToolStripMenuItem_Click", Gauge.Part<Group>(form, Widget, "Dyn_2"), "BezelState", "State");

            Gauge.NightLighting(form, "readTimerCallback", Gauge.Part<Group>(form, Widget, "Bezel_LED"), Gauge.Part<Group>(form, Widget, "Bezel_night"));

            // Checked is set before the handler runs, as a user's click would leave it; while
            // locked, neither the wheel nor a key changes the stored zoom, and Properties is
            // disabled.
            Gauge.Get<ToolStripMenuItem>(form, "lockToolStripMenuItem").Checked = true;
            Gauge.Click(form, "lockToolStripMenuItem_Click");
            Gauge.Wheel(form, "m_mouseWheel", 120);
            Gauge.Key(form, "KeyIsDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("Zoom", "Zoom"));
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "propertiesToolStripMenuItem").Enabled);

            // With the fresh data folder, one license check tick hides the widget.
            Gauge.Click(form, "licenseCheckTimer_Tick");
            Assert.False(Gauge.Get<IndicatorWidget>(form, Widget).Visible);
        }
        // Stores monitor 9, offset 40, 30 and zoom 1.5; the new form lands on the first screen and
        // its size is 200 * 1.5 = 300.
        Gauge.SavePosition("MainPosition", "MonitorNo", "OffsetX", "OffsetY", "Zoom", "Zoom");
        using (MainForm form = Gauge.Shown(new MainForm()))
        {
            Gauge.AssertRestored(form, new Size(300, 300));
            Assert.True(Gauge.Get<bool>(form, "_locked"));
            // Reset zoom returns to the 200 by 200 base size.
            Gauge.Click(form, "resetZoomToolStripMenuItem_Click");
            Assert.Equal(new Size(200, 200), form.Size);
        }
    }
}
