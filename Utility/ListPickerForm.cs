/*
 * Shows a fixed, top-most tool window with two labelled list boxes whose items alternate looked-up
 * text with empty entries; its OK button closes it, returning DialogResult.OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public sealed class ListPickerForm:Form{
    private IContainer components;
    private Button okButton;
    private ListBox leftListBox;
    private ListBox rightListBox;
    private Label rightLabel;
    private Label leftLabel;
    public ListPickerForm(){
        InitializeComponent();
    }
    protected override void Dispose(bool disposing){
        if(disposing && components!=null){
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent(){
        okButton=new Button();
        leftListBox=new ListBox();
        rightListBox=new ListBox();
        rightLabel=new Label();
        leftLabel=new Label();
        this.SuspendLayout();
        okButton.DialogResult=DialogResult.OK;
        okButton.ImageAlign=ContentAlignment.MiddleLeft;
        okButton.Location=new Point(54,267);
        okButton.Name=StringLookup.du(-1995951039);
        okButton.Size=new Size(79,27);
        okButton.TabIndex=1;
        okButton.Text=StringLookup.du(-1995950565);
        okButton.UseVisualStyleBackColor=true;
        leftListBox.FormattingEnabled=true;
        leftListBox.Items.AddRange(new object[]{StringLookup.du(-1995950986),string.Empty,StringLookup.du(-1995950907),string.Empty,StringLookup.du(-1995950883),string.Empty,StringLookup.du(-1995950891),string.Empty,StringLookup.du(-1995950803),string.Empty,StringLookup.du(-1995950811),string.Empty,StringLookup.du(-1995950787),string.Empty,StringLookup.du(-1995950795)});
        leftListBox.Location=new Point(12,39);
        leftListBox.Name=StringLookup.du(-1995950484);
        leftListBox.Size=new Size(44,212);
        leftListBox.TabIndex=2;
        rightListBox.FormattingEnabled=true;
        rightListBox.Items.AddRange(new object[]{StringLookup.du(-1995950493),string.Empty,StringLookup.du(-1995950513),string.Empty,StringLookup.du(-1995950508),string.Empty,StringLookup.du(-1995950427),string.Empty,StringLookup.du(-1995950416),string.Empty,StringLookup.du(-1995950436),string.Empty,StringLookup.du(-1995950353),string.Empty,StringLookup.du(-1995950341)});
        rightListBox.Location=new Point(74,39);
        rightListBox.Name=StringLookup.du(-1995950395);
        rightListBox.Size=new Size(103,212);
        rightListBox.TabIndex=3;
        rightLabel.AutoSize=true;
        rightLabel.Location=new Point(90,15);
        rightLabel.Name=StringLookup.du(-1995950864);
        rightLabel.Size=new Size(64,13);
        rightLabel.TabIndex=4;
        rightLabel.Text=StringLookup.du(-1995950380);
        leftLabel.AutoSize=true;
        leftLabel.Location=new Point(12,15);
        leftLabel.Name=StringLookup.du(-1995950846);
        leftLabel.Size=new Size(44,13);
        leftLabel.TabIndex=5;
        leftLabel.Text=StringLookup.du(-1995950299);
        AutoScaleDimensions=new System.Drawing.SizeF(6f,13f);
        AutoScaleMode=AutoScaleMode.Font;
        ClientSize=new Size(193,305);
        Controls.Add(leftLabel);
        Controls.Add(rightLabel);
        Controls.Add(rightListBox);
        Controls.Add(leftListBox);
        Controls.Add(okButton);
        FormBorderStyle=FormBorderStyle.FixedToolWindow;
        Name=StringLookup.du(-1995950277);
        StartPosition=FormStartPosition.CenterParent;
        Text=StringLookup.du(-1995950326);
        TopMost=true;
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
