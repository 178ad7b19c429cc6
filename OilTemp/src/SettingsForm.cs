/*
 * Edits, in a small fixed dialog, the values kept in the "ParamForm" section of the instrument INI
 * file: a slave ID, two PV or Man type choices, register addresses, scale values and a test-mode
 * flag. InitializeComponent builds the controls and hooks the handlers, and the Load event then
 * runs LoadSettings, which fills every control from the file or from a fixed default. Save writes
 * every control's text back through SaveSettings and closes, while Cancel closes without writing.
 * The manual oil temperature box feeds the read-only high ambient box through TextChanged, so the
 * two share one value once the form is running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

public sealed class SettingsForm : Form
{
 /// <summary>
 /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
 /// </summary>
 private IContainer components;

 private Button btnSave;

 private Button btnCancel;

 private GroupBox typeOTGroup;

 private Label oilTempTypeLabel;

 private ComboBox oilTempTypeCombo;

 private GroupBox plcGroup;

 private ComboBox oilLevelTypeCombo;

 private ComboBox slaveCombo;

 private Label slaveIdLabel;

 private Label oilTempLabel;

 private TextBox oilTempRegAdrText;

 private GroupBox hmiScalesGroup;

 private Label ambTempDotsLabel;

 private TextBox manualOilTempText;

 private TextBox ambTempLowText;

 private TextBox ambTempHighText;

 private Label manualOilTempLabel;

 private Label ambTempLabel;

 private Label oilLevelLabel;

 private TextBox oilLevelRegAdrText;

 private Label calcTDotsLabel;

 private TextBox calcTLowText;

 private TextBox calcTHighText;

 private Label calcTLabel;

 private GroupBox testModeGroup;

 private CheckBox testModeCheck;

 /// <summary>
 /// Values are loaded on Load, not here, so the controls keep their designer defaults until
 /// the form is shown.
 /// </summary>
 public SettingsForm()
 {
  InitializeComponent();
 }

 /// <summary>
 /// Each value is written as the control's text under the ParamForm section. AmbTempHighAdr always
 /// equals ManualOTAdr, because the high ambient box is read-only and mirrors the manual box.
 /// </summary>
 private void SaveSettings()
 {
  // Combo values are saved as their displayed text, so "01" to "04" and "PV" or "Man" are what
  // LoadSettings reads back.
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "SlaveID", slaveCombo.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "OilTempType", oilTempTypeCombo.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "OilLevelType", oilLevelTypeCombo.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "OilTempHRegAdr", oilTempRegAdrText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "OilLevelHRegAdr", oilLevelRegAdrText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "CalcTLowAdr", calcTLowText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "CalcTHighAdr", calcTHighText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "AmbTempLowAdr", ambTempLowText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "AmbTempHighAdr", ambTempHighText.Text);
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "ManualOTAdr", manualOilTempText.Text);
  // Checked.ToString() gives "True" or "False", the only texts the Convert.ToBoolean call in
  // LoadSettings accepts.
  Utility.IniFiles.WriteInstrumentIni("ParamForm", "OTTestMod", testModeCheck.Checked.ToString());
 }

 /// <summary>
 /// A missing key (null read) falls back to a fixed default. For example, SlaveID becomes "01" and
 /// both type combos become "PV".
 /// </summary>
 private void LoadSettings()
 {
  // Each key is read twice, once to test for null and once to use, so the shown value comes from
  // the second read.
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "SlaveID") != null)
  {
   slaveCombo.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "SlaveID");
  }
  else
  {
   slaveCombo.Text = "01";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "OTTestMod") != null)
  {
   // Convert.ToBoolean accepts only "True" or "False" (case-insensitive) and throws on any other
   // stored text.
   testModeCheck.Checked = Convert.ToBoolean(Utility.IniFiles.ReadInstrumentIni("ParamForm", "OTTestMod"));
  }
  else
  {
   // The fallback matches the designer's checked default.
   testModeCheck.Checked = true;
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilTempType") != null)
  {
   oilTempTypeCombo.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilTempType");
  }
  else
  {
   oilTempTypeCombo.Text = "PV";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilLevelType") != null)
  {
   oilLevelTypeCombo.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilLevelType");
  }
  else
  {
   oilLevelTypeCombo.Text = "PV";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilLevelHRegAdr") != null)
  {
   oilLevelRegAdrText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilLevelHRegAdr");
  }
  else
  {
   // The address and scale fallbacks here and below equal the texts the designer sets in
   // InitializeComponent.
   oilLevelRegAdrText.Text = "1005";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilTempHRegAdr") != null)
  {
   oilTempRegAdrText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "OilTempHRegAdr");
  }
  else
  {
   oilTempRegAdrText.Text = "1000";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "CalcTLowAdr") != null)
  {
   calcTLowText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "CalcTLowAdr");
  }
  else
  {
   calcTLowText.Text = "1435";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "CalcTHighAdr") != null)
  {
   calcTHighText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "CalcTHighAdr");
  }
  else
  {
   calcTHighText.Text = "1371";
  }
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "AmbTempLowAdr") != null)
  {
   ambTempLowText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "AmbTempLowAdr");
  }
  else
  {
   ambTempLowText.Text = "1371";
  }
  // The high ambient value set here is overwritten below once the manual box changes, through its
  // TextChanged mirror. Keep this order.
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "AmbTempHighAdr") != null)
  {
   ambTempHighText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "AmbTempHighAdr");
  }
  else
  {
   ambTempHighText.Text = "1370";
  }
  // The early return skips the default. The default applies only when the key is absent.
  if (Utility.IniFiles.ReadInstrumentIni("ParamForm", "ManualOTAdr") != null)
  {
   // Assigning the same text raises no TextChanged, so a stored value equal to the current box
   // text leaves the high ambient value loaded above in place.
   manualOilTempText.Text = Utility.IniFiles.ReadInstrumentIni("ParamForm", "ManualOTAdr");
   return;
  }
  manualOilTempText.Text = "1370";
 }

 private void btnSave_Click(object sender, EventArgs e)
 {
  SaveSettings();
  // Saving comes first so the file holds the edits before the form goes away.
  Close();
 }

 private void btnCancel_Click(object sender, EventArgs e)
 {
  // Nothing is written, so any edits are dropped; Esc reaches this handler too, as btnCancel is
  // the form's CancelButton.
  Close();
 }

 /// <summary>
 /// Values are loaded once, when the form is first shown, so edits survive a switch to another
 /// window and back.
 /// </summary>
 private void SettingsForm_Load(object sender, EventArgs e)
 {
  LoadSettings();
 }

 /// <summary>
 /// The high ambient box is read-only, and this is its only source once the form is running.
 /// </summary>
 private void manualOilTempText_TextChanged(object sender, EventArgs e)
 {
  ambTempHighText.Text = manualOilTempText.Text;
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
 /// Builds and places every control, hooks the Save, Cancel, TextChanged and Load handlers, and
 /// makes btnSave and btnCancel the form's accept and cancel buttons; layout is suspended on the
 /// form and each group until all controls are added.
 /// </summary>
 private void InitializeComponent()
 {
  btnSave = new Button();
  btnCancel = new Button();
  typeOTGroup = new GroupBox();
  oilTempTypeCombo = new ComboBox();
  oilTempTypeLabel = new Label();
  plcGroup = new GroupBox();
  oilLevelLabel = new Label();
  oilLevelRegAdrText = new TextBox();
  oilLevelTypeCombo = new ComboBox();
  slaveCombo = new ComboBox();
  slaveIdLabel = new Label();
  oilTempLabel = new Label();
  oilTempRegAdrText = new TextBox();
  hmiScalesGroup = new GroupBox();
  calcTDotsLabel = new Label();
  calcTLowText = new TextBox();
  calcTHighText = new TextBox();
  calcTLabel = new Label();
  ambTempDotsLabel = new Label();
  manualOilTempText = new TextBox();
  ambTempLowText = new TextBox();
  ambTempHighText = new TextBox();
  manualOilTempLabel = new Label();
  ambTempLabel = new Label();
  testModeGroup = new GroupBox();
  testModeCheck = new CheckBox();
  typeOTGroup.SuspendLayout();
  plcGroup.SuspendLayout();
  hmiScalesGroup.SuspendLayout();
  testModeGroup.SuspendLayout();
  SuspendLayout();
  btnSave.ImageAlign = ContentAlignment.MiddleLeft;
  btnSave.Location = new Point(13, 388);
  btnSave.Name = "btnSave";
  btnSave.Size = new Size(79, 27);
  btnSave.TabIndex = 0;
  btnSave.Text = "Kaydet";
  btnSave.UseVisualStyleBackColor = true;
  btnSave.Click += btnSave_Click;
  btnCancel.DialogResult = DialogResult.Cancel;
  btnCancel.Location = new Point(172, 387);
  btnCancel.Name = "btnCancel";
  btnCancel.Size = new Size(81, 29);
  btnCancel.TabIndex = 1;
  btnCancel.Text = "İptal";
  btnCancel.UseVisualStyleBackColor = true;
  btnCancel.Click += btnCancel_Click;
  typeOTGroup.Controls.Add(oilTempTypeCombo);
  typeOTGroup.Controls.Add(oilTempTypeLabel);
  typeOTGroup.Location = new Point(13, 126);
  typeOTGroup.Name = "TypeOT";
  typeOTGroup.Size = new Size(241, 48);
  typeOTGroup.TabIndex = 2;
  typeOTGroup.TabStop = false;
  typeOTGroup.Text = "Sıcaklık Veri Tipi";
  oilTempTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
  oilTempTypeCombo.FormattingEnabled = true;
  oilTempTypeCombo.Items.AddRange(new object[2] { "PV", "Man" });
  oilTempTypeCombo.Location = new Point(152, 19);
  oilTempTypeCombo.MaxDropDownItems = 2;
  oilTempTypeCombo.Name = "ComboAVM";
  oilTempTypeCombo.Size = new Size(67, 21);
  oilTempTypeCombo.TabIndex = 5;
  oilTempTypeLabel.AutoSize = true;
  oilTempTypeLabel.Location = new Point(9, 22);
  oilTempTypeLabel.Name = "LabelAVM";
  oilTempTypeLabel.Size = new Size(127, 13);
  oilTempTypeLabel.TabIndex = 1;
  oilTempTypeLabel.Text = "PV veya Manualde Çalışsın";
  plcGroup.Controls.Add(oilLevelLabel);
  plcGroup.Controls.Add(oilLevelRegAdrText);
  plcGroup.Controls.Add(oilLevelTypeCombo);
  plcGroup.Controls.Add(slaveCombo);
  plcGroup.Controls.Add(slaveIdLabel);
  plcGroup.Controls.Add(oilTempLabel);
  plcGroup.Controls.Add(oilTempRegAdrText);
  plcGroup.Location = new Point(12, 12);
  plcGroup.Name = "ParamsPLC";
  plcGroup.Size = new Size(241, 108);
  plcGroup.TabIndex = 3;
  plcGroup.TabStop = false;
  plcGroup.Text = "PLC Tanımları";
  oilLevelLabel.AutoSize = true;
  oilLevelLabel.Location = new Point(17, 52);
  oilLevelLabel.Name = "OilLevelLabel";
  oilLevelLabel.Size = new Size(69, 13);
  oilLevelLabel.TabIndex = 14;
  oilLevelLabel.Text = "Yağ Seviyesi";
  oilLevelRegAdrText.Location = new Point(95, 49);
  oilLevelRegAdrText.Name = "LevelRegAdrText";
  oilLevelRegAdrText.Size = new Size(42, 20);
  oilLevelRegAdrText.TabIndex = 13;
  oilLevelRegAdrText.Text = "1005";
  oilLevelRegAdrText.TextAlign = HorizontalAlignment.Right;
  oilLevelTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
  oilLevelTypeCombo.FormattingEnabled = true;
  oilLevelTypeCombo.Items.AddRange(new object[2] { "Man", "PV" });
  oilLevelTypeCombo.Location = new Point(147, 48);
  oilLevelTypeCombo.MaxDropDownItems = 2;
  oilLevelTypeCombo.Name = "OTypeCB";
  oilLevelTypeCombo.Size = new Size(74, 21);
  oilLevelTypeCombo.TabIndex = 11;
  slaveCombo.DropDownStyle = ComboBoxStyle.DropDownList;
  slaveCombo.FormattingEnabled = true;
  slaveCombo.Items.AddRange(new object[4] { "01", "02", "03", "04" });
  slaveCombo.Location = new Point(62, 19);
  slaveCombo.MaxDropDownItems = 2;
  slaveCombo.Name = "SlaveCB";
  slaveCombo.Size = new Size(48, 21);
  slaveCombo.TabIndex = 10;
  slaveIdLabel.AutoSize = true;
  slaveIdLabel.Location = new Point(17, 22);
  slaveIdLabel.Name = "SlaveIDLabel";
  slaveIdLabel.Size = new Size(40, 13);
  slaveIdLabel.TabIndex = 9;
  slaveIdLabel.Text = "SlaveID";
  oilTempLabel.AutoSize = true;
  oilTempLabel.Location = new Point(16, 79);
  oilTempLabel.Name = "RegAdrText";
  oilTempLabel.Size = new Size(72, 13);
  oilTempLabel.TabIndex = 1;
  oilTempLabel.Text = "Yağ Sıcaklık";
  oilTempRegAdrText.Location = new Point(95, 76);
  oilTempRegAdrText.Name = "OTRegAdrText";
  oilTempRegAdrText.Size = new Size(42, 20);
  oilTempRegAdrText.TabIndex = 0;
  oilTempRegAdrText.Text = "1000";
  oilTempRegAdrText.TextAlign = HorizontalAlignment.Right;
  hmiScalesGroup.Controls.Add(calcTDotsLabel);
  hmiScalesGroup.Controls.Add(calcTLowText);
  hmiScalesGroup.Controls.Add(calcTHighText);
  hmiScalesGroup.Controls.Add(calcTLabel);
  hmiScalesGroup.Controls.Add(ambTempDotsLabel);
  hmiScalesGroup.Controls.Add(manualOilTempText);
  hmiScalesGroup.Controls.Add(ambTempLowText);
  hmiScalesGroup.Controls.Add(ambTempHighText);
  hmiScalesGroup.Controls.Add(manualOilTempLabel);
  hmiScalesGroup.Controls.Add(ambTempLabel);
  hmiScalesGroup.Location = new Point(13, 192);
  hmiScalesGroup.Name = "HScales";
  hmiScalesGroup.Size = new Size(241, 115);
  hmiScalesGroup.TabIndex = 5;
  hmiScalesGroup.TabStop = false;
  hmiScalesGroup.Text = "Hmi Scales";
  calcTDotsLabel.AutoSize = true;
  calcTDotsLabel.Location = new Point(120, 24);
  calcTDotsLabel.Name = "label26";
  calcTDotsLabel.Size = new Size(16, 13);
  calcTDotsLabel.TabIndex = 23;
  calcTDotsLabel.Text = "....";
  calcTDotsLabel.TextAlign = ContentAlignment.MiddleLeft;
  calcTLowText.AcceptsReturn = true;
  calcTLowText.Location = new Point(76, 21);
  calcTLowText.Name = "CalcLowScale";
  calcTLowText.Size = new Size(33, 20);
  calcTLowText.TabIndex = 22;
  calcTLowText.Text = "1435";
  calcTLowText.TextAlign = HorizontalAlignment.Right;
  calcTHighText.Location = new Point(145, 21);
  calcTHighText.Name = "CalcHighScale";
  calcTHighText.Size = new Size(33, 20);
  calcTHighText.TabIndex = 24;
  calcTHighText.Text = "1371";
  calcTHighText.TextAlign = HorizontalAlignment.Right;
  calcTLabel.AutoSize = true;
  calcTLabel.Location = new Point(16, 24);
  calcTLabel.Name = "label27";
  calcTLabel.Size = new Size(38, 13);
  calcTLabel.TabIndex = 21;
  calcTLabel.Text = "Calc T";
  ambTempDotsLabel.AutoSize = true;
  ambTempDotsLabel.Location = new Point(120, 54);
  ambTempDotsLabel.Name = "label18";
  ambTempDotsLabel.Size = new Size(16, 13);
  ambTempDotsLabel.TabIndex = 2;
  ambTempDotsLabel.Text = "....";
  ambTempDotsLabel.TextAlign = ContentAlignment.MiddleLeft;
  manualOilTempText.Location = new Point(76, 78);
  manualOilTempText.Name = "OTManVal";
  manualOilTempText.Size = new Size(33, 20);
  manualOilTempText.TabIndex = 16;
  manualOilTempText.Text = "1370";
  manualOilTempText.TextAlign = HorizontalAlignment.Right;
  manualOilTempText.TextChanged += manualOilTempText_TextChanged;
  ambTempLowText.AcceptsReturn = true;
  ambTempLowText.Location = new Point(76, 51);
  ambTempLowText.Name = "ATLScale";
  ambTempLowText.Size = new Size(33, 20);
  ambTempLowText.TabIndex = 1;
  ambTempLowText.Text = "1371";
  ambTempLowText.TextAlign = HorizontalAlignment.Right;
  ambTempHighText.Location = new Point(145, 51);
  ambTempHighText.Name = "ATHScale";
  ambTempHighText.ReadOnly = true;
  ambTempHighText.Size = new Size(33, 20);
  ambTempHighText.TabIndex = 3;
  ambTempHighText.Text = "1370";
  ambTempHighText.TextAlign = HorizontalAlignment.Right;
  manualOilTempLabel.AutoSize = true;
  manualOilTempLabel.Location = new Point(16, 81);
  manualOilTempLabel.Name = "label23";
  manualOilTempLabel.Size = new Size(43, 13);
  manualOilTempLabel.TabIndex = 15;
  manualOilTempLabel.Text = "Man OT";
  ambTempLabel.AutoSize = true;
  ambTempLabel.Location = new Point(16, 54);
  ambTempLabel.Name = "label2";
  ambTempLabel.Size = new Size(36, 13);
  ambTempLabel.TabIndex = 0;
  ambTempLabel.Text = "Amb T";
  testModeGroup.Controls.Add(testModeCheck);
  testModeGroup.Location = new Point(15, 318);
  testModeGroup.Name = "GroupBox1";
  testModeGroup.Size = new Size(236, 50);
  testModeGroup.TabIndex = 26;
  testModeGroup.TabStop = false;
  testModeGroup.Text = "Test Mod";
  testModeCheck.AutoSize = true;
  testModeCheck.Checked = true;
  testModeCheck.CheckState = CheckState.Checked;
  testModeCheck.Location = new Point(10, 21);
  testModeCheck.Name = "TestModActiveCB";
  testModeCheck.Size = new Size(109, 17);
  testModeCheck.TabIndex = 1;
  testModeCheck.Text = "CalcT-OTemp PV";
  testModeCheck.UseVisualStyleBackColor = true;
  AcceptButton = btnSave;
  base.AutoScaleDimensions = new SizeF(6f, 13f);
  base.AutoScaleMode = AutoScaleMode.Font;
  CancelButton = btnCancel;
  ClientSize = new Size(266, 428);
  ControlBox = false;
  Controls.Add(testModeGroup);
  Controls.Add(hmiScalesGroup);
  Controls.Add(plcGroup);
  Controls.Add(typeOTGroup);
  Controls.Add(btnCancel);
  Controls.Add(btnSave);
  FormBorderStyle = FormBorderStyle.FixedToolWindow;
  MaximizeBox = false;
  MinimizeBox = false;
  Name = "ParamForm";
  ShowIcon = false;
  ShowInTaskbar = false;
  SizeGripStyle = SizeGripStyle.Hide;
  StartPosition = FormStartPosition.CenterParent;
  Text = "Form Parametreleri";
  TopMost = true;
  Load += SettingsForm_Load;
  typeOTGroup.ResumeLayout(performLayout: false);
  typeOTGroup.PerformLayout();
  plcGroup.ResumeLayout(performLayout: false);
  plcGroup.PerformLayout();
  hmiScalesGroup.ResumeLayout(performLayout: false);
  hmiScalesGroup.PerformLayout();
  testModeGroup.ResumeLayout(performLayout: false);
  testModeGroup.PerformLayout();
  ResumeLayout(performLayout: false);
 }
}
