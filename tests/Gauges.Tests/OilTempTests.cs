/*
 * Exercises the oil temperature settings form through a save and then a cancel, opening a new form
 * after each step to check what was kept. Each form is shown and then activated by Open before any
 * control is read. The Boxes array fixes the order of six text boxes, and both the positional
 * array assertions and the 2000 + i writes depend on that order.
 */
extern alias oiltemp;
using System.Windows.Forms;
using Xunit;
using SettingsForm = oiltemp::SettingsForm;

public class OilTempTests
{
    /// <summary>
    /// Order matters: index i receives 2000 + i, so manualOilTempText, the sixth entry, ends at
    /// 2005, and the array comparisons read the boxes in this same order.
    /// </summary>
    private static readonly string[] Boxes = { "oilTempRegAdrText", "oilLevelRegAdrText", "calcTLowText", "calcTHighText", "ambTempLowText", "manualOilTempText" };

    private static SettingsForm Open()
    {
        SettingsForm form = Gauge.Shown(new SettingsForm());
        // A window manager activates a form as it is shown.
        Gauge.Call(form, "OnActivated", System.EventArgs.Empty);
        return form;
    }

    [Fact]
    public void ParameterFormRoundTrip()
    {
        Gauge.Fresh();
        using (SettingsForm form = Open())
        {
            // Defaults expected on the first open: slave 01, both sources PV, and test mode
            // checked.
            Assert.Equal("01", Gauge.Get<ComboBox>(form, "slaveCombo").Text);
            Assert.Equal("PV", Gauge.Get<ComboBox>(form, "oilTempTypeCombo").Text);
            Assert.Equal("PV", Gauge.Get<ComboBox>(form, "oilLevelTypeCombo").Text);
            Assert.Equal(new[] { "1000", "1005", "1435", "1371", "1371", "1370" }, System.Array.ConvertAll(Boxes, box => Gauge.Get<TextBox>(form, box).Text));
            Assert.Equal("1370", Gauge.Get<TextBox>(form, "ambTempHighText").Text);
            Assert.True(Gauge.Get<CheckBox>(form, "testModeCheck").Checked);

            Gauge.Get<ComboBox>(form, "slaveCombo").SelectedItem = "03";
            Gauge.Get<ComboBox>(form, "oilTempTypeCombo").SelectedItem = "Man";
            Gauge.Get<ComboBox>(form, "oilLevelTypeCombo").SelectedItem = "Man";
            for (int i = 0; i < Boxes.Length; i++)
            {
                Gauge.Get<TextBox>(form, Boxes[i]).Text = (2000 + i).ToString();
            }
            // The high ambient box is never written here, yet it is expected to show 2005, the
            // text just put into manualOilTempText.
            Assert.Equal("2005", Gauge.Get<TextBox>(form, "ambTempHighText").Text);
            Gauge.Get<CheckBox>(form, "testModeCheck").Checked = false;
            // Coming back from another window keeps the edits.
            Gauge.Call(form, "OnActivated", System.EventArgs.Empty);
            Gauge.Click(form, "btnSave_Click");
        }
        // A second form must show every value saved above.
        using (SettingsForm form = Open())
        {
            Assert.Equal("03", Gauge.Get<ComboBox>(form, "slaveCombo").Text);
            Assert.Equal("Man", Gauge.Get<ComboBox>(form, "oilTempTypeCombo").Text);
            Assert.Equal("Man", Gauge.Get<ComboBox>(form, "oilLevelTypeCombo").Text);
            Assert.Equal(new[] { "2000", "2001", "2002", "2003", "2004", "2005" }, System.Array.ConvertAll(Boxes, box => Gauge.Get<TextBox>(form, box).Text));
            Assert.Equal("2005", Gauge.Get<TextBox>(form, "ambTempHighText").Text);
            Assert.False(Gauge.Get<CheckBox>(form, "testModeCheck").Checked);

            // Cancel must discard this edit, so the third form still shows the saved 2005.
            Gauge.Get<TextBox>(form, "manualOilTempText").Text = "1999";
            Gauge.Click(form, "btnCancel_Click");
        }
        using (SettingsForm form = Open())
        {
            Assert.Equal("2005", Gauge.Get<TextBox>(form, "manualOilTempText").Text);
        }
    }
}
