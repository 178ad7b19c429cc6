/*
 * Drives the airspeed GaugeForm through reflection. Shared memory data reaches the form on
 * tmrMMap_Tick, and tmrUpdate_Tick eases the SldRd needle toward it. Settings come from the
 * instrument ini, which the form reads again through ReadConfiguration or after its settings
 * dialog closes. The tests pin unit conversions and seat choice, the arcs and markers from the ini
 * or the defaults, and the window behaviour shared with the other gauges.
 */
extern alias gauge;
using System.Drawing;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using GaugeForm = gauge::GaugeForm;
using InstrumentSettingsForm = gauge::InstrumentSettingsForm;
using Label = PerpetuumSoft.Instrumentation.Model.Label;

public class GaugeTests
{
    /// <summary>
    /// Name of the form's private IndicatorWidget field that Gauge.Part searches.
    /// </summary>
    private const string Widget = "widInst";

    /// <summary>
    /// One read tick, then defaultStepping update ticks; returns the needle's final value, which
    /// equals the target once all ticks have run.
    /// </summary>
    private static double Ease(GaugeForm form)
    {
        Gauge.Click(form, "tmrMMap_Tick");
        for (int tick = 0; tick < InstrumentSettings.defaultStepping; tick++)
        {
            Gauge.Click(form, "tmrUpdate_Tick");
        }
        return Gauge.Part<Slider>(form, Widget, "SldRd").Value;
    }

    [Fact]
    public void NeedleShowsTheChosenUnitAndSeat()
    {
        Gauge.Fresh();
        // Pilot and copilot speeds differ, so the value shown proves which seat is read.
        Gauge.Feed<FlightData.Fields>(d => { d.IndicatedAirspeedPilot = 100; d.IndicatedAirspeedCopilot = 50; });
        using (GaugeForm form = Gauge.Shown(new GaugeForm()))
        {
            Gauge.Click(form, "tmrMMap_Tick");
            Gauge.Click(form, "tmrUpdate_Tick");
            // One update tick moves the needle a tenth of the way, 10 toward 100; comparisons use
            // 9 decimal places.
            Assert.Equal(10, Gauge.Part<Slider>(form, Widget, "SldRd").Value, 9);
            Assert.Equal(100, Ease(form), 9);
            Assert.Equal("KTS", Gauge.Part<Label>(form, Widget, "LVText").Text);

            // Code 1 shows MPH: 100 becomes 115.0779. Code 2 shows KPH: 100 becomes 185.2. Code 0
            // returns to KTS.
            IniFiles.WriteInstrumentIni("AIRSPEED", "Airspeed_Units_OS_Default_KPH_MPH_IAS_KTS", "1");
            Gauge.Call(form, "ReadConfiguration");
            Assert.Equal(115.0779, Ease(form), 9);
            Assert.Equal("MPH", Gauge.Part<Label>(form, Widget, "LVText").Text);

            IniFiles.WriteInstrumentIni("AIRSPEED", "Airspeed_Units_OS_Default_KPH_MPH_IAS_KTS", "2");
            Gauge.Call(form, "ReadConfiguration");
            Assert.Equal(185.2, Ease(form), 9);
            Assert.Equal("KPH", Gauge.Part<Label>(form, Widget, "LVText").Text);

            IniFiles.WriteInstrumentIni("AIRSPEED", "Airspeed_Units_OS_Default_KPH_MPH_IAS_KTS", "0");
            // PILOT set to COPILOT under LIGHTING switches the needle to the copilot speed, 50.
            IniFiles.WriteInstrumentIni("LIGHTING", "PILOT", "COPILOT");
            Gauge.Call(form, "ReadConfiguration");
            Assert.Equal(50, Ease(form), 9);
        }
    }

    [Fact]
    public void ArcsAndMarkersComeFromTheIniElseDefaults()
    {
        Gauge.Fresh();
        using (GaugeForm form = Gauge.Shown(new GaugeForm()))
        {
            // Defaults: ScaleMax 260. Arc angles are 300 plus a speed scaled by 310 / 260, so the
            // top arc starts at 300 + 72 * 1.1923 ≈ 385.85 and sweeps 58 * 1.1923 ≈ 69.15.
            Assert.Equal(260, Gauge.Part<Scale>(form, Widget, "ScalMk").Maximum);
            Assert.Equal(310.0 / 260 * 72 + 300, Gauge.Part<RingSector>(form, Widget, "TopSec").StartAngle, 9);
            Assert.Equal(310.0 / 260 * 58, Gauge.Part<RingSector>(form, Widget, "TopSec").SweepAngle, 9);
            Assert.Equal(225, Gauge.Part<Slider>(form, Widget, "LnMarB").Value);
            Assert.Equal(80, Gauge.Part<Slider>(form, Widget, "LnMark").Value);
            Assert.Equal(105, Gauge.Part<Slider>(form, Widget, "LnMarD").Value);
            Assert.Equal(40, Gauge.Part<ScaleLabels>(form, Widget, "Scallabs").Step.Value);
            Assert.Equal(10, Gauge.Part<Ticks>(form, Widget, "MinTicks").Step.Value);

            // With ScaleMax=310 the scaling factor is 1. Each arc then starts at 300 plus one
            // speed and sweeps the gap to the next: TopSec 300 + 60 over 120 - 60, MsecD 300 + 70
            // over 150 - 70, BtmSec 300 + 160 over 200 - 160. The three markers take the _Ptr
            // values 210, 75 and 100.
            string[] divisions = { "ScaleMax=310", "Vne=60", "BarberPole=120", "V2=70", "Vno=150", "Vno_Red=160", "Vne_Red=200", "VNE_Ptr=210", "V2_Ptr=75", "VNO_Ptr=100" };
            foreach (string entry in divisions)
            {
                IniFiles.WriteInstrumentIni("SCALE_DIVISIONS", entry.Split('=')[0], entry.Split('=')[1]);
            }
            IniFiles.WriteInstrumentIni("STEP", "MajorStep", "20");
            IniFiles.WriteInstrumentIni("STEP", "MinorStep", "5");
            // The Settings menu opens the configuration dialog and reads the ini again after it.
            Gauge.Answer<InstrumentSettingsForm>(() => Gauge.Click(form, "settingsMenuItem_Click"), dialog => dialog.Close());
            Assert.Equal(310, Gauge.Part<Scale>(form, Widget, "ScalMk").Maximum);
            Assert.Equal(360, Gauge.Part<RingSector>(form, Widget, "TopSec").StartAngle, 9);
            Assert.Equal(60, Gauge.Part<RingSector>(form, Widget, "TopSec").SweepAngle, 9);
            Assert.Equal(370, Gauge.Part<RingSector>(form, Widget, "MsecD").StartAngle, 9);
            Assert.Equal(80, Gauge.Part<RingSector>(form, Widget, "MsecD").SweepAngle, 9);
            Assert.Equal(460, Gauge.Part<RingSector>(form, Widget, "BtmSec").StartAngle, 9);
            Assert.Equal(40, Gauge.Part<RingSector>(form, Widget, "BtmSec").SweepAngle, 9);
            Assert.Equal(210, Gauge.Part<Slider>(form, Widget, "LnMarB").Value);
            Assert.Equal(75, Gauge.Part<Slider>(form, Widget, "LnMark").Value);
            Assert.Equal(100, Gauge.Part<Slider>(form, Widget, "LnMarD").Value);
            Assert.Equal(20, Gauge.Part<ScaleLabels>(form, Widget, "Scallabs").Step.Value);
            Assert.Equal(5, Gauge.Part<Ticks>(form, Widget, "MinTicks").Step.Value);
        }
    }

    [Fact]
    public void WindowWork()
    {
        Gauge.Fresh();
        // With COCKPIT lighting, darkness shows LightEx and keeps LightIn hidden.
        InstrumentSettings.instrumentLighting = "COCKPIT";
        using (GaugeForm form = Gauge.Shown(new GaugeForm()))
        {
            Assert.EndsWith("P@GC102.ini", ApplicationSettings.iniPathInstrument);
            // FormScale serves both the key and the wheel; one step stores 1.0075 and 260 * 1.0075
            // = 261.95, shown as 262.
            Gauge.Key(form, "FormScale", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("SCALE", "Value"));
            Assert.Equal(new Size(262, 262), form.Size);

            Gauge.BezelOverride(form, "bezelMenuItem", "bezelMenuItem_Click", Gauge.Part<Group>(form, Widget, "BezelGrp"), "CONTEXTMENU", "SHOWBEZEL");

            Gauge.NightLighting(form, "tmrMMap_Tick", Gauge.Part<Group>(form, Widget, "LightEx"), Gauge.Part<Group>(form, Widget, "LightIn"));

            // While locked the wheel leaves the stored scale at 1.0075; the context menu is opened
            // around the check that Reset size is disabled, then closed.
            Gauge.Get<ToolStripMenuItem>(form, "lockMenuItem").Checked = true;
            Gauge.Click(form, "lockMenuItem_Click");
            Gauge.Wheel(form, "FormScale", 120);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("SCALE", "Value"));
            Gauge.Get<ContextMenuStrip>(form, "insContextMenu").Show(form, Point.Empty);
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "resetSizeMenuItem").Enabled);
            Gauge.Get<ContextMenuStrip>(form, "insContextMenu").Close();

            // With the fresh data folder, one license tick hides the widget.
            Gauge.Click(form, "timLicense_Tick");
            Assert.False(Gauge.Get<IndicatorWidget>(form, Widget).Visible);
        }
        // Stores screen 9, offset 40, 30 and scale 1.5; the new form lands on the first screen
        // with 260 * 1.5 = 390 per side and keeps the lock.
        Gauge.SavePosition("POSITION_SIZE", "Screen", "X", "Y", "SCALE", "Value");
        using (GaugeForm form = Gauge.Shown(new GaugeForm()))
        {
            Gauge.AssertRestored(form, new Size(390, 390));
            Assert.True(Gauge.Get<bool>(form, "isLocked"));
            // Reset size returns to the 260 by 260 base size.
            Gauge.Click(form, "resetSizeMenuItem_Click");
            Assert.Equal(new Size(260, 260), form.Size);
        }
    }
}
