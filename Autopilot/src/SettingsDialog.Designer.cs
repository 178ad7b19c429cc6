using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class SettingsDialog : Form
{
	private void OkButton_Click(object sender, EventArgs e)
	{
		this.SaveSettings();
		this.Close();
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void SettingsDialog_Load(object sender, EventArgs e)
	{
		this.LoadSettings();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.adjustGroupBox = new GroupBox();
		this.turnRateUnitLabel = new Label();
		this.turnRateTextBox = new TextBox();
		this.turnRateLabel = new Label();
		this.headingRateUnitLabel = new Label();
		this.headingRateTextBox = new TextBox();
		this.headingRateLabel = new Label();
		this.insVsUnitLabel = new Label();
		this.insVsTextBox = new TextBox();
		this.insVsLabel = new Label();
		this.insAsUnitLabel = new Label();
		this.insAsTextBox = new TextBox();
		this.insAsLabel = new Label();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.adjustGroupBox.SuspendLayout();
		base.SuspendLayout();
		this.adjustGroupBox.Controls.Add(this.turnRateUnitLabel);
		this.adjustGroupBox.Controls.Add(this.turnRateTextBox);
		this.adjustGroupBox.Controls.Add(this.turnRateLabel);
		this.adjustGroupBox.Controls.Add(this.headingRateUnitLabel);
		this.adjustGroupBox.Controls.Add(this.headingRateTextBox);
		this.adjustGroupBox.Controls.Add(this.headingRateLabel);
		this.adjustGroupBox.Controls.Add(this.insVsUnitLabel);
		this.adjustGroupBox.Controls.Add(this.insVsTextBox);
		this.adjustGroupBox.Controls.Add(this.insVsLabel);
		this.adjustGroupBox.Controls.Add(this.insAsUnitLabel);
		this.adjustGroupBox.Controls.Add(this.insAsTextBox);
		this.adjustGroupBox.Controls.Add(this.insAsLabel);
		this.adjustGroupBox.Location = new Point(15, 14);
		this.adjustGroupBox.Name = ResourceStrings.ak(1580263805);
		this.adjustGroupBox.Size = new Size(244, 150);
		this.adjustGroupBox.TabIndex = 0;
		this.adjustGroupBox.TabStop = false;
		this.adjustGroupBox.Text = ResourceStrings.ak(1580263757);
		this.turnRateUnitLabel.AutoSize = true;
		this.turnRateUnitLabel.Location = new Point(159, 89);
		this.turnRateUnitLabel.Name = ResourceStrings.ak(1580263091);
		this.turnRateUnitLabel.Size = new Size(33, 13);
		this.turnRateUnitLabel.TabIndex = 11;
		this.turnRateUnitLabel.Text = ResourceStrings.ak(1580263100);
		this.turnRateTextBox.Location = new Point(109, 86);
		this.turnRateTextBox.Name = ResourceStrings.ak(1580263048);
		this.turnRateTextBox.Size = new Size(44, 20);
		this.turnRateTextBox.TabIndex = 10;
		this.turnRateTextBox.Text = ResourceStrings.ak(1580263065);
		this.turnRateTextBox.TextAlign = HorizontalAlignment.Right;
		this.turnRateLabel.AutoSize = true;
		this.turnRateLabel.Location = new Point(16, 89);
		this.turnRateLabel.Name = ResourceStrings.ak(1580263143);
		this.turnRateLabel.Size = new Size(48, 13);
		this.turnRateLabel.TabIndex = 9;
		this.turnRateLabel.Text = ResourceStrings.ak(1580265376);
		this.headingRateUnitLabel.AutoSize = true;
		this.headingRateUnitLabel.Location = new Point(159, 121);
		this.headingRateUnitLabel.Name = ResourceStrings.ak(1580263152);
		this.headingRateUnitLabel.Size = new Size(46, 13);
		this.headingRateUnitLabel.TabIndex = 8;
		this.headingRateUnitLabel.Text = ResourceStrings.ak(1580263165);
		this.headingRateTextBox.Location = new Point(109, 118);
		this.headingRateTextBox.Name = ResourceStrings.ak(1580263116);
		this.headingRateTextBox.Size = new Size(44, 20);
		this.headingRateTextBox.TabIndex = 7;
		this.headingRateTextBox.Text = ResourceStrings.ak(1580262946);
		this.headingRateTextBox.TextAlign = HorizontalAlignment.Right;
		this.headingRateLabel.AutoSize = true;
		this.headingRateLabel.Location = new Point(16, 121);
		this.headingRateLabel.Name = ResourceStrings.ak(1580262958);
		this.headingRateLabel.Size = new Size(60, 13);
		this.headingRateLabel.TabIndex = 6;
		this.headingRateLabel.Text = ResourceStrings.ak(1580262971);
		this.insVsUnitLabel.AutoSize = true;
		this.insVsUnitLabel.Location = new Point(159, 61);
		this.insVsUnitLabel.Name = ResourceStrings.ak(1580262920);
		this.insVsUnitLabel.Size = new Size(25, 13);
		this.insVsUnitLabel.TabIndex = 5;
		this.insVsUnitLabel.Text = ResourceStrings.ak(1580262933);
		this.insVsTextBox.Location = new Point(109, 58);
		this.insVsTextBox.Name = ResourceStrings.ak(1580263008);
		this.insVsTextBox.Size = new Size(44, 20);
		this.insVsTextBox.TabIndex = 4;
		this.insVsTextBox.Text = ResourceStrings.ak(1580263025);
		this.insVsTextBox.TextAlign = HorizontalAlignment.Right;
		this.insVsLabel.AutoSize = true;
		this.insVsLabel.Location = new Point(16, 61);
		this.insVsLabel.Name = ResourceStrings.ak(1580263036);
		this.insVsLabel.Size = new Size(60, 13);
		this.insVsLabel.TabIndex = 3;
		this.insVsLabel.Text = ResourceStrings.ak(1580262985);
		this.insAsUnitLabel.AutoSize = true;
		this.insAsUnitLabel.Location = new Point(159, 31);
		this.insAsUnitLabel.Name = ResourceStrings.ak(1580263004);
		this.insAsUnitLabel.Size = new Size(25, 13);
		this.insAsUnitLabel.TabIndex = 2;
		this.insAsUnitLabel.Text = ResourceStrings.ak(1580263337);
		this.insAsTextBox.Location = new Point(109, 28);
		this.insAsTextBox.Name = ResourceStrings.ak(1580263351);
		this.insAsTextBox.Size = new Size(44, 20);
		this.insAsTextBox.TabIndex = 1;
		this.insAsTextBox.Text = ResourceStrings.ak(1580263065);
		this.insAsTextBox.TextAlign = HorizontalAlignment.Right;
		this.insAsLabel.AutoSize = true;
		this.insAsLabel.Location = new Point(16, 31);
		this.insAsLabel.Name = ResourceStrings.ak(1580263306);
		this.insAsLabel.Size = new Size(80, 13);
		this.insAsLabel.TabIndex = 0;
		this.insAsLabel.Text = ResourceStrings.ak(1580263319);
		this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.okButton.Location = new Point(15, 170);
		this.okButton.Name = ResourceStrings.ak(1580263403);
		this.okButton.Size = new Size(81, 26);
		this.okButton.TabIndex = 1;
		this.okButton.Text = ResourceStrings.ak(1580263415);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += this.OkButton_Click;
		this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.Location = new Point(178, 170);
		this.cancelButton.Name = ResourceStrings.ak(1580263420);
		this.cancelButton.Size = new Size(81, 26);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = ResourceStrings.ak(1580263372);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += this.CancelButton_Click;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(277, 204);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.adjustGroupBox);
		base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		base.Name = ResourceStrings.ak(1580263385);
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = ResourceStrings.ak(1580263214);
		base.TopMost = true;
		base.Load += this.SettingsDialog_Load;
		this.adjustGroupBox.ResumeLayout(false);
		this.adjustGroupBox.PerformLayout();
		base.ResumeLayout(false);
	}

	private IContainer components;

	private GroupBox adjustGroupBox;

	private Label insAsUnitLabel;

	private TextBox insAsTextBox;

	private Label insAsLabel;

	private Button okButton;

	private Button cancelButton;

	private Label insVsUnitLabel;

	private TextBox insVsTextBox;

	private Label insVsLabel;

	private Label headingRateUnitLabel;

	private TextBox headingRateTextBox;

	private Label headingRateLabel;

	private Label turnRateUnitLabel;

	private TextBox turnRateTextBox;

	private Label turnRateLabel;
}
