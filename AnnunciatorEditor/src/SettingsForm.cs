/*
 * Shows one instrument's annunciator settings (switch data point, label and second line, spacing,
 * a colour, colour target, font face and two checkboxes) and keeps them in one section of the
 * instrument ini file through Utility.IniFiles. On load, the switch list is filled first and the
 * saved values are read into the controls. OK writes every control back and closes. The chosen
 * colour lives only in the link label's colours, which both the colour dialog handler and
 * SaveSettings use.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class SettingsForm : Form
{
	private IContainer components;

	private Button okButton;

	private Button cancelButton;

	private GroupBox DataPointGroupBox;

	private GroupBox AnnunciatorEditorGroupBox;

	private TextBox AnnunciatorLabelTextBox;

	private Label AnnunciatorLabelEditorLabel;

	private Label ColorHintLabel;

	/// <summary>
	/// Its LinkColor is the only place the chosen colour is held between the dialog and
	/// SaveSettings.
	/// </summary>
	private LinkLabel AnnunciatorColorLinkLabel;

	private ColorDialog AnnunciatorColorDialog;

	private ComboBox DataPointComboBox;

	private Label DataPointLabel;

	private CheckBox ShowTooltipCheckBox;

	private GroupBox FontGroupBox;

	private RadioButton arialRadioButton;

	private RadioButton courierNewRadioButton;

	private RadioButton comicSansMSRadioButton;

	private RadioButton timesNewRomanRadioButton;

	private GroupBox SpacingGroupbox;

	private TextBox SecondLineTextBox;

	private Label SecondLineLabel;

	private CheckBox CustomFontSizeCheckBox;

	private Label FontFaceHintLabel;

	private TextBox SpacingYTextBox;

	private Label SpacingYLabel;

	private TextBox SpacingXTextBox;

	private Label SpacingXLabel;

	private GroupBox BackcolorGroupBox;

	private Label ClickTextLabel;

	private Label ColorTargetLabel;

	private RadioButton FontColorRadioButton;

	private RadioButton BackColorRadioButton;

	private GroupBox FontFaceGroupBox;

	public SettingsForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Must run before LoadSettings, because the saved data point is looked up by its index in this
	/// list.
	/// </summary>
	private void LoadSwitchList()
	{
		DataPointComboBox.Items.Clear();
		// SaveSettings stores DataPointComboBox.Text, and LoadSettings finds that text again with
		// Items.IndexOf on this list.
		DataPointComboBox.DataSource = Utility.Switches.getAllSwitchDataPoints();
	}

	private void SaveSettings()
	{
		// LoadSettings gets the section name from the same k.cx call, so the two must change
		// together.
		string section = k.cx(1492903486);
		// The data point is stored by its shown text, so reordering the list does not change which
		// entry a saved file selects.
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903467), DataPointComboBox.Text);
		// Spacing text is written as typed, with no number check.
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903451), SpacingXTextBox.Text);
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903433), SpacingYTextBox.Text);
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903542), AnnunciatorLabelTextBox.Text);
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903525), SecondLineTextBox.Text);
		// The colour is stored as its signed ARGB integer text, for example opaque white as -1,
		// and SetLinkColor parses it back the same way.
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903504), AnnunciatorColorLinkLabel.LinkColor.ToArgb().ToString());

		// The key and the four face strings are the same k.cx calls LoadSettings compares against,
		// so a value changed here must change there too.
		string fontKey = k.cx(1492903489);
		// Writes nothing when no font button is checked, which leaves the stored value unchanged.
		if (comicSansMSRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, fontKey, k.cx(1492903503));
		}
		else if (timesNewRomanRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, fontKey, k.cx(1492903608));
		}
		else if (courierNewRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, fontKey, k.cx(1492903586));
		}
		else if (arialRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, fontKey, k.cx(1492903569));
		}

		// As with the font, these two value strings must stay equal to the ones LoadSettings
		// tests.
		string colorTargetKey = k.cx(1492903581);
		if (FontColorRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, colorTargetKey, k.cx(1492903563));
		}
		else if (BackColorRadioButton.Checked)
		{
			Utility.IniFiles.WriteInstrumentIni(section, colorTargetKey, k.cx(1492903671));
		}

		// bool.ToString writes "True" or "False", which Convert.ToBoolean in LoadSettings reads
		// back.
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903651), ShowTooltipCheckBox.Checked.ToString());
		Utility.IniFiles.WriteInstrumentIni(section, k.cx(1492903663), CustomFontSizeCheckBox.Checked.ToString());
	}

	/// <summary>
	/// Reads the same section and keys SaveSettings writes; a key missing from the file leaves the
	/// designer default, except where a fallback is set here.
	/// </summary>
	private void LoadSettings()
	{
		string section = k.cx(1492903486);

		// A null result is the case the code treats as a key missing from the file.
		string value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903467));
		if (value != null)
		{
			// IndexOf returns -1 for a saved name no longer in the list, and an index of -1 clears
			// the selection instead of failing.
			DataPointComboBox.SelectedIndex = DataPointComboBox.Items.IndexOf(value);
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903451));
		if (value != null)
		{
			SpacingXTextBox.Text = value;
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903433));
		if (value != null)
		{
			SpacingYTextBox.Text = value;
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903542));
		// An absent key gives a fixed default label, while an absent second line gives an empty
		// box.
		AnnunciatorLabelTextBox.Text = value != null ? value : k.cx(1492903647);

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903525));
		SecondLineTextBox.Text = value != null ? value : string.Empty;

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903581));
		if (value != null)
		{
			// A value matching neither string checks no button, so the designer default (font
			// colour) stays.
			if (value == k.cx(1492903563))
			{
				FontColorRadioButton.Checked = true;
			}
			else if (value == k.cx(1492903671))
			{
				BackColorRadioButton.Checked = true;
			}
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903504));
		if (value != null)
		{
			// int.Parse throws on text that is not a whole number, so a hand-edited colour value
			// stops the load here.
			SetLinkColor(AnnunciatorColorLinkLabel, value);
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903489));
		if (value != null)
		{
			if (value == k.cx(1492903503))
			{
				comicSansMSRadioButton.Checked = true;
			}
			else if (value == k.cx(1492903608))
			{
				timesNewRomanRadioButton.Checked = true;
			}
			else if (value == k.cx(1492903586))
			{
				courierNewRadioButton.Checked = true;
			}
			else if (value == k.cx(1492903569))
			{
				arialRadioButton.Checked = true;
			}
		}
		else
		{
			// A missing key checks the same button the designer checks by default.
			timesNewRomanRadioButton.Checked = true;
		}

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903651));
		// The two checkboxes default oppositely when the key is missing: the tooltip off, the
		// custom font size on.
		ShowTooltipCheckBox.Checked = value != null && Convert.ToBoolean(value);

		value = Utility.IniFiles.ReadInstrumentIni(section, k.cx(1492903663));
		CustomFontSizeCheckBox.Checked = value == null || Convert.ToBoolean(value);
	}

	/// <summary>
	/// Settings are written only here; Cancel and Escape close the form without saving.
	/// </summary>
	private void OnOkClick(object sender, EventArgs e)
	{
		SaveSettings();
		Close();
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		Close();
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		// Runs on the form's Load event, after the constructor has built every control.
		LoadSwitchList();
		LoadSettings();
	}

	private void SetLinkColor(LinkLabel linkLabel, string argb)
	{
		// The text is the signed ARGB integer SaveSettings wrote. For example, -16777216 gives
		// opaque black.
		ApplyLinkColor(linkLabel, System.Drawing.Color.FromArgb(int.Parse(argb)));
	}

	/// <summary>
	/// All three link colours are set, so the label shows the chosen colour whether it is idle,
	/// pressed or visited.
	/// </summary>
	private void ApplyLinkColor(LinkLabel linkLabel, System.Drawing.Color color)
	{
		// For a colour built from an integer, color.Name is its hex ARGB text, so a loaded -1
		// shows as ffffffff.
		linkLabel.Text = string.Format(k.cx(1492903729), color.Name);
		linkLabel.VisitedLinkColor = color;
		linkLabel.ActiveLinkColor = color;
		linkLabel.LinkColor = color;
	}

	private void OnAnnunciatorColorLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		LinkLabel linkLabel = (LinkLabel)sender;
		// ActiveLinkColor seeds the dialog, since ApplyLinkColor always keeps it equal to the
		// saved LinkColor.
		AnnunciatorColorDialog.Color = linkLabel.ActiveLinkColor;
		// These settings open the dialog with the custom colour part expanded and allow any
		// colour.
		AnnunciatorColorDialog.FullOpen = true;
		AnnunciatorColorDialog.AllowFullOpen = true;
		AnnunciatorColorDialog.AnyColor = true;
		AnnunciatorColorDialog.SolidColorOnly = false;
		// Cancelling the dialog leaves the label's colours, and so the saved colour, unchanged.
		if (AnnunciatorColorDialog.ShowDialog() == DialogResult.OK)
		{
			ApplyLinkColor(linkLabel, AnnunciatorColorDialog.Color);
		}
	}

	/// <summary>
	/// Both radio buttons call this, so it runs twice per switch; only the checked one's texts are
	/// applied.
	/// </summary>
	private void OnColorTargetChanged(object sender, EventArgs e)
	{
		if (FontColorRadioButton.Checked)
		{
			// These texts match the designer's starting ColorHintLabel text, because the font
			// colour button starts checked.
			ColorHintLabel.Text = k.cx(1492903739);
			FontFaceHintLabel.Text = k.cx(1492903725);
		}
		else if (BackColorRadioButton.Checked)
		{
			ColorHintLabel.Text = k.cx(1492903685);
			FontFaceHintLabel.Text = k.cx(1492903802);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Enter triggers okButton through AcceptButton and so saves. The event wiring here is the only
	/// link from the controls to the handlers above.
	/// </summary>
	private void InitializeComponent()
	{
		okButton = new Button();
		cancelButton = new Button();
		DataPointGroupBox = new GroupBox();
		DataPointLabel = new Label();
		DataPointComboBox = new ComboBox();
		AnnunciatorEditorGroupBox = new GroupBox();
		AnnunciatorColorLinkLabel = new LinkLabel();
		AnnunciatorLabelTextBox = new TextBox();
		ColorHintLabel = new Label();
		AnnunciatorLabelEditorLabel = new Label();
		AnnunciatorColorDialog = new ColorDialog();
		ShowTooltipCheckBox = new CheckBox();
		FontGroupBox = new GroupBox();
		arialRadioButton = new RadioButton();
		courierNewRadioButton = new RadioButton();
		comicSansMSRadioButton = new RadioButton();
		timesNewRomanRadioButton = new RadioButton();
		SpacingGroupbox = new GroupBox();
		SecondLineTextBox = new TextBox();
		SecondLineLabel = new Label();
		SpacingXLabel = new Label();
		SpacingXTextBox = new TextBox();
		SpacingYTextBox = new TextBox();
		SpacingYLabel = new Label();
		FontFaceHintLabel = new Label();
		CustomFontSizeCheckBox = new CheckBox();
		BackcolorGroupBox = new GroupBox();
		ColorTargetLabel = new Label();
		FontColorRadioButton = new RadioButton();
		BackColorRadioButton = new RadioButton();
		ClickTextLabel = new Label();
		FontFaceGroupBox = new GroupBox();
		DataPointGroupBox.SuspendLayout();
		AnnunciatorEditorGroupBox.SuspendLayout();
		FontGroupBox.SuspendLayout();
		SpacingGroupbox.SuspendLayout();
		BackcolorGroupBox.SuspendLayout();
		FontFaceGroupBox.SuspendLayout();
		SuspendLayout();
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		okButton.Location = new System.Drawing.Point(12, 481);
		okButton.Name = k.cx(1492903763);
		okButton.Size = new System.Drawing.Size(79, 27);
		okButton.TabIndex = 0;
		okButton.Text = k.cx(1492903773);
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += OnOkClick;
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(306, 480);
		cancelButton.Name = k.cx(1492903750);
		cancelButton.Size = new System.Drawing.Size(81, 29);
		cancelButton.TabIndex = 1;
		cancelButton.Text = k.cx(1492903860);
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += OnCancelClick;
		DataPointGroupBox.Controls.Add(DataPointLabel);
		DataPointGroupBox.Controls.Add(DataPointComboBox);
		DataPointGroupBox.Location = new System.Drawing.Point(12, 12);
		DataPointGroupBox.Name = k.cx(1492903843);
		DataPointGroupBox.Size = new System.Drawing.Size(377, 50);
		DataPointGroupBox.TabIndex = 4;
		DataPointGroupBox.TabStop = false;
		DataPointLabel.AutoSize = true;
		DataPointLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		DataPointLabel.Location = new System.Drawing.Point(16, 21);
		DataPointLabel.Name = k.cx(1492903827);
		DataPointLabel.Size = new System.Drawing.Size(57, 13);
		DataPointLabel.TabIndex = 6;
		DataPointLabel.Text = k.cx(1492903838);
		DataPointComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		DataPointComboBox.FormattingEnabled = true;
		DataPointComboBox.Location = new System.Drawing.Point(88, 18);
		DataPointComboBox.Name = k.cx(1492903921);
		DataPointComboBox.Size = new System.Drawing.Size(277, 21);
		DataPointComboBox.TabIndex = 0;
		AnnunciatorEditorGroupBox.BackColor = System.Drawing.SystemColors.Control;
		AnnunciatorEditorGroupBox.Controls.Add(SecondLineTextBox);
		AnnunciatorEditorGroupBox.Controls.Add(SecondLineLabel);
		AnnunciatorEditorGroupBox.Controls.Add(AnnunciatorLabelTextBox);
		AnnunciatorEditorGroupBox.Controls.Add(AnnunciatorLabelEditorLabel);
		AnnunciatorEditorGroupBox.ForeColor = System.Drawing.SystemColors.MenuText;
		AnnunciatorEditorGroupBox.Location = new System.Drawing.Point(12, 73);
		AnnunciatorEditorGroupBox.Name = k.cx(1492903907);
		AnnunciatorEditorGroupBox.Size = new System.Drawing.Size(230, 116);
		AnnunciatorEditorGroupBox.TabIndex = 6;
		AnnunciatorEditorGroupBox.TabStop = false;
		AnnunciatorEditorGroupBox.Text = k.cx(1492903891);
		AnnunciatorColorLinkLabel.ActiveLinkColor = System.Drawing.Color.White;
		AnnunciatorColorLinkLabel.AutoSize = true;
		AnnunciatorColorLinkLabel.BackColor = System.Drawing.Color.Black;
		AnnunciatorColorLinkLabel.LinkColor = System.Drawing.Color.White;
		AnnunciatorColorLinkLabel.Location = new System.Drawing.Point(124, 58);
		AnnunciatorColorLinkLabel.Name = k.cx(1492903902);
		AnnunciatorColorLinkLabel.Size = new System.Drawing.Size(35, 13);
		AnnunciatorColorLinkLabel.TabIndex = 8;
		AnnunciatorColorLinkLabel.TabStop = true;
		AnnunciatorColorLinkLabel.Text = k.cx(1492902964);
		AnnunciatorColorLinkLabel.VisitedLinkColor = System.Drawing.Color.White;
		AnnunciatorColorLinkLabel.LinkClicked += OnAnnunciatorColorLinkLabelLinkClicked;
		AnnunciatorLabelTextBox.Location = new System.Drawing.Point(88, 25);
		AnnunciatorLabelTextBox.Name = k.cx(1492902944);
		AnnunciatorLabelTextBox.Size = new System.Drawing.Size(118, 20);
		AnnunciatorLabelTextBox.TabIndex = 7;
		ColorHintLabel.AutoSize = true;
		ColorHintLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		ColorHintLabel.Location = new System.Drawing.Point(15, 58);
		ColorHintLabel.Name = k.cx(1492902958);
		ColorHintLabel.Size = new System.Drawing.Size(60, 13);
		ColorHintLabel.TabIndex = 6;
		ColorHintLabel.Text = k.cx(1492903739);
		AnnunciatorLabelEditorLabel.AutoSize = true;
		AnnunciatorLabelEditorLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		AnnunciatorLabelEditorLabel.Location = new System.Drawing.Point(15, 27);
		AnnunciatorLabelEditorLabel.Name = k.cx(1492902943);
		AnnunciatorLabelEditorLabel.Size = new System.Drawing.Size(36, 13);
		AnnunciatorLabelEditorLabel.TabIndex = 5;
		AnnunciatorLabelEditorLabel.Text = k.cx(1492902922);
		AnnunciatorColorDialog.AnyColor = true;
		ShowTooltipCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		ShowTooltipCheckBox.Location = new System.Drawing.Point(17, 66);
		ShowTooltipCheckBox.Name = k.cx(1492903033);
		ShowTooltipCheckBox.Size = new System.Drawing.Size(101, 16);
		ShowTooltipCheckBox.TabIndex = 21;
		ShowTooltipCheckBox.Text = k.cx(1492903015);
		ShowTooltipCheckBox.UseVisualStyleBackColor = true;
		FontGroupBox.Controls.Add(CustomFontSizeCheckBox);
		FontGroupBox.Location = new System.Drawing.Point(12, 412);
		FontGroupBox.Name = k.cx(1492903003);
		FontGroupBox.Size = new System.Drawing.Size(377, 57);
		FontGroupBox.TabIndex = 14;
		FontGroupBox.TabStop = false;
		FontGroupBox.Text = k.cx(1492902987);
		arialRadioButton.AutoSize = true;
		arialRadioButton.Location = new System.Drawing.Point(184, 28);
		arialRadioButton.Name = k.cx(1492903098);
		arialRadioButton.Size = new System.Drawing.Size(54, 17);
		arialRadioButton.TabIndex = 13;
		arialRadioButton.Text = k.cx(1492903080);
		arialRadioButton.UseVisualStyleBackColor = true;
		courierNewRadioButton.AutoSize = true;
		courierNewRadioButton.Location = new System.Drawing.Point(310, 28);
		courierNewRadioButton.Name = k.cx(1492903060);
		courierNewRadioButton.Size = new System.Drawing.Size(56, 17);
		courierNewRadioButton.TabIndex = 12;
		courierNewRadioButton.Text = k.cx(1492903045);
		courierNewRadioButton.UseVisualStyleBackColor = true;
		comicSansMSRadioButton.AutoSize = true;
		comicSansMSRadioButton.Location = new System.Drawing.Point(251, 28);
		comicSansMSRadioButton.Name = k.cx(1492903152);
		comicSansMSRadioButton.Size = new System.Drawing.Size(46, 17);
		comicSansMSRadioButton.TabIndex = 11;
		comicSansMSRadioButton.Text = k.cx(1492903167);
		comicSansMSRadioButton.UseVisualStyleBackColor = true;
		timesNewRomanRadioButton.AutoSize = true;
		timesNewRomanRadioButton.Checked = true;
		timesNewRomanRadioButton.Location = new System.Drawing.Point(126, 28);
		timesNewRomanRadioButton.Name = k.cx(1492903144);
		timesNewRomanRadioButton.Size = new System.Drawing.Size(45, 17);
		timesNewRomanRadioButton.TabIndex = 8;
		timesNewRomanRadioButton.TabStop = true;
		timesNewRomanRadioButton.Text = k.cx(1492903124);
		timesNewRomanRadioButton.UseVisualStyleBackColor = true;
		SpacingGroupbox.Controls.Add(SpacingYTextBox);
		SpacingGroupbox.Controls.Add(SpacingYLabel);
		SpacingGroupbox.Controls.Add(SpacingXTextBox);
		SpacingGroupbox.Controls.Add(SpacingXLabel);
		SpacingGroupbox.Location = new System.Drawing.Point(259, 71);
		SpacingGroupbox.Name = k.cx(1492903134);
		SpacingGroupbox.Size = new System.Drawing.Size(131, 116);
		SpacingGroupbox.TabIndex = 16;
		SpacingGroupbox.TabStop = false;
		SpacingGroupbox.Text = k.cx(1492903118);
		SecondLineTextBox.Location = new System.Drawing.Point(88, 61);
		SecondLineTextBox.Name = k.cx(1492903230);
		SecondLineTextBox.Size = new System.Drawing.Size(118, 20);
		SecondLineTextBox.TabIndex = 10;
		SecondLineLabel.AutoSize = true;
		SecondLineLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		SecondLineLabel.Location = new System.Drawing.Point(15, 63);
		SecondLineLabel.Name = k.cx(1492903212);
		SecondLineLabel.Size = new System.Drawing.Size(65, 13);
		SecondLineLabel.TabIndex = 9;
		SecondLineLabel.Text = k.cx(1492903195);
		SpacingXLabel.AutoSize = true;
		SpacingXLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		SpacingXLabel.Location = new System.Drawing.Point(43, 21);
		SpacingXLabel.Name = k.cx(1492903183);
		SpacingXLabel.Size = new System.Drawing.Size(48, 13);
		SpacingXLabel.TabIndex = 7;
		SpacingXLabel.Text = k.cx(1492903290);
		SpacingXLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		SpacingXTextBox.Location = new System.Drawing.Point(35, 37);
		SpacingXTextBox.Name = k.cx(1492903272);
		SpacingXTextBox.Size = new System.Drawing.Size(64, 20);
		SpacingXTextBox.TabIndex = 8;
		SpacingXTextBox.Text = k.cx(1492903253);
		SpacingXTextBox.TextAlign = HorizontalAlignment.Right;
		SpacingYTextBox.Location = new System.Drawing.Point(35, 81);
		SpacingYTextBox.Name = k.cx(1492903261);
		SpacingYTextBox.Size = new System.Drawing.Size(64, 20);
		SpacingYTextBox.TabIndex = 10;
		SpacingYTextBox.Text = k.cx(1492903241);
		SpacingYTextBox.TextAlign = HorizontalAlignment.Right;
		SpacingYLabel.AutoSize = true;
		SpacingYLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		SpacingYLabel.Location = new System.Drawing.Point(52, 65);
		SpacingYLabel.Name = k.cx(1492903345);
		SpacingYLabel.Size = new System.Drawing.Size(25, 13);
		SpacingYLabel.TabIndex = 9;
		SpacingYLabel.Text = k.cx(1492903356);
		SpacingYLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		FontFaceHintLabel.AutoSize = true;
		FontFaceHintLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		FontFaceHintLabel.Location = new System.Drawing.Point(18, 30);
		FontFaceHintLabel.Name = k.cx(1492903334);
		FontFaceHintLabel.Size = new System.Drawing.Size(96, 13);
		FontFaceHintLabel.TabIndex = 22;
		FontFaceHintLabel.Text = k.cx(1492903316);
		CustomFontSizeCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		CustomFontSizeCheckBox.Checked = true;
		CustomFontSizeCheckBox.CheckState = CheckState.Checked;
		CustomFontSizeCheckBox.Location = new System.Drawing.Point(7, 26);
		CustomFontSizeCheckBox.Name = k.cx(1492903311);
		CustomFontSizeCheckBox.Size = new System.Drawing.Size(97, 17);
		CustomFontSizeCheckBox.TabIndex = 23;
		CustomFontSizeCheckBox.Text = k.cx(1492903393);
		CustomFontSizeCheckBox.UseVisualStyleBackColor = true;
		BackcolorGroupBox.Controls.Add(ClickTextLabel);
		BackcolorGroupBox.Controls.Add(ColorTargetLabel);
		BackcolorGroupBox.Controls.Add(AnnunciatorColorLinkLabel);
		BackcolorGroupBox.Controls.Add(FontColorRadioButton);
		BackcolorGroupBox.Controls.Add(BackColorRadioButton);
		BackcolorGroupBox.Controls.Add(ColorHintLabel);
		BackcolorGroupBox.Location = new System.Drawing.Point(12, 200);
		BackcolorGroupBox.Name = k.cx(1492903376);
		BackcolorGroupBox.Size = new System.Drawing.Size(374, 87);
		BackcolorGroupBox.TabIndex = 17;
		BackcolorGroupBox.TabStop = false;
		BackcolorGroupBox.Text = k.cx(1492903360);
		ColorTargetLabel.AutoSize = true;
		ColorTargetLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		ColorTargetLabel.Location = new System.Drawing.Point(16, 28);
		ColorTargetLabel.Name = k.cx(1492902455);
		ColorTargetLabel.Size = new System.Drawing.Size(55, 13);
		ColorTargetLabel.TabIndex = 25;
		ColorTargetLabel.Text = k.cx(1492902434);
		FontColorRadioButton.AutoSize = true;
		FontColorRadioButton.Checked = true;
		FontColorRadioButton.Location = new System.Drawing.Point(123, 26);
		FontColorRadioButton.Name = k.cx(1492902416);
		FontColorRadioButton.Size = new System.Drawing.Size(83, 17);
		FontColorRadioButton.TabIndex = 23;
		FontColorRadioButton.TabStop = true;
		FontColorRadioButton.Text = k.cx(1492902987);
		FontColorRadioButton.UseVisualStyleBackColor = true;
		FontColorRadioButton.CheckedChanged += OnColorTargetChanged;
		BackColorRadioButton.AutoSize = true;
		BackColorRadioButton.Location = new System.Drawing.Point(212, 26);
		BackColorRadioButton.Name = k.cx(1492902405);
		BackColorRadioButton.Size = new System.Drawing.Size(51, 17);
		BackColorRadioButton.TabIndex = 24;
		BackColorRadioButton.Text = k.cx(1492903671);
		BackColorRadioButton.UseVisualStyleBackColor = true;
		BackColorRadioButton.CheckedChanged += OnColorTargetChanged;
		ClickTextLabel.AutoSize = true;
		ClickTextLabel.ForeColor = System.Drawing.SystemColors.MenuText;
		ClickTextLabel.Location = new System.Drawing.Point(275, 28);
		ClickTextLabel.Name = k.cx(1492902515);
		ClickTextLabel.Size = new System.Drawing.Size(46, 13);
		ClickTextLabel.TabIndex = 26;
		ClickTextLabel.Text = k.cx(1492902526);
		FontFaceGroupBox.Controls.Add(FontFaceHintLabel);
		FontFaceGroupBox.Controls.Add(courierNewRadioButton);
		FontFaceGroupBox.Controls.Add(arialRadioButton);
		FontFaceGroupBox.Controls.Add(comicSansMSRadioButton);
		FontFaceGroupBox.Controls.Add(timesNewRomanRadioButton);
		FontFaceGroupBox.Controls.Add(ShowTooltipCheckBox);
		FontFaceGroupBox.Location = new System.Drawing.Point(12, 298);
		FontFaceGroupBox.Name = k.cx(1492902510);
		FontFaceGroupBox.Size = new System.Drawing.Size(374, 103);
		FontFaceGroupBox.TabIndex = 18;
		FontFaceGroupBox.TabStop = false;
		FontFaceGroupBox.Text = k.cx(1492902494);
		base.AcceptButton = okButton;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = cancelButton;
		base.ClientSize = new System.Drawing.Size(403, 522);
		base.ControlBox = false;
		base.Controls.Add(FontFaceGroupBox);
		base.Controls.Add(BackcolorGroupBox);
		base.Controls.Add(SpacingGroupbox);
		base.Controls.Add(FontGroupBox);
		base.Controls.Add(AnnunciatorEditorGroupBox);
		base.Controls.Add(DataPointGroupBox);
		base.Controls.Add(cancelButton);
		base.Controls.Add(okButton);
		base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = k.cx(1492902582);
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.SizeGripStyle = SizeGripStyle.Hide;
		base.StartPosition = FormStartPosition.CenterParent;
		base.Text = k.cx(1492902567);
		base.TopMost = true;
		base.Load += OnFormLoad;
		DataPointGroupBox.ResumeLayout(false);
		DataPointGroupBox.PerformLayout();
		AnnunciatorEditorGroupBox.ResumeLayout(false);
		AnnunciatorEditorGroupBox.PerformLayout();
		FontGroupBox.ResumeLayout(false);
		SpacingGroupbox.ResumeLayout(false);
		SpacingGroupbox.PerformLayout();
		BackcolorGroupBox.ResumeLayout(false);
		BackcolorGroupBox.PerformLayout();
		FontFaceGroupBox.ResumeLayout(false);
		FontFaceGroupBox.PerformLayout();
		ResumeLayout(false);
	}
}
