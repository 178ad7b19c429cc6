/*
 * Lets the user choose, for one gauge, a shared-data entry, a caption with its font and colour, a
 * size, a flash flag, a mode and a two-value range, and keeps those choices in the instrument
 * configuration. When the form loads, LoadAddressList fills the address list from CustomData, and
 * LoadSettings then copies stored values into the controls, falling back to designer defaults for
 * missing entries. Between load and save the controls themselves are the only state, and the
 * colour and font pickers write straight into the link label and the caption box. Pressing OK runs
 * SaveSettings, which reads the controls back into one section and then closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using MemoryMap;

/// <summary>
/// Modal settings dialog for one annunciator gauge. Every setting is read from the gauge's
/// configuration file when the form loads, and written back only when OK is pressed. The controls
/// are declared below and built in InitializeComponent.
/// </summary>
public sealed class SettingsForm : Form
{
    private IContainer components;

    private Button okButton;
    private Button closeButton;
    private GroupBox addressGroupBox;
    private GroupBox captionGroupBox;
    /// <summary>
    /// Carries both the caption text and the caption font. SaveSettings takes the name, size, bold
    /// and italic values from its Font, so LoadSettings and the font picker both set the font here.
    /// </summary>
    private TextBox captionTextBox;
    private Label colorLabel;
    private Label captionLabel;
    /// <summary>
    /// The designer makes it white on a black back colour. If no colour is stored and the picker is
    /// never used, OK saves that white.
    /// </summary>
    private LinkLabel colorLinkLabel;
    /// <summary>
    /// The designer sets only AnyColor. The other options are set again on every link click before
    /// the dialog opens.
    /// </summary>
    private ColorDialog colorDialog;
    /// <summary>
    /// DropDownList style means the user can only pick one of the entries LoadAddressList adds and
    /// cannot type free text. The selected position is the stored value.
    /// </summary>
    private ComboBox addressComboBox;

    private Label addressLabel;

    /// <summary>
    /// Sits inside sizeGroupBox next to the size buttons, but it is saved as its own entry and is
    /// not part of the size choice.
    /// </summary>
    private CheckBox flashCheckBox;
    /// <summary>
    /// All four size buttons share this container, so Windows Forms keeps at most one of them
    /// checked. The save and load chains rely on that.
    /// </summary>
    private GroupBox sizeGroupBox;
    private RadioButton sizeRadioButton2;

    private RadioButton sizeRadioButton4;

    private RadioButton sizeRadioButton3;

    private RadioButton sizeRadioButton1;
    /// <summary>
    /// The two mode buttons share this container, so checking one unchecks the other. The range
    /// boxes sit here too.
    /// </summary>
    private GroupBox modeGroupBox;
    private Label rangeLabel;

    private TextBox upperLimitTextBox;

    private TextBox lowerLimitTextBox;

    private Label rangeCaptionLabel;

    private Label modeLabel;

    private RadioButton modeRadioButton2;

    private RadioButton modeRadioButton1;
    private Label leftUnitLabel;

    private Label rightUnitLabel;

    private Button fontButton;

    /// <summary>
    /// FontButton_Click seeds this picker with the caption box font, so it opens on the current
    /// choice.
    /// </summary>
    private FontDialog fontDialog;

    /// <summary>
    /// The controls exist only after InitializeComponent runs. Stored settings are applied later,
    /// in the Load handler.
    /// </summary>
    public SettingsForm()
    {
        // InitializeComponent also wires the Load, Click and LinkClicked handlers, so none of the
        // load or save behaviour works unless it runs here.
        this.InitializeComponent();
    }

    /// <summary>
    /// Writes every setting under a single section of the instrument configuration. The address is
    /// stored as a list position rather than as text, so the order of entries in LoadAddressList is
    /// part of the file format.
    /// </summary>
    private void SaveSettings()
    {
        // The index is written as decimal text. For example, the fourth entry is written as 3, and
        // LoadSettings turns that back into a position with Convert.ToInt32.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846303), this.addressComboBox.SelectedIndex.ToString());
        // The caption is written exactly as typed. LoadSettings uses its fallback only when the
        // read gives null.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846314), this.captionTextBox.Text);
        // ToArgb packs alpha into the high byte, so opaque colours are stored as negative numbers.
        // For example, opaque white is stored as -1. ApplyLinkColor reads this back with
        // int.Parse.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846334), this.colorLinkLabel.LinkColor.ToArgb().ToString());
        // Only the family name is kept. Underline, strikeout and the font unit are not stored, so
        // LoadSettings rebuilds the font from the name, the size and the two style flags.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846217), this.captionTextBox.Font.Name);
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846245), this.captionTextBox.Font.Size.ToString());
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846257), this.captionTextBox.Font.Bold.ToString());
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846413), this.captionTextBox.Font.Italic.ToString());
        // The range is stored exactly as typed. Nothing here checks that it is numeric or
        // that the lower bound is below the upper one.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846427), this.lowerLimitTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846443), this.upperLimitTextBox.Text);
        // At most one size entry is written. The designer checks sizeRadioButton1, so the group
        // starts with a selection.
        if (this.sizeRadioButton3.Checked)
        {
            // Each button writes one of four fixed values under the same key. LoadSettings maps
            // each value back to the same button, so the pairs here and there must stay in step.
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457), StringTable.ak(566846349));
        }
        else if (this.sizeRadioButton1.Checked)
        {
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457), StringTable.ak(566846358));
        }
        else if (this.sizeRadioButton4.Checked)
        {
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457), StringTable.ak(566846360));
        }
        else if (this.sizeRadioButton2.Checked)
        {
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457), StringTable.ak(566846383));
        }
        // bool.ToString writes True or False. LoadSettings reads the value with Convert.ToBoolean
        // and treats a missing entry as unchecked.
        IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846387), this.flashCheckBox.Checked.ToString());
        // If neither mode button is checked, no mode entry is written and the value already in the
        // file stays as it is.
        if (this.modeRadioButton1.Checked)
        {
            // The value saved for each mode uses the same StringTable.ak argument as that button's
            // Text in InitializeComponent. The comparisons in LoadSettings use the same arguments.
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846023), StringTable.ak(566846037));
        }
        else if (this.modeRadioButton2.Checked)
        {
            IniFiles.WriteInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846023), StringTable.ak(566846044));
        }
    }

    /// <summary>
    /// Must run after LoadAddressList. Setting SelectedIndex on an empty list, or to an index at or
    /// beyond the 60 entries, throws ArgumentOutOfRangeException. A non-numeric stored index makes
    /// Convert.ToInt32 throw FormatException.
    /// </summary>
    private void LoadSettings()
    {
        // Every read here uses the same section argument as SaveSettings. Each key is read twice,
        // once for the null test and once for the value.
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846303)) != null)
        {
            // For example, a stored 3 selects the fourth entry built by LoadAddressList. A stored
            // -1 clears the selection, and SaveSettings then writes -1 back.
            this.addressComboBox.SelectedIndex = Convert.ToInt32(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846303)));
        }
        else
        {
            // This repeats the default LoadAddressList already set, so a missing entry leaves the
            // first address selected.
            this.addressComboBox.SelectedIndex = 0;
        }
        // Each button is compared with the stored text separately. If the value matches neither,
        // both buttons are left unchecked.
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846023)) != null)
        {
            this.modeRadioButton1.Checked = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846023)) == StringTable.ak(566846037);
            this.modeRadioButton2.Checked = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846023)) == StringTable.ak(566846044);
        }
        else
        {
            // With no stored mode, the first mode is selected, which matches the designer default.
            this.modeRadioButton1.Checked = true;
            this.modeRadioButton2.Checked = false;
        }
        // When a range entry is missing, the text box keeps the default set in the designer.
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846427)) != null)
        {
            this.lowerLimitTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846427));
        }
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846443)) != null)
        {
            this.upperLimitTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846443));
        }
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846314)) != null)
        {
            this.captionTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846314));
        }
        else
        {
            // A missing caption falls back to the same table entry that is used as its key name.
            this.captionTextBox.Text = StringTable.ak(566846314);
        }
        // When no colour is stored, the link keeps the white set in the designer.
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846334)) != null)
        {
            // The stored text must be a decimal Int32 such as -1. Any other text makes int.Parse
            // inside ApplyLinkColor throw FormatException, and a number outside the Int32 range
            // throws OverflowException.
            this.ApplyLinkColor(this.colorLinkLabel, IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846334)));
        }
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846217)) != null)
        {
            // SaveSettings always writes the name, size and both style entries together, and this
            // branch reads all four once the name is present.
            string fontName = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846217));
            float fontSize = (float)Convert.ToDouble(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846245)));
            // This regular-style font is kept when neither style flag reads true. The flags are
            // written by bool.ToString as "True" or "False", and Convert.ToBoolean accepts either
            // case.
            Font font = new Font(fontName, fontSize);
            // The combined test has to come first. Otherwise a font that is both bold and italic
            // would match the bold-only branch and lose its italic style.
            if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846257))) && Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846413))))
            {
                font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
            }
            else if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846257))))
            {
                font = new Font(fontName, fontSize, FontStyle.Bold);
            }
            else if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846413))))
            {
                font = new Font(fontName, fontSize, FontStyle.Italic);
            }
            // The rebuilt font previews the stored style in the caption box, and SaveSettings
            // later reads this same Font back.
            this.captionTextBox.Font = font;
        }
        else
        {
            // With no stored font, the caption box matches the label font instead of keeping its
            // own default.
            this.captionTextBox.Font = this.captionLabel.Font;
        }
        // A stored size that matches none of the known values leaves the designer's choice,
        // sizeRadioButton1, in place.
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457)) != null)
        {
            // The value is read once into a local and compared with the four values SaveSettings
            // can write, in the same order.
            string sizeValue = IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846457));
            if (sizeValue == StringTable.ak(566846349))
            {
                // Checking one size button here unchecks the designer's sizeRadioButton1
                // automatically, because both sit in sizeGroupBox.
                this.sizeRadioButton3.Checked = true;
            }
            else if (sizeValue == StringTable.ak(566846358))
            {
                this.sizeRadioButton1.Checked = true;
            }
            else if (sizeValue == StringTable.ak(566846360))
            {
                this.sizeRadioButton4.Checked = true;
            }
            else if (sizeValue == StringTable.ak(566846383))
            {
                this.sizeRadioButton2.Checked = true;
            }
        }
        if (IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846387)) != null)
        {
            // Text other than true or false in any letter case, such as 1 or yes, makes
            // Convert.ToBoolean throw FormatException.
            this.flashCheckBox.Checked = Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringTable.ak(566846282), StringTable.ak(566846387)));
        }
        else
        {
            // Unlike the range boxes, the check box is reset explicitly, so a missing entry always
            // shows flashing off.
            this.flashCheckBox.Checked = false;
        }
    }

    /// <summary>
    /// Saves first and then closes. The close button and Escape close the form without writing
    /// anything.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        // SaveSettings reads straight from the controls, so no values need to be copied out first.
        this.SaveSettings();
        // Close is reached only after every write has returned. An exception thrown while saving
        // leaves the dialog open.
        this.Close();
    }

    /// <summary>
    /// InitializeComponent also makes closeButton the form's CancelButton with DialogResult.Cancel.
    /// Escape therefore ends the dialog the same way, and neither path calls SaveSettings.
    /// </summary>
    private void CloseButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// The list has to be filled before LoadSettings selects a stored index in it.
    /// </summary>
    private void SettingsForm_Load(object sender, EventArgs e)
    {
        // The entry names are built from the shared data as read at this moment. Later changes to
        // that data do not reach the list while the dialog is open.
        this.LoadAddressList();
        this.LoadSettings();
    }

    /// <summary>
    /// Sets the visited, active and normal colours together so the link shows the chosen colour in
    /// every state. Color.Name gives a colour's known name, or hex ARGB digits for an unnamed
    /// colour, and that text is used in the label caption. The colour value is kept on LinkColor,
    /// which is what SaveSettings reads.
    /// </summary>
    private void ApplyLinkColor(LinkLabel linkLabel, string argb)
    {
        // For example, the stored text -1 gives opaque white, with alpha, red, green and blue all
        // 255.
        System.Drawing.Color color = System.Drawing.Color.FromArgb(int.Parse(argb));
        // The result of the StringTable.ak call is used as a composite format string, with
        // color.Name as its only argument.
        linkLabel.Text = string.Format(StringTable.ak(566846054), color.Name);
        linkLabel.VisitedLinkColor = color;
        linkLabel.ActiveLinkColor = color;
        linkLabel.LinkColor = color;
    }

    /// <summary>
    /// Opens the picker on the current colour. On OK it applies the chosen colour in the same way
    /// as ApplyLinkColor. Cancel leaves the label unchanged.
    /// </summary>
    private void ColorLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // LoadSettings, ApplyLinkColor and this handler always set all three link colours
        // together, and the designer sets all three to white. So ActiveLinkColor here matches
        // LinkColor, the value that is saved.
        this.colorDialog.Color = ((LinkLabel)sender).ActiveLinkColor;
        // FullOpen shows the custom-colour panel at once, and AllowFullOpen must also be true for
        // that panel to be available.
        this.colorDialog.FullOpen = true;
        this.colorDialog.AllowFullOpen = true;
        this.colorDialog.AnyColor = true;
        // With SolidColorOnly off and AnyColor on, the dialog offers every colour it can show
        // rather than only solid ones.
        this.colorDialog.SolidColorOnly = false;
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            System.Drawing.Color color = this.colorDialog.Color;
            ((LinkLabel)sender).Text = string.Format(StringTable.ak(566846054), color.Name);
            ((LinkLabel)sender).VisitedLinkColor = color;
            ((LinkLabel)sender).ActiveLinkColor = color;
            ((LinkLabel)sender).LinkColor = color;
        }
    }

    /// <summary>
    /// The shared data is opened or created, initialised and then read, in that order, before any
    /// names are taken from it. Clearing the items first keeps a repeated load from adding
    /// duplicates.
    /// </summary>
    private void LoadAddressList()
    {
        CustomData.openOrCreate();
        CustomData.initialize();
        CustomData.read();
        this.addressComboBox.Items.Clear();
        // Each entry wraps one shared-data name in a fixed prefix and suffix. The position of an
        // entry in this list is the index that gets saved, so inserting or reordering entries
        // changes what stored settings refer to.
        this.addressComboBox.Items.Add(StringTable.ak(566846056) + CustomData.data.Name1 + StringTable.ak(566846075));
        // Each entry uses its own prefix argument and one name field, while every one of the sixty
        // entries uses the same suffix argument.
        this.addressComboBox.Items.Add(StringTable.ak(566845955) + CustomData.data.Name2 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845970) + CustomData.data.Name3 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845997) + CustomData.data.Name4 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846012) + CustomData.data.Name5 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846159) + CustomData.data.Name6 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846174) + CustomData.data.Name7 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846185) + CustomData.data.Name8 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846200) + CustomData.data.Name9 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846091) + CustomData.data.Name10 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846117) + CustomData.data.Name11 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846135) + CustomData.data.Name12 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845761) + CustomData.data.Name13 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845779) + CustomData.data.Name14 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845805) + CustomData.data.Name15 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845823) + CustomData.data.Name16 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845705) + CustomData.data.Name17 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845723) + CustomData.data.Name18 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845749) + CustomData.data.Name19 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845895) + CustomData.data.Name20 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845905) + CustomData.data.Name21 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845923) + CustomData.data.Name22 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845949) + CustomData.data.Name23 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845839) + CustomData.data.Name24 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845849) + CustomData.data.Name25 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845867) + CustomData.data.Name26 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845509) + CustomData.data.Name27 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845527) + CustomData.data.Name28 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845537) + CustomData.data.Name29 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845555) + CustomData.data.Name30 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845453) + CustomData.data.Name31 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845471) + CustomData.data.Name32 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845481) + CustomData.data.Name33 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845499) + CustomData.data.Name34 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845653) + CustomData.data.Name35 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845671) + CustomData.data.Name36 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845681) + CustomData.data.Name37 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845571) + CustomData.data.Name38 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845597) + CustomData.data.Name39 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845615) + CustomData.data.Name40 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566845625) + CustomData.data.Name41 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847307) + CustomData.data.Name42 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847333) + CustomData.data.Name43 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847351) + CustomData.data.Name44 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847233) + CustomData.data.Name45 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847251) + CustomData.data.Name46 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847277) + CustomData.data.Name47 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847295) + CustomData.data.Name48 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847433) + CustomData.data.Name49 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847451) + CustomData.data.Name50 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847477) + CustomData.data.Name51 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847367) + CustomData.data.Name52 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847377) + CustomData.data.Name53 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847395) + CustomData.data.Name54 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847421) + CustomData.data.Name55 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847055) + CustomData.data.Name56 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847065) + CustomData.data.Name57 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566847083) + CustomData.data.Name58 + StringTable.ak(566846075));
        this.addressComboBox.Items.Add(StringTable.ak(566846981) + CustomData.data.Name59 + StringTable.ak(566846075));
        // The sixtieth entry is index 59, the highest value SaveSettings can store from a choice
        // the user makes.
        this.addressComboBox.Items.Add(StringTable.ak(566846999) + CustomData.data.Name60 + StringTable.ak(566846075));
        // This is the default when no index is stored. LoadSettings overwrites it when one is.
        this.addressComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Changes only the caption box font. The font is persisted from that box when OK is pressed.
    /// </summary>
    private void FontButton_Click(object sender, EventArgs e)
    {
        // Seeding the picker with the current font means Cancel keeps that font and OK starts from
        // the current style.
        this.fontDialog.Font = this.captionTextBox.Font;
        if (this.fontDialog.ShowDialog() == DialogResult.OK)
        {
            // The picked font can carry underline or strikeout, which show in the box now.
            // SaveSettings keeps only the name, size, bold and italic values, so those styles are
            // gone after a reload.
            this.captionTextBox.Font = this.fontDialog.Font;
        }
    }

    /// <summary>
    /// Releases the designer's component container before the base form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        // This runs whether disposing is true or false, so the base form always gets to release
        // its own resources.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, places each one in its group box and sets the defaults that
    /// LoadSettings may overwrite: the white link colour, sizeRadioButton1 and modeRadioButton1
    /// checked, and the range box texts. It wires every handler and makes okButton and closeButton
    /// the Accept and Cancel buttons, so Enter runs the save path and Escape closes without saving.
    /// Layout is suspended while positions and sizes are set and resumed once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.okButton = new Button();
        this.closeButton = new Button();
        this.addressGroupBox = new GroupBox();
        this.addressLabel = new Label();
        this.addressComboBox = new ComboBox();
        this.captionGroupBox = new GroupBox();
        this.fontButton = new Button();
        this.colorLinkLabel = new LinkLabel();
        this.captionTextBox = new TextBox();
        this.colorLabel = new Label();
        this.captionLabel = new Label();
        this.colorDialog = new ColorDialog();
        this.flashCheckBox = new CheckBox();
        this.sizeGroupBox = new GroupBox();
        this.sizeRadioButton2 = new RadioButton();
        this.sizeRadioButton4 = new RadioButton();
        this.sizeRadioButton3 = new RadioButton();
        this.sizeRadioButton1 = new RadioButton();
        this.modeGroupBox = new GroupBox();
        this.rightUnitLabel = new Label();
        this.leftUnitLabel = new Label();
        this.rangeCaptionLabel = new Label();
        this.modeLabel = new Label();
        this.modeRadioButton2 = new RadioButton();
        this.modeRadioButton1 = new RadioButton();
        this.rangeLabel = new Label();
        this.upperLimitTextBox = new TextBox();
        this.lowerLimitTextBox = new TextBox();
        this.fontDialog = new FontDialog();
        this.addressGroupBox.SuspendLayout();
        this.captionGroupBox.SuspendLayout();
        this.sizeGroupBox.SuspendLayout();
        this.modeGroupBox.SuspendLayout();
        this.SuspendLayout();
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.okButton.ImageAlign = ContentAlignment.MiddleLeft;
        this.okButton.Location = new Point(12, 258);
        this.okButton.Name = StringTable.ak(566847009);
        this.okButton.Size = new Size(79, 27);
        this.okButton.TabIndex = 0;
        this.okButton.Text = StringTable.ak(566847019);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += this.OkButton_Click;
        this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(309, 257);
        this.closeButton.Name = StringTable.ak(566847036);
        this.closeButton.Size = new Size(81, 29);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = StringTable.ak(566847170);
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += this.CloseButton_Click;
        this.addressGroupBox.Controls.Add(this.addressLabel);
        this.addressGroupBox.Controls.Add(this.addressComboBox);
        this.addressGroupBox.Location = new Point(12, 12);
        this.addressGroupBox.Name = StringTable.ak(566847185);
        this.addressGroupBox.Size = new Size(377, 57);
        this.addressGroupBox.TabIndex = 4;
        this.addressGroupBox.TabStop = false;
        this.addressLabel.AutoSize = true;
        this.addressLabel.ForeColor = SystemColors.MenuText;
        this.addressLabel.Location = new Point(16, 22);
        this.addressLabel.Name = StringTable.ak(566847201);
        this.addressLabel.Size = new Size(57, 13);
        this.addressLabel.TabIndex = 6;
        this.addressLabel.Text = StringTable.ak(566847220);
        this.addressComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.addressComboBox.FormattingEnabled = true;
        this.addressComboBox.Location = new Point(88, 19);
        this.addressComboBox.Name = StringTable.ak(566847111);
        this.addressComboBox.Size = new Size(270, 21);
        this.addressComboBox.TabIndex = 0;
        this.captionGroupBox.BackColor = SystemColors.Control;
        this.captionGroupBox.Controls.Add(this.fontButton);
        this.captionGroupBox.Controls.Add(this.colorLinkLabel);
        this.captionGroupBox.Controls.Add(this.captionTextBox);
        this.captionGroupBox.Controls.Add(this.colorLabel);
        this.captionGroupBox.Controls.Add(this.captionLabel);
        this.captionGroupBox.ForeColor = SystemColors.MenuText;
        this.captionGroupBox.Location = new Point(12, 80);
        this.captionGroupBox.Name = StringTable.ak(566847121);
        this.captionGroupBox.Size = new Size(230, 104);
        this.captionGroupBox.TabIndex = 6;
        this.captionGroupBox.TabStop = false;
        this.captionGroupBox.Text = StringTable.ak(566846314);
        this.fontButton.Location = new Point(88, 75);
        this.fontButton.Name = StringTable.ak(566847137);
        this.fontButton.Size = new Size(75, 23);
        this.fontButton.TabIndex = 10;
        this.fontButton.Text = StringTable.ak(566847159);
        this.fontButton.UseVisualStyleBackColor = true;
        this.fontButton.Click += this.FontButton_Click;
        this.colorLinkLabel.ActiveLinkColor = Color.White;
        this.colorLinkLabel.AutoSize = true;
        this.colorLinkLabel.BackColor = Color.Black;
        this.colorLinkLabel.LinkColor = Color.White;
        this.colorLinkLabel.Location = new Point(88, 55);
        this.colorLinkLabel.Name = StringTable.ak(566847160);
        this.colorLinkLabel.Size = new Size(35, 13);
        this.colorLinkLabel.TabIndex = 8;
        this.colorLinkLabel.TabStop = true;
        this.colorLinkLabel.Text = StringTable.ak(566846805);
        this.colorLinkLabel.VisitedLinkColor = Color.White;
        this.colorLinkLabel.LinkClicked += this.ColorLinkLabel_LinkClicked;
        this.captionTextBox.Location = new Point(88, 25);
        this.captionTextBox.Name = StringTable.ak(566846809);
        this.captionTextBox.Size = new Size(118, 20);
        this.captionTextBox.TabIndex = 7;
        this.colorLabel.AutoSize = true;
        this.colorLabel.ForeColor = SystemColors.MenuText;
        this.colorLabel.Location = new Point(15, 53);
        this.colorLabel.Name = StringTable.ak(566846828);
        this.colorLabel.Size = new Size(31, 13);
        this.colorLabel.TabIndex = 6;
        this.colorLabel.Text = StringTable.ak(566846457);
        this.captionLabel.AutoSize = true;
        this.captionLabel.ForeColor = SystemColors.MenuText;
        this.captionLabel.Location = new Point(15, 27);
        this.captionLabel.Name = StringTable.ak(566846835);
        this.captionLabel.Size = new Size(28, 13);
        this.captionLabel.TabIndex = 5;
        this.captionLabel.Text = StringTable.ak(566846726);
        this.colorDialog.AnyColor = true;
        this.flashCheckBox.AutoSize = true;
        this.flashCheckBox.Location = new Point(15, 22);
        this.flashCheckBox.Name = StringTable.ak(566846731);
        this.flashCheckBox.Size = new Size(49, 17);
        this.flashCheckBox.TabIndex = 21;
        this.flashCheckBox.Text = StringTable.ak(566846387);
        this.flashCheckBox.UseVisualStyleBackColor = true;
        this.sizeGroupBox.Controls.Add(this.flashCheckBox);
        this.sizeGroupBox.Controls.Add(this.sizeRadioButton2);
        this.sizeGroupBox.Controls.Add(this.sizeRadioButton4);
        this.sizeGroupBox.Controls.Add(this.sizeRadioButton3);
        this.sizeGroupBox.Controls.Add(this.sizeRadioButton1);
        this.sizeGroupBox.Location = new Point(13, 194);
        this.sizeGroupBox.Name = StringTable.ak(566846745);
        this.sizeGroupBox.Size = new Size(377, 51);
        this.sizeGroupBox.TabIndex = 14;
        this.sizeGroupBox.TabStop = false;
        this.sizeGroupBox.Text = StringTable.ak(566846457);
        this.sizeRadioButton2.AutoSize = true;
        this.sizeRadioButton2.Location = new Point(152, 19);
        this.sizeRadioButton2.Name = StringTable.ak(566846761);
        this.sizeRadioButton2.Size = new Size(54, 17);
        this.sizeRadioButton2.TabIndex = 13;
        this.sizeRadioButton2.Text = StringTable.ak(566846783);
        this.sizeRadioButton2.UseVisualStyleBackColor = true;
        this.sizeRadioButton4.AutoSize = true;
        this.sizeRadioButton4.Location = new Point(308, 19);
        this.sizeRadioButton4.Name = StringTable.ak(566846915);
        this.sizeRadioButton4.Size = new Size(56, 17);
        this.sizeRadioButton4.TabIndex = 12;
        this.sizeRadioButton4.Text = StringTable.ak(566846928);
        this.sizeRadioButton4.UseVisualStyleBackColor = true;
        this.sizeRadioButton3.AutoSize = true;
        this.sizeRadioButton3.Location = new Point(234, 19);
        this.sizeRadioButton3.Name = StringTable.ak(566846951);
        this.sizeRadioButton3.Size = new Size(46, 17);
        this.sizeRadioButton3.TabIndex = 11;
        this.sizeRadioButton3.Text = StringTable.ak(566846954);
        this.sizeRadioButton3.UseVisualStyleBackColor = true;
        this.sizeRadioButton1.AutoSize = true;
        this.sizeRadioButton1.Checked = true;
        this.sizeRadioButton1.Location = new Point(79, 21);
        this.sizeRadioButton1.Name = StringTable.ak(566846975);
        this.sizeRadioButton1.Size = new Size(45, 17);
        this.sizeRadioButton1.TabIndex = 8;
        this.sizeRadioButton1.TabStop = true;
        this.sizeRadioButton1.Text = StringTable.ak(566846851);
        this.sizeRadioButton1.UseVisualStyleBackColor = true;
        this.modeGroupBox.Controls.Add(this.rightUnitLabel);
        this.modeGroupBox.Controls.Add(this.leftUnitLabel);
        this.modeGroupBox.Controls.Add(this.rangeCaptionLabel);
        this.modeGroupBox.Controls.Add(this.modeLabel);
        this.modeGroupBox.Controls.Add(this.modeRadioButton2);
        this.modeGroupBox.Controls.Add(this.modeRadioButton1);
        this.modeGroupBox.Controls.Add(this.rangeLabel);
        this.modeGroupBox.Controls.Add(this.upperLimitTextBox);
        this.modeGroupBox.Controls.Add(this.lowerLimitTextBox);
        this.modeGroupBox.Location = new Point(247, 81);
        this.modeGroupBox.Name = StringTable.ak(566846869);
        this.modeGroupBox.Size = new Size(142, 103);
        this.modeGroupBox.TabIndex = 15;
        this.modeGroupBox.TabStop = false;
        this.modeGroupBox.Text = StringTable.ak(566846885);
        this.rightUnitLabel.AutoSize = true;
        this.rightUnitLabel.ForeColor = SystemColors.MenuText;
        this.rightUnitLabel.Location = new Point(81, 56);
        this.rightUnitLabel.Name = StringTable.ak(566846888);
        this.rightUnitLabel.Size = new Size(24, 13);
        this.rightUnitLabel.TabIndex = 16;
        this.rightUnitLabel.Text = StringTable.ak(566846911);
        this.leftUnitLabel.AutoSize = true;
        this.leftUnitLabel.ForeColor = SystemColors.MenuText;
        this.leftUnitLabel.Location = new Point(11, 56);
        this.leftUnitLabel.Name = StringTable.ak(566846529);
        this.leftUnitLabel.Size = new Size(21, 13);
        this.leftUnitLabel.TabIndex = 15;
        this.leftUnitLabel.Text = StringTable.ak(566846548);
        this.rangeCaptionLabel.AutoSize = true;
        this.rangeCaptionLabel.ForeColor = SystemColors.MenuText;
        this.rangeCaptionLabel.Location = new Point(43, 43);
        this.rangeCaptionLabel.Name = StringTable.ak(566846558);
        this.rangeCaptionLabel.Size = new Size(48, 13);
        this.rangeCaptionLabel.TabIndex = 14;
        this.rangeCaptionLabel.Text = StringTable.ak(566846573);
        this.modeLabel.AutoSize = true;
        this.modeLabel.ForeColor = SystemColors.MenuText;
        this.modeLabel.Location = new Point(5, 24);
        this.modeLabel.Name = StringTable.ak(566846579);
        this.modeLabel.Size = new Size(30, 13);
        this.modeLabel.TabIndex = 13;
        this.modeLabel.Text = StringTable.ak(566846470);
        this.modeRadioButton2.AutoSize = true;
        this.modeRadioButton2.Location = new Point(91, 22);
        this.modeRadioButton2.Name = StringTable.ak(566846474);
        this.modeRadioButton2.Size = new Size(39, 17);
        this.modeRadioButton2.TabIndex = 12;
        this.modeRadioButton2.Text = StringTable.ak(566846044);
        this.modeRadioButton2.UseVisualStyleBackColor = true;
        this.modeRadioButton1.AutoSize = true;
        this.modeRadioButton1.Checked = true;
        this.modeRadioButton1.Location = new Point(40, 22);
        this.modeRadioButton1.Name = StringTable.ak(566846501);
        this.modeRadioButton1.Size = new Size(39, 17);
        this.modeRadioButton1.TabIndex = 11;
        this.modeRadioButton1.TabStop = true;
        this.modeRadioButton1.Text = StringTable.ak(566846037);
        this.modeRadioButton1.UseVisualStyleBackColor = true;
        this.rangeLabel.AutoSize = true;
        this.rangeLabel.ForeColor = SystemColors.MenuText;
        this.rangeLabel.Location = new Point(60, 76);
        this.rangeLabel.Name = StringTable.ak(566846517);
        this.rangeLabel.Size = new Size(13, 13);
        this.rangeLabel.TabIndex = 10;
        this.rangeLabel.Text = StringTable.ak(566846520);
        this.upperLimitTextBox.Location = new Point(82, 72);
        this.upperLimitTextBox.Name = StringTable.ak(566846659);
        this.upperLimitTextBox.Size = new Size(41, 20);
        this.upperLimitTextBox.TabIndex = 9;
        this.upperLimitTextBox.Text = StringTable.ak(566846675);
        this.upperLimitTextBox.TextAlign = HorizontalAlignment.Right;
        this.lowerLimitTextBox.Location = new Point(11, 72);
        this.lowerLimitTextBox.Name = StringTable.ak(566846683);
        this.lowerLimitTextBox.Size = new Size(41, 20);
        this.lowerLimitTextBox.TabIndex = 8;
        this.lowerLimitTextBox.Text = StringTable.ak(566846709);
        this.lowerLimitTextBox.TextAlign = HorizontalAlignment.Right;
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(402, 299);
        this.ControlBox = false;
        this.Controls.Add(this.modeGroupBox);
        this.Controls.Add(this.sizeGroupBox);
        this.Controls.Add(this.captionGroupBox);
        this.Controls.Add(this.addressGroupBox);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.ak(566846717);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringTable.ak(566846594);
        this.TopMost = true;
        this.Load += this.SettingsForm_Load;
        this.addressGroupBox.ResumeLayout(false);
        this.addressGroupBox.PerformLayout();
        this.captionGroupBox.ResumeLayout(false);
        this.captionGroupBox.PerformLayout();
        this.sizeGroupBox.ResumeLayout(false);
        this.sizeGroupBox.PerformLayout();
        this.modeGroupBox.ResumeLayout(false);
        this.modeGroupBox.PerformLayout();
        this.ResumeLayout(false);
    }
}
