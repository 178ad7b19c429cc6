/*
 * Dialog that edits four text values kept under one section of the instrument ini file. Opening it
 * loads them into the text boxes, OK writes them back and closes, and Cancel closes without
 * writing.
 */
using System.Windows.Forms;
using Utility;

public sealed partial class SettingsDialog : Form
{
	/// <summary>
	/// InitializeComponent wires Load to LoadSettings, so the boxes are filled before the dialog is
	/// shown.
	/// </summary>
	public SettingsDialog()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Each box's text is stored as typed, with no parsing or range check.
	/// </summary>
	private void SaveSettings()
	{
		IniFiles.WriteInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265031), this.insAsTextBox.Text);
		IniFiles.WriteInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265041), this.insVsTextBox.Text);
		IniFiles.WriteInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265376), this.turnRateTextBox.Text);
		IniFiles.WriteInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265395), this.headingRateTextBox.Text);
	}

	/// <summary>
	/// A key that reads back as null leaves the box's designer default in place. Otherwise the
	/// value is read a second time and assigned.
	/// </summary>
	private void LoadSettings()
	{
		if (IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265031)) != null)
		{
			this.insAsTextBox.Text = IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265031));
		}
		if (IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265041)) != null)
		{
			this.insVsTextBox.Text = IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265041));
		}
		if (IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265376)) != null)
		{
			this.turnRateTextBox.Text = IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265376));
		}
		if (IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265395)) != null)
		{
			this.headingRateTextBox.Text = IniFiles.ReadInstrumentIni(ResourceStrings.ak(1580265078), ResourceStrings.ak(1580265395));
		}
	}
}
