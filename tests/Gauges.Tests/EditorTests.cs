/*
 * Checks that the label settings dialog stores what the user enters and shows it again in a new
 * dialog. The first dialog starts from Gauge.Fresh's empty data folder and shows defaults. The
 * test sets every control through its private fields and calls the private OK handler. It then
 * disposes that dialog and opens a second SettingsForm, which must load the same values and switch
 * its hint labels when the colour target changes.
 */
extern alias editor;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using Xunit;
using SettingsForm = editor::SettingsForm;

public class EditorTests
{
    [Fact]
    public void LabelSettingsRoundTrip()
    {
        // A new temporary data folder per test, so the first dialog shows defaults and not values
        // saved by an earlier test.
        Gauge.Fresh();
        using (SettingsForm dialog = Gauge.Shown(new SettingsForm()))
        {
            ComboBox points = Gauge.Get<ComboBox>(dialog, "DataPointComboBox");
            Assert.Equal(new[] { "Battery1PowerOn", "Battery2PowerOn", "AvionicsPowerOn" }, new[] { points.Items[0], points.Items[1], points.Items[2] });
            Assert.Equal("1492903647", Gauge.Get<TextBox>(dialog, "AnnunciatorLabelTextBox").Text);
            Assert.Equal("", Gauge.Get<TextBox>(dialog, "SecondLineTextBox").Text);
            Assert.True(Gauge.Get<RadioButton>(dialog, "timesNewRomanRadioButton").Checked);
            Assert.False(Gauge.Get<CheckBox>(dialog, "ShowTooltipCheckBox").Checked);
            Assert.True(Gauge.Get<CheckBox>(dialog, "CustomFontSizeCheckBox").Checked);

            // Index 2 is "AvionicsPowerOn" in the list asserted above; the second dialog checks it
            // through the combo box's Text.
            points.SelectedIndex = 2;
            Gauge.Get<TextBox>(dialog, "SpacingXTextBox").Text = "5";
            Gauge.Get<TextBox>(dialog, "SpacingYTextBox").Text = "6";
            Gauge.Get<TextBox>(dialog, "AnnunciatorLabelTextBox").Text = "AVIONICS";
            Gauge.Get<TextBox>(dialog, "SecondLineTextBox").Text = "ON";
            Gauge.Get<LinkLabel>(dialog, "AnnunciatorColorLinkLabel").LinkColor = Color.Lime;
            Gauge.Get<RadioButton>(dialog, "comicSansMSRadioButton").Checked = true;
            Gauge.Get<RadioButton>(dialog, "BackColorRadioButton").Checked = true;
            Gauge.Get<CheckBox>(dialog, "ShowTooltipCheckBox").Checked = true;
            Gauge.Get<CheckBox>(dialog, "CustomFontSizeCheckBox").Checked = false;
            // Calls the private OK handler by reflection with (dialog, EventArgs.Empty), as a
            // click on OK would; the second dialog's expectations are exactly the values set
            // before this call.
            Gauge.Click(dialog, "OnOkClick");
        }
        using (SettingsForm dialog = Gauge.Shown(new SettingsForm()))
        {
            Assert.Equal("AvionicsPowerOn", Gauge.Get<ComboBox>(dialog, "DataPointComboBox").Text);
            Assert.Equal("5", Gauge.Get<TextBox>(dialog, "SpacingXTextBox").Text);
            Assert.Equal("6", Gauge.Get<TextBox>(dialog, "SpacingYTextBox").Text);
            Assert.Equal("AVIONICS", Gauge.Get<TextBox>(dialog, "AnnunciatorLabelTextBox").Text);
            Assert.Equal("ON", Gauge.Get<TextBox>(dialog, "SecondLineTextBox").Text);
            // Compared as ARGB integers, because Color equality also compares the name and
            // known-colour state, so Color.Lime and an equal colour built from ARGB values are not
            // Equal.
            Assert.Equal(Color.Lime.ToArgb(), Gauge.Get<LinkLabel>(dialog, "AnnunciatorColorLinkLabel").LinkColor.ToArgb());
            Assert.True(Gauge.Get<RadioButton>(dialog, "comicSansMSRadioButton").Checked);
            Assert.True(Gauge.Get<RadioButton>(dialog, "BackColorRadioButton").Checked);
            Assert.True(Gauge.Get<CheckBox>(dialog, "ShowTooltipCheckBox").Checked);
            Assert.False(Gauge.Get<CheckBox>(dialog, "CustomFontSizeCheckBox").Checked);

            Assert.Equal("1492903685", Gauge.Get<Label>(dialog, "ColorHintLabel").Text);
            Assert.Equal("1492903802", Gauge.Get<Label>(dialog, "FontFaceHintLabel").Text);
            // Moving the selection from BackColor to FontColor changes both hint labels; their
            // texts before and after are pinned as plain strings.
            Gauge.Get<RadioButton>(dialog, "FontColorRadioButton").Checked = true;
            Assert.Equal("1492903739", Gauge.Get<Label>(dialog, "ColorHintLabel").Text);
            Assert.Equal("1492903725", Gauge.Get<Label>(dialog, "FontFaceHintLabel").Text);
        }
    }
}
