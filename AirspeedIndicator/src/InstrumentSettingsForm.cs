/*
 * Lets the user edit one instrument's settings: a value, four adjacent bands, a display choice and
 * a mode. InitializeComponent builds the controls and wires the handlers. The Load event then runs
 * LoadSettings, which fills each control from the instrument ini file through
 * IniFiles.ReadInstrumentIni and falls back to built-in StringTable text where an entry is
 * missing. While the dialog is open, edits to the third and fourth band starts are copied into the
 * read-only ends of the bands before them. OK writes every control's text back with
 * WriteInstrumentIni and closes, and Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;
public sealed class InstrumentSettingsForm : Form
{
    private IContainer components;
    private Button okButton;
    private Button cancelButton;
    private GroupBox valueGroupBox;
    private Label valueLabel;
    private TextBox valueTextBox;
    private GroupBox rangesGroupBox;
    private Label firstRangeLabel;
    /// <summary>
    /// The first band's end is editable and is not linked to the second band's start, so only bands
    /// two to four are forced to meet.
    /// </summary>
    private TextBox firstToTextBox;
    private Label fourthRangeLabel;
    private Label thirdRangeLabel;
    private Label secondRangeLabel;
    private Label firstDashLabel;
    private TextBox fourthFromTextBox;
    private TextBox thirdFromTextBox;
    private TextBox secondFromTextBox;
    private TextBox firstFromTextBox;
    private Label secondHintLabel;
    private Label firstHintLabel;
    private Label firstToHintLabel;
    private Label thirdHintLabel;
    private Label fourthHintLabel;
    private Label thirdDashLabel;
    private Label secondDashLabel;
    /// <summary>
    /// This box is read-only, yet it is still saved as its own key like the editable boxes. Its
    /// text comes from the designer default, from LoadSettings, or from
    /// FourthFromTextBox_TextChanged.
    /// </summary>
    private TextBox thirdToTextBox;
    private TextBox secondToTextBox;
    private GroupBox displayGroupBox;
    private ComboBox displayComboBox;
    private Label displayLabel;
    private GroupBox modeGroupBox;
    private ComboBox modeComboBox;
    private Label valueUnitLabel;
    /// <summary>
    /// The controls must exist before Load fires, because LoadSettings and the handlers use the
    /// fields directly.
    /// </summary>
    public InstrumentSettingsForm()
    {
        InitializeComponent();
    }
    /// <summary>
    /// The band limits share one section, while display and mode each use their own section. The
    /// read-only mirrored ends are saved as well, so the file repeats each shared boundary.
    /// </summary>
    private void SaveSettings()
    {
        // Each box's text is written exactly as shown, with no parsing or range check, so an empty
        // or non-numeric entry is stored as well.
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442781), valueTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442796), firstFromTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442812), firstToTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442698), secondFromTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442714), secondToTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442728), thirdFromTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442745), thirdToTextBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442632), fourthFromTextBox.Text);
        // A combo box in DropDownList style shows only its list items, so the text saved here is
        // the text of the selected item.
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442646), StringTable.am(-1865442659), displayComboBox.Text);
        IniFiles.WriteInstrumentIni(StringTable.am(-1865442674), StringTable.am(-1865442561), modeComboBox.Text);
    }
    /// <summary>
    /// TextChanged fires only when the text actually changes. If a loaded band start equals the
    /// text already in its box, the mirror does not run and the end read just before it stays. For
    /// example, a file whose third start equals the designer default but whose second end differs
    /// keeps that second end.
    /// </summary>
    private void LoadSettings()
    {
        // Each entry is read twice, once for the null test and once for the value. Null means the
        // entry is missing, so the built-in default is used instead.
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442646), StringTable.am(-1865442659)) != null)
        {
            displayComboBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442646), StringTable.am(-1865442659));
        }
        else
        {
            displayComboBox.Text = StringTable.am(-1865442573);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442781)) != null)
        {
            valueTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442781));
        }
        else
        {
            // This fallback is the same string the designer gives the box, so a missing entry
            // leaves the shown value as it was.
            valueTextBox.Text = StringTable.am(-1865442582);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442796)) != null)
        {
            firstFromTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442796));
        }
        else
        {
            firstFromTextBox.Text = StringTable.am(-1865442592);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442812)) != null)
        {
            firstToTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442812));
        }
        else
        {
            firstToTextBox.Text = StringTable.am(-1865442601);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442698)) != null)
        {
            secondFromTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442698));
        }
        else
        {
            secondFromTextBox.Text = StringTable.am(-1865442610);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442714)) != null)
        {
            // This value does not survive loading. Setting the third band's start further down
            // raises its TextChanged handler, which overwrites this box.
            secondToTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442714));
        }
        else
        {
            secondToTextBox.Text = StringTable.am(-1865442619);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442728)) != null)
        {
            thirdFromTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442728));
        }
        else
        {
            // The default matches the second band's default end, so the default bands join without
            // a gap.
            thirdFromTextBox.Text = StringTable.am(-1865442619);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442745)) != null)
        {
            // This value is also overwritten when the fourth band's start is loaded below.
            thirdToTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442745));
        }
        else
        {
            thirdToTextBox.Text = StringTable.am(-1865442501);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442632)) != null)
        {
            fourthFromTextBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442768), StringTable.am(-1865442632));
        }
        else
        {
            // The default matches the third band's default end, so the default bands join without
            // a gap.
            fourthFromTextBox.Text = StringTable.am(-1865442501);
        }
        if (IniFiles.ReadInstrumentIni(StringTable.am(-1865442674), StringTable.am(-1865442561)) != null)
        {
            modeComboBox.Text = IniFiles.ReadInstrumentIni(StringTable.am(-1865442674), StringTable.am(-1865442561));
        }
        else
        {
            // The default is the same string as the first entry in the mode list. Display likewise
            // falls back to its second list entry.
            modeComboBox.Text = StringTable.am(-1865442561);
        }
    }
    /// <summary>
    /// Saving happens only here. Cancel closes without writing, so the file keeps its earlier
    /// values.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        // Saving runs before Close because it reads the controls' current text.
        SaveSettings();
        Close();
    }
    private void CancelButton_Click(object sender, EventArgs e)
    {
        // Because this button is the form's CancelButton, pressing Escape also comes here, and
        // nothing is written.
        Close();
    }
    /// <summary>
    /// Every field is loaded from the file once, when the dialog is first shown, so edits survive
    /// a switch to another window and back.
    /// </summary>
    private void InstrumentSettingsForm_Load(object sender, EventArgs e)
    {
        LoadSettings();
    }
    /// <summary>
    /// The second band's end is read-only and always equals the third band's start, so these two
    /// bands stay contiguous. For example, a start of 150 also makes the end 150.
    /// </summary>
    private void ThirdFromTextBox_TextChanged(object sender, EventArgs e)
    {
        // Every edit is copied straight through, including partial entries while typing. Typing 1,
        // 15 and then 150 sets the end to each of those in turn, and clearing the start clears the
        // end.
        secondToTextBox.Text = thirdFromTextBox.Text;
    }
    /// <summary>
    /// The third band's end likewise mirrors the fourth band's start. The fourth band has no end
    /// box.
    /// </summary>
    private void FourthFromTextBox_TextChanged(object sender, EventArgs e)
    {
        // This runs on every keystroke, with no check that the value lies above the third band's
        // start.
        thirdToTextBox.Text = fourthFromTextBox.Text;
    }
    protected override void Dispose(bool disposing)
    {
        // Dispose(true) comes from Close or an explicit dispose. Dispose(false) comes from the
        // finalizer, where owned components must not be touched.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds every control and gives the value and band boxes the same StringTable texts that
    /// LoadSettings falls back to. The two TextChanged handlers are attached only after their
    /// boxes' default text is set, so building the form does not fire them. AcceptButton and
    /// CancelButton map Enter and Escape to OK and Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        okButton = new Button();
        cancelButton = new Button();
        valueGroupBox = new GroupBox();
        valueLabel = new Label();
        valueTextBox = new TextBox();
        rangesGroupBox = new GroupBox();
        firstToHintLabel = new Label();
        thirdHintLabel = new Label();
        fourthHintLabel = new Label();
        secondHintLabel = new Label();
        firstHintLabel = new Label();
        thirdDashLabel = new Label();
        secondDashLabel = new Label();
        firstDashLabel = new Label();
        fourthFromTextBox = new TextBox();
        thirdFromTextBox = new TextBox();
        secondFromTextBox = new TextBox();
        firstFromTextBox = new TextBox();
        thirdToTextBox = new TextBox();
        secondToTextBox = new TextBox();
        firstToTextBox = new TextBox();
        fourthRangeLabel = new Label();
        thirdRangeLabel = new Label();
        secondRangeLabel = new Label();
        firstRangeLabel = new Label();
        displayGroupBox = new GroupBox();
        displayComboBox = new ComboBox();
        displayLabel = new Label();
        modeGroupBox = new GroupBox();
        modeComboBox = new ComboBox();
        valueUnitLabel = new Label();
        valueGroupBox.SuspendLayout();
        rangesGroupBox.SuspendLayout();
        displayGroupBox.SuspendLayout();
        modeGroupBox.SuspendLayout();
        SuspendLayout();
        okButton.ImageAlign = ContentAlignment.MiddleLeft;
        okButton.Location = new Point(21, 387);
        okButton.Name = StringTable.am(-1865442511);
        okButton.Size = new Size(79, 27);
        okButton.TabIndex = 0;
        okButton.Text = StringTable.am(-1865442521);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += OkButton_Click;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(196, 387);
        cancelButton.Name = StringTable.am(-1865442532);
        cancelButton.Size = new Size(81, 29);
        cancelButton.TabIndex = 1;
        cancelButton.Text = StringTable.am(-1865442546);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += CancelButton_Click;
        valueGroupBox.Controls.Add(valueUnitLabel);
        valueGroupBox.Controls.Add(valueLabel);
        valueGroupBox.Controls.Add(valueTextBox);
        valueGroupBox.Location = new Point(21, 98);
        valueGroupBox.Name = StringTable.am(-1865442559);
        valueGroupBox.Size = new Size(256, 48);
        valueGroupBox.TabIndex = 2;
        valueGroupBox.TabStop = false;
        valueGroupBox.Text = StringTable.am(-1865442447);
        valueLabel.AutoSize = true;
        valueLabel.Location = new Point(17, 22);
        valueLabel.Name = StringTable.am(-1865442467);
        valueLabel.Size = new Size(61, 13);
        valueLabel.TabIndex = 1;
        valueLabel.Text = StringTable.am(-1865442480);
        valueTextBox.Location = new Point(82, 19);
        valueTextBox.Name = StringTable.am(-1865442496);
        valueTextBox.Size = new Size(42, 20);
        valueTextBox.TabIndex = 0;
        valueTextBox.Text = StringTable.am(-1865442582);
        rangesGroupBox.Controls.Add(firstToHintLabel);
        rangesGroupBox.Controls.Add(thirdHintLabel);
        rangesGroupBox.Controls.Add(fourthHintLabel);
        rangesGroupBox.Controls.Add(secondHintLabel);
        rangesGroupBox.Controls.Add(firstHintLabel);
        rangesGroupBox.Controls.Add(thirdDashLabel);
        rangesGroupBox.Controls.Add(secondDashLabel);
        rangesGroupBox.Controls.Add(firstDashLabel);
        rangesGroupBox.Controls.Add(fourthFromTextBox);
        rangesGroupBox.Controls.Add(thirdFromTextBox);
        rangesGroupBox.Controls.Add(secondFromTextBox);
        rangesGroupBox.Controls.Add(firstFromTextBox);
        rangesGroupBox.Controls.Add(thirdToTextBox);
        rangesGroupBox.Controls.Add(secondToTextBox);
        rangesGroupBox.Controls.Add(firstToTextBox);
        rangesGroupBox.Controls.Add(fourthRangeLabel);
        rangesGroupBox.Controls.Add(thirdRangeLabel);
        rangesGroupBox.Controls.Add(secondRangeLabel);
        rangesGroupBox.Controls.Add(firstRangeLabel);
        rangesGroupBox.Location = new Point(21, 163);
        rangesGroupBox.Name = StringTable.am(-1865442384);
        rangesGroupBox.Size = new Size(256, 136);
        rangesGroupBox.TabIndex = 3;
        rangesGroupBox.TabStop = false;
        rangesGroupBox.Text = StringTable.am(-1865442400);
        firstToHintLabel.AutoSize = true;
        firstToHintLabel.Font = new Font(StringTable.am(-1865442426), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        firstToHintLabel.ForeColor = Color.Red;
        firstToHintLabel.Location = new Point(213, 25);
        firstToHintLabel.Name = StringTable.am(-1865442325);
        firstToHintLabel.Size = new Size(24, 12);
        firstToHintLabel.TabIndex = 21;
        firstToHintLabel.Text = StringTable.am(-1865442339);
        thirdHintLabel.AutoSize = true;
        thirdHintLabel.Font = new Font(StringTable.am(-1865442426), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        thirdHintLabel.ForeColor = Color.Red;
        thirdHintLabel.Location = new Point(99, 81);
        thirdHintLabel.Name = StringTable.am(-1865442349);
        thirdHintLabel.Size = new Size(26, 12);
        thirdHintLabel.TabIndex = 20;
        thirdHintLabel.Text = StringTable.am(-1865442363);
        fourthHintLabel.AutoSize = true;
        fourthHintLabel.Font = new Font(StringTable.am(-1865442426), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        fourthHintLabel.ForeColor = Color.Red;
        fourthHintLabel.Location = new Point(99, 110);
        fourthHintLabel.Name = StringTable.am(-1865443269);
        fourthHintLabel.Size = new Size(25, 12);
        fourthHintLabel.TabIndex = 19;
        fourthHintLabel.Text = StringTable.am(-1865443283);
        secondHintLabel.AutoSize = true;
        secondHintLabel.Font = new Font(StringTable.am(-1865442426), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        secondHintLabel.ForeColor = Color.Red;
        secondHintLabel.Location = new Point(99, 51);
        secondHintLabel.Name = StringTable.am(-1865443293);
        secondHintLabel.Size = new Size(23, 12);
        secondHintLabel.TabIndex = 18;
        secondHintLabel.Text = StringTable.am(-1865443307);
        firstHintLabel.AutoSize = true;
        firstHintLabel.Font = new Font(StringTable.am(-1865442426), 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        firstHintLabel.ForeColor = Color.Red;
        firstHintLabel.Location = new Point(99, 25);
        firstHintLabel.Name = StringTable.am(-1865443317);
        firstHintLabel.Size = new Size(23, 12);
        firstHintLabel.TabIndex = 17;
        firstHintLabel.Text = StringTable.am(-1865443203);
        thirdDashLabel.AutoSize = true;
        thirdDashLabel.Location = new Point(147, 80);
        thirdDashLabel.Name = StringTable.am(-1865443213);
        thirdDashLabel.Size = new Size(16, 13);
        thirdDashLabel.TabIndex = 12;
        thirdDashLabel.Text = StringTable.am(-1865443227);
        thirdDashLabel.TextAlign = ContentAlignment.MiddleLeft;
        secondDashLabel.AutoSize = true;
        secondDashLabel.Location = new Point(147, 50);
        secondDashLabel.Name = StringTable.am(-1865443236);
        secondDashLabel.Size = new Size(16, 13);
        secondDashLabel.TabIndex = 7;
        secondDashLabel.Text = StringTable.am(-1865443227);
        secondDashLabel.TextAlign = ContentAlignment.MiddleLeft;
        firstDashLabel.AutoSize = true;
        firstDashLabel.Location = new Point(147, 24);
        firstDashLabel.Name = StringTable.am(-1865443250);
        firstDashLabel.Size = new Size(16, 13);
        firstDashLabel.TabIndex = 2;
        firstDashLabel.Text = StringTable.am(-1865443227);
        firstDashLabel.TextAlign = ContentAlignment.MiddleLeft;
        fourthFromTextBox.Location = new Point(67, 106);
        fourthFromTextBox.Name = StringTable.am(-1865443264);
        fourthFromTextBox.Size = new Size(29, 20);
        fourthFromTextBox.TabIndex = 16;
        fourthFromTextBox.Text = StringTable.am(-1865442501);
        fourthFromTextBox.TextChanged += FourthFromTextBox_TextChanged;
        thirdFromTextBox.Location = new Point(67, 77);
        thirdFromTextBox.Name = StringTable.am(-1865443151);
        thirdFromTextBox.Size = new Size(29, 20);
        thirdFromTextBox.TabIndex = 11;
        thirdFromTextBox.Text = StringTable.am(-1865442619);
        thirdFromTextBox.TextChanged += ThirdFromTextBox_TextChanged;
        secondFromTextBox.Location = new Point(67, 47);
        secondFromTextBox.Name = StringTable.am(-1865443169);
        secondFromTextBox.Size = new Size(29, 20);
        secondFromTextBox.TabIndex = 6;
        secondFromTextBox.Text = StringTable.am(-1865442610);
        firstFromTextBox.Location = new Point(67, 21);
        firstFromTextBox.Name = StringTable.am(-1865443186);
        firstFromTextBox.Size = new Size(29, 20);
        firstFromTextBox.TabIndex = 1;
        firstFromTextBox.Text = StringTable.am(-1865442592);
        thirdToTextBox.Location = new Point(182, 77);
        thirdToTextBox.Name = StringTable.am(-1865443075);
        thirdToTextBox.ReadOnly = true;
        thirdToTextBox.Size = new Size(30, 20);
        thirdToTextBox.TabIndex = 13;
        thirdToTextBox.Text = StringTable.am(-1865442501);
        secondToTextBox.Location = new Point(182, 47);
        secondToTextBox.Name = StringTable.am(-1865443091);
        secondToTextBox.ReadOnly = true;
        secondToTextBox.Size = new Size(30, 20);
        secondToTextBox.TabIndex = 8;
        secondToTextBox.Text = StringTable.am(-1865442619);
        firstToTextBox.Location = new Point(182, 21);
        firstToTextBox.Name = StringTable.am(-1865443106);
        firstToTextBox.Size = new Size(30, 20);
        firstToTextBox.TabIndex = 3;
        firstToTextBox.Text = StringTable.am(-1865442601);
        fourthRangeLabel.AutoSize = true;
        fourthRangeLabel.Location = new Point(17, 109);
        fourthRangeLabel.Name = StringTable.am(-1865443121);
        fourthRangeLabel.Size = new Size(27, 13);
        fourthRangeLabel.TabIndex = 15;
        fourthRangeLabel.Text = StringTable.am(-1865443134);
        thirdRangeLabel.AutoSize = true;
        thirdRangeLabel.Location = new Point(17, 80);
        thirdRangeLabel.Name = StringTable.am(-1865443016);
        thirdRangeLabel.Size = new Size(38, 13);
        thirdRangeLabel.TabIndex = 10;
        thirdRangeLabel.Text = StringTable.am(-1865443029);
        secondRangeLabel.AutoSize = true;
        secondRangeLabel.Location = new Point(17, 50);
        secondRangeLabel.Name = StringTable.am(-1865443042);
        secondRangeLabel.Size = new Size(36, 13);
        secondRangeLabel.TabIndex = 5;
        secondRangeLabel.Text = StringTable.am(-1865443055);
        firstRangeLabel.AutoSize = true;
        firstRangeLabel.Location = new Point(17, 24);
        firstRangeLabel.Name = StringTable.am(-1865443067);
        firstRangeLabel.Size = new Size(35, 13);
        firstRangeLabel.TabIndex = 0;
        firstRangeLabel.Text = StringTable.am(-1865442952);
        displayGroupBox.Controls.Add(displayComboBox);
        displayGroupBox.Controls.Add(displayLabel);
        displayGroupBox.Location = new Point(21, 311);
        displayGroupBox.Name = StringTable.am(-1865442964);
        displayGroupBox.Size = new Size(255, 61);
        displayGroupBox.TabIndex = 4;
        displayGroupBox.TabStop = false;
        displayGroupBox.Text = StringTable.am(-1865442980);
        displayComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        displayComboBox.FormattingEnabled = true;
        displayComboBox.Items.AddRange(new object[3]
        {
            StringTable.am(-1865443001),
            StringTable.am(-1865442573),
            StringTable.am(-1865442882)
        });
        displayComboBox.Location = new Point(67, 27);
        displayComboBox.Name = StringTable.am(-1865442891);
        displayComboBox.Size = new Size(62, 21);
        displayComboBox.TabIndex = 3;
        displayLabel.AutoSize = true;
        displayLabel.Location = new Point(17, 30);
        displayLabel.Name = StringTable.am(-1865442913);
        displayLabel.Size = new Size(42, 13);
        displayLabel.TabIndex = 2;
        displayLabel.Text = StringTable.am(-1865442926);
        modeGroupBox.Controls.Add(modeComboBox);
        modeGroupBox.Location = new Point(21, 24);
        modeGroupBox.Name = StringTable.am(-1865442941);
        modeGroupBox.Size = new Size(256, 56);
        modeGroupBox.TabIndex = 10;
        modeGroupBox.TabStop = false;
        modeGroupBox.Text = StringTable.am(-1865442829);
        modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        modeComboBox.FormattingEnabled = true;
        modeComboBox.Items.AddRange(new object[2]
        {
            StringTable.am(-1865442561),
            StringTable.am(-1865442863)
        });
        modeComboBox.Location = new Point(18, 23);
        modeComboBox.MaxDropDownItems = 2;
        modeComboBox.Name = StringTable.am(-1865442877);
        modeComboBox.Size = new Size(82, 21);
        modeComboBox.TabIndex = 8;
        valueUnitLabel.AutoSize = true;
        valueUnitLabel.Location = new Point(130, 22);
        valueUnitLabel.Name = StringTable.am(-1865441739);
        valueUnitLabel.Size = new Size(34, 13);
        valueUnitLabel.TabIndex = 2;
        valueUnitLabel.Text = StringTable.am(-1865441752);
        AcceptButton = okButton;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        base.ClientSize = new Size(298, 432);
        ControlBox = false;
        base.Controls.Add(modeGroupBox);
        base.Controls.Add(displayGroupBox);
        base.Controls.Add(rangesGroupBox);
        base.Controls.Add(valueGroupBox);
        base.Controls.Add(cancelButton);
        base.Controls.Add(okButton);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        base.Name = StringTable.am(-1865442674);
        ShowIcon = false;
        ShowInTaskbar = false;
        SizeGripStyle = SizeGripStyle.Hide;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.am(-1865441764);
        TopMost = true;
        Load += InstrumentSettingsForm_Load;
        valueGroupBox.ResumeLayout(performLayout: false);
        valueGroupBox.PerformLayout();
        rangesGroupBox.ResumeLayout(performLayout: false);
        rangesGroupBox.PerformLayout();
        displayGroupBox.ResumeLayout(performLayout: false);
        displayGroupBox.PerformLayout();
        modeGroupBox.ResumeLayout(performLayout: false);
        ResumeLayout(performLayout: false);
    }
}
