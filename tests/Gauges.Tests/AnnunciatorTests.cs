/*
 * Exercises the annunciator light form and its settings dialog by calling their handlers by name
 * and reading back the widget's value, timers and menu items. The battery and custom-data maps fed
 * before each read tick decide whether the light is lit. Settings written to the instrument ini
 * reach the open form when LoadSettings runs. The dialog's choices reach the next dialog only when
 * OK is clicked.
 */
extern alias annunciator;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using AnnunciatorForm = annunciator::AnnunciatorForm;
using SettingsForm = annunciator::SettingsForm;

public class AnnunciatorTests
{
    // The hidden entries the form's settings section and keys stand under.
    private const string Settings = "-529993073";

    /// <summary>
    /// Runs one read tick and returns the widget's value, which these tests expect to be 1.0 when
    /// the light is lit and 0.0 when it is dark.
    /// </summary>
    private static double Tick(AnnunciatorForm form)
    {
        Gauge.Click(form, "OnReadTimerTick");
        return Gauge.Get<IndicatorWidget>(form, "indicatorWidget").Value;
    }

    [Fact]
    public void LightFollowsTheChosenCustomValue()
    {
        Gauge.Fresh();
        using (AnnunciatorForm form = Gauge.Shown(new AnnunciatorForm()))
        {
            // With battery 1 on, a custom value of 1.5 lights the light and 2.5 leaves it dark.
            // With both batteries off the light stays dark, even at 1.5.
            Gauge.Feed<AcfSystemsData.Fields>(d => { d.Battery1PowerOn = 1; d.Battery2PowerOn = 0; });
            Gauge.Feed<CustomData.Fields>(d => d.Custom1 = 1.5);
            Assert.Equal(1.0, Tick(form));
            Gauge.Feed<CustomData.Fields>(d => d.Custom1 = 2.5);
            Assert.Equal(0.0, Tick(form));
            Gauge.Feed<CustomData.Fields>(d => d.Custom1 = 1.5);
            Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery1PowerOn = 0);
            Assert.Equal(0.0, Tick(form));

            Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery2PowerOn = 1);
            // Battery 2 alone now powers the light. With this key set to "outside", the result
            // turns around: 1.5 reads dark and 2.5 reads lit.
            IniFiles.WriteInstrumentIni(Settings, "-529992830", "outside");
            Gauge.Call(form, "LoadSettings");
            Assert.Equal(0.0, Tick(form));
            Gauge.Feed<CustomData.Fields>(d => d.Custom1 = 2.5);
            Assert.Equal(1.0, Tick(form));

            // Turning flashing on and forcing the value to 0 makes the next tick start flashTimer.
            IniFiles.WriteInstrumentIni(Settings, "-529993098", "True");
            Gauge.Call(form, "LoadSettings");
            Gauge.Get<IndicatorWidget>(form, "indicatorWidget").Value = 0;
            Tick(form);
            Assert.True(Gauge.Get<System.Timers.Timer>(form, "flashTimer").Enabled);
            // The blink runs on the form's own thread, not beside the read tick.
            List<int> threads = new List<int>();
            Gauge.Get<IndicatorWidget>(form, "indicatorWidget").ValueChanged += (sender, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            Stopwatch wait = Stopwatch.StartNew();
            // Pumps the message loop for up to 3 seconds until two blink changes have arrived. The
            // changes reach the widget through the form's thread, so without DoEvents none would
            // come.
            while (threads.Count < 2 && wait.ElapsedMilliseconds < 3000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.ManagedThreadId }, threads.Take(2));
            // Cutting the one remaining battery stops the flashing on the next tick.
            Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery2PowerOn = 0);
            Tick(form);
            Assert.False(Gauge.Get<System.Timers.Timer>(form, "flashTimer").Enabled);
        }
    }

    [Fact]
    public void SettingsDialogSavesOnOkOnly()
    {
        Gauge.Fresh();
        // The custom map's names label the 60 address entries: Name1 appears in the first and
        // Name60 in the last.
        Gauge.Feed<CustomData.Fields>(d => { d.Name1 = "Flaps"; d.Name60 = "Gear"; });
        using (SettingsForm dialog = Gauge.Shown(new SettingsForm()))
        {
            ComboBox address = Gauge.Get<ComboBox>(dialog, "addressComboBox");
            Assert.Equal(60, address.Items.Count);
            Assert.Contains("Flaps", (string)address.Items[0]);
            Assert.Contains("Gear", (string)address.Items[59]);
            address.SelectedIndex = 59;
            Gauge.Get<TextBox>(dialog, "captionTextBox").Text = "GEAR UNSAFE";
            Gauge.Get<TextBox>(dialog, "captionTextBox").Font = new Font(FontFamily.GenericSerif, 12f, FontStyle.Bold);
            Gauge.Get<LinkLabel>(dialog, "colorLinkLabel").LinkColor = Color.Red;
            Gauge.Get<TextBox>(dialog, "lowerLimitTextBox").Text = "3";
            Gauge.Get<TextBox>(dialog, "upperLimitTextBox").Text = "4";
            Gauge.Get<RadioButton>(dialog, "sizeRadioButton4").Checked = true;
            Gauge.Get<CheckBox>(dialog, "flashCheckBox").Checked = true;
            Gauge.Get<RadioButton>(dialog, "modeRadioButton2").Checked = true;
            // OK writes every choice, including the caption's font and the link colour, for the
            // next dialog to load.
            Gauge.Click(dialog, "OkButton_Click");
        }
        using (SettingsForm dialog = Gauge.Shown(new SettingsForm()))
        {
            Assert.Equal(59, Gauge.Get<ComboBox>(dialog, "addressComboBox").SelectedIndex);
            Assert.Equal("GEAR UNSAFE", Gauge.Get<TextBox>(dialog, "captionTextBox").Text);
            Assert.True(Gauge.Get<TextBox>(dialog, "captionTextBox").Font.Bold);
            Assert.Equal(12f, Gauge.Get<TextBox>(dialog, "captionTextBox").Font.Size);
            Assert.Equal(Color.Red.ToArgb(), Gauge.Get<LinkLabel>(dialog, "colorLinkLabel").LinkColor.ToArgb());
            Assert.Equal("3", Gauge.Get<TextBox>(dialog, "lowerLimitTextBox").Text);
            Assert.Equal("4", Gauge.Get<TextBox>(dialog, "upperLimitTextBox").Text);
            Assert.True(Gauge.Get<RadioButton>(dialog, "sizeRadioButton4").Checked);
            Assert.True(Gauge.Get<CheckBox>(dialog, "flashCheckBox").Checked);
            Assert.True(Gauge.Get<RadioButton>(dialog, "modeRadioButton2").Checked);
            Gauge.Get<TextBox>(dialog, "captionTextBox").Text = "CHANGED";
            // Close discards the edited caption, as the third dialog's "GEAR UNSAFE" shows.
            Gauge.Click(dialog, "CloseButton_Click");
        }
        using (SettingsForm dialog = Gauge.Shown(new SettingsForm()))
        {
            Assert.Equal("GEAR UNSAFE", Gauge.Get<TextBox>(dialog, "captionTextBox").Text);
        }
    }

    [Fact]
    public void WindowWork()
    {
        Gauge.Fresh();
        // Set before the form opens, so the NightLighting check below starts from this lighting
        // value.
        InstrumentSettings.instrumentLighting = "-529993133";
        using (AnnunciatorForm form = Gauge.Shown(new AnnunciatorForm()))
        {
            // Started by the test runner with an argument, the form is a panel gauge.
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "closeMenuItem").Available);
            // Keys.Add zooms 48 by 1.0075 to 48.36, which stays a 48 square, and saves 1.0075. A
            // wheel step down then brings the saved zoom back to 1.
            Gauge.Key(form, "OnZoomKeyDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("-529990917", "-529991162"));
            Assert.Equal(new Size(48, 48), form.Size);
            Gauge.Wheel(form, "OnWidgetMouseWheel", -120);
            Assert.Equal("1", IniFiles.ReadInstrumentIni("-529990917", "-529991162"));

            Gauge.BezelOverride(form, "bezelMenuItem", "OnBezelMenuItemClick", Gauge.Part<Group>(form, "indicatorWidget", "-529991094"), "-529990773", "-529990753");

            Gauge.NightLighting(form, "OnReadTimerTick", Gauge.Part<Group>(form, "indicatorWidget", "-529991077"), Gauge.Part<Group>(form, "indicatorWidget", "-529991053"));

            // Once locked, neither the wheel nor the key moves zoomScale off 1.0, and Reset size
            // is disabled.
            Gauge.Get<ToolStripMenuItem>(form, "lockMenuItem").Checked = true;
            Gauge.Click(form, "OnLockMenuItemClick");
            Gauge.Wheel(form, "OnWidgetMouseWheel", 120);
            Gauge.Key(form, "OnZoomKeyDown", Keys.Add);
            Assert.Equal(1.0, Gauge.Get<double>(form, "zoomScale"));
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "resetSizeMenuItem").Enabled);

            Gauge.Click(form, "OnTrialTimerTick");
            Assert.False(Gauge.Get<IndicatorWidget>(form, "indicatorWidget").Visible);
        }
        Gauge.SavePosition("-529990977", "-529990962", "-529990948", "-529990940", "-529990917", "-529991162");
        using (AnnunciatorForm form = Gauge.Shown(new AnnunciatorForm()))
        {
            // 72 is 1.5 times the 48 square that OnResetSizeClick returns to. The lock comes back
            // checked.
            Gauge.AssertRestored(form, new Size(72, 72));
            Assert.True(Gauge.Get<ToolStripMenuItem>(form, "lockMenuItem").Checked);
            Gauge.Click(form, "OnResetSizeClick");
            Assert.Equal(new Size(48, 48), form.Size);
        }
    }
}
