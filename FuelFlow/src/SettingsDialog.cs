/*
 * A fixed tool-window dialog that edits the Fuel_Flow_Tape section of the instrument ini file
 * through IniFiles. InitializeComponent builds the controls and fills in defaults, and the Load
 * event then runs LoadSettings, which replaces each default with any stored value. OK writes all
 * seven keys back and closes, while Cancel closes without writing, so the file changes only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility;

/// <summary>
/// Edits the fuel flow tape that MainForm.setupParameters reads from section Fuel_Flow_Tape. The
/// boxes start at setupParameters' defaults, so a missing key shows the default.
/// </summary>
public sealed class SettingsDialog : Form
{
    private ComboBox unitComboBox;
    private TextBox maximumTextBox;
    private TextBox stepTextBox;
    private TextBox divisionsTextBox;
    private TextBox subDivisionsTextBox;
    private ComboBox calculationComboBox;
    private CheckBox jetAutoCheckBox;
    private Button okButton;
    private Button cancelButton;

    public SettingsDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Box text is stored as typed; setupParameters parses it.
    /// </summary>
    private void SaveSettings()
    {
        // Each WriteInstrumentIni call reads and rewrites the whole file, so one save rewrites it
        // seven times; a key missing from an existing section is inserted at the end of that
        // section.
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Unit", unitComboBox.Text);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Maximum", maximumTextBox.Text);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Step", stepTextBox.Text);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Divisions", divisionsTextBox.Text);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "SubDivisions", subDivisionsTextBox.Text);
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "Calculation", calculationComboBox.Text);
        // Boolean.ToString gives True or False, which is the text Convert.ToBoolean in
        // LoadSettings reads back.
        IniFiles.WriteInstrumentIni("Fuel_Flow_Tape", "JetAuto", jetAutoCheckBox.Checked.ToString());
    }

    private void LoadSettings()
    {
        // A null read leaves the default in the box.
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Unit") != null)
        {
            unitComboBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Unit");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Maximum") != null)
        {
            maximumTextBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Maximum");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Step") != null)
        {
            stepTextBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Step");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Divisions") != null)
        {
            divisionsTextBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Divisions");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "SubDivisions") != null)
        {
            subDivisionsTextBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "SubDivisions");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Calculation") != null)
        {
            calculationComboBox.Text = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Calculation");
        }
        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "JetAuto") != null)
        {
            // Convert.ToBoolean accepts True or False in any case; any other stored text throws
            // FormatException.
            jetAutoCheckBox.Checked = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "JetAuto"));
        }
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        SaveSettings();
        Close();
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void SettingsDialog_Load(object sender, EventArgs e)
    {
        LoadSettings();
    }

    /// <summary>
    /// Rows are 28 pixels apart, and each box sits 3 pixels above its label: row 5, Calculation,
    /// puts its box at 12 + 5 × 28 = 152, which leaves the check box at 180 below it.
    /// </summary>
    private void InitializeComponent()
    {
        unitComboBox = new ComboBox();
        maximumTextBox = new TextBox();
        stepTextBox = new TextBox();
        divisionsTextBox = new TextBox();
        subDivisionsTextBox = new TextBox();
        calculationComboBox = new ComboBox();
        jetAutoCheckBox = new CheckBox();
        okButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        string[] captions = { "Unit", "Maximum", "Step", "Divisions", "SubDivisions", "Calculation" };
        Control[] boxes = { unitComboBox, maximumTextBox, stepTextBox, divisionsTextBox, subDivisionsTextBox, calculationComboBox };
        for (int row = 0; row < boxes.Length; row++)
        {
            Controls.Add(new Label { Text = captions[row], Location = new Point(12, 15 + row * 28), Size = new Size(80, 20) });
            boxes[row].Location = new Point(100, 12 + row * 28);
            boxes[row].Size = new Size(120, 20);
            Controls.Add(boxes[row]);
        }
        unitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        unitComboBox.Items.AddRange(new object[] { "Gallons/HR", "Liters/HR", "Pounds/HR" });
        unitComboBox.Text = "Gallons/HR";
        maximumTextBox.Text = "60";
        stepTextBox.Text = "10";
        divisionsTextBox.Text = "6";
        subDivisionsTextBox.Text = "2";
        calculationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        calculationComboBox.Items.AddRange(new object[] { "Volume", "Mass" });
        calculationComboBox.Text = "Volume";
        jetAutoCheckBox.Text = "JetAuto";
        jetAutoCheckBox.Checked = true;
        jetAutoCheckBox.Location = new Point(100, 180);
        okButton.Text = "OK";
        okButton.Location = new Point(12, 215);
        okButton.Click += OkButton_Click;
        cancelButton.Text = "Cancel";
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(145, 215);
        cancelButton.Click += CancelButton_Click;
        Controls.Add(jetAutoCheckBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(235, 252);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Instrument Properties";
        TopMost = true;
        Load += SettingsDialog_Load;
        ResumeLayout(false);
    }
}
