/*
 * Drives the outside air temperature panel through its update timer, its digit formatting and its
 * window handling. Data is fed in before a timer tick, and then the shown digits and the no-power
 * background are checked. WindowWork changes zoom, bezel, lighting and lock on one form. A second
 * form must then come back at the saved size and lock state and still reset to the standard size.
 */
extern alias outsideair;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Model.Specialized;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using InstrumentPanelForm = outsideair::InstrumentPanelForm;

public class OutsideAirTests
{
    private const string Widget = "IndicatorOutsideTemp";

    [Fact]
    public void ShowsBothTemperaturesWhilePowered()
    {
        Gauge.Fresh();
        using (InstrumentPanelForm form = Gauge.Shown(new InstrumentPanelForm()))
        {
            // With Battery1 on and Battery2 off, the panel counts as powered, so the no-power
            // group must stay hidden.
            Gauge.Feed<AcfSystemsData.Fields>(d => { d.Battery1PowerOn = 1; d.Battery2PowerOn = 0; });
            Gauge.Feed<EnviroData.Fields>(d => { d.OutsideTempC = 5; d.OutsideTempF = 41; });
            Gauge.Click(form, "GeneralUpdateTimer_Tick");
            Gauge.Click(form, "GeneralUpdateTimer_Tick");
            // The digits pass through the hidden format entry 1163001210 and formatStringDegreesF.
            Assert.Equal(Gauge.Call(form, "formatStringDegreesF", 5.0.ToString("1163001210")), Gauge.Part<Digits>(form, Widget, "Outside_Temp_C").Text);
            Assert.Equal(Gauge.Call(form, "formatStringDegreesF", 41.0.ToString("1163001210")), Gauge.Part<Digits>(form, Widget, "Outside_Temp_F").Text);
            Assert.False(Gauge.Part<Group>(form, Widget, "grp_NoPowerbackground").Visible);

            // Clearing Battery1 leaves both batteries off, so the no-power background must show
            // after the next tick.
            Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery1PowerOn = 0);
            Gauge.Click(form, "GeneralUpdateTimer_Tick");
            Assert.True(Gauge.Part<Group>(form, Widget, "grp_NoPowerbackground").Visible);
        }
    }

    [Fact]
    public void FormatPadsByLength()
    {
        Gauge.Fresh();
        using (InstrumentPanelForm form = new InstrumentPanelForm())
        {
            // The expected padding depends only on the input length: one character gets "#  ", two
            // get "#", three get "# ", four get "## ", and five come back unchanged.
            Assert.Equal("#  5", Gauge.Call(form, "formatStringDegreesF", "5"));
            Assert.Equal("#72", Gauge.Call(form, "formatStringDegreesF", "72"));
            Assert.Equal("# -12", Gauge.Call(form, "formatStringDegreesF", "-12"));
            Assert.Equal("## -5.0", Gauge.Call(form, "formatStringDegreesF", "-5.0"));
            Assert.Equal("-12.5", Gauge.Call(form, "formatStringDegreesF", "-12.5"));
        }
    }

    [Fact]
    public void WindowWork()
    {
        Gauge.Fresh();
        InstrumentSettings.instrumentLighting = "1163001167";
        using (InstrumentPanelForm form = Gauge.Shown(new InstrumentPanelForm()))
        {
            Assert.EndsWith("777OtempCON.ini", ApplicationSettings.iniPathInstrument);
            // One Add press sets ZoomScale to 1.0075, and the size follows from the 220x62
            // standard size: 220 * 1.0075 = 221.65 gives 222, and 62 * 1.0075 = 62.465 gives 62.
            Gauge.Key(form, "OutsideTempKeyDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("ZOOM", "ZoomScale"));
            Assert.Equal(new Size(222, 62), form.Size);

            Gauge.BezelOverride(form, "bezelMenuItem", "bezelMenuItem_Click", Gauge.Part<Group>(form, Widget, "grp_BackboardLighting"), "BEZEL_LIGHT", "BezelVisible");

            Gauge.NightLighting(form, "GeneralUpdateTimer_Tick", Gauge.Part<Group>(form, Widget, "grp_MidiumStandardLighting"), Gauge.Part<Group>(form, Widget, "grp_PeagLightsLighting"));

            // While locked, neither the wheel nor another Add press may change the stored zoom,
            // and the standard size item is disabled.
            Gauge.Get<ToolStripMenuItem>(form, "lockMenuItem").Checked = true;
            Gauge.Click(form, "lockMenuItem_Click");
            Gauge.Wheel(form, "OutsideTempMouseWheel", 120);
            Gauge.Key(form, "OutsideTempKeyDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("ZOOM", "ZoomScale"));
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "StandardSizeMenuItem").Enabled);

            // Once the licensing check has run, the temperature widget must be hidden.
            Gauge.Click(form, "licensingTimerCheck");
            Assert.False(Gauge.Get<IndicatorWidget>(form, Widget).Visible);
        }
        Gauge.SavePosition("SCREEN", "Monitor", "X", "Y", "ZOOM", "ZoomScale");
        using (InstrumentPanelForm form = Gauge.Shown(new InstrumentPanelForm()))
        {
            // 330x93 is 1.5 times the standard 220x62, and the reopened form must also still be
            // locked.
            Gauge.AssertRestored(form, new Size(330, 93));
            Assert.True(Gauge.Get<bool>(form, "locked"));
            // The standard size handler returns the form to 220x62 even while the form is locked.
            Gauge.Click(form, "StandardSizeMenuItem_Click");
            Assert.Equal(new Size(220, 62), form.Size);
        }
    }
}
