sealed partial class InstrumentPanelForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget IndicatorOutsideTemp;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem lockMenuItem;
    private System.Windows.Forms.ToolStripMenuItem bezelMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparator;
    private System.Windows.Forms.ToolStripMenuItem StandardSizeMenuItem;
    private System.Windows.Forms.ToolStripSeparator configMenuSeparator;
    private System.Windows.Forms.ToolStripMenuItem configMenuItem;
    private System.Windows.Forms.Timer GeneralUpdateTimer;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentPanelForm));
        this.IndicatorOutsideTemp = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.bezelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.StandardSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.configMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.configMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.GeneralUpdateTimer = new System.Windows.Forms.Timer(this.components);
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // IndicatorOutsideTemp
        // 
        this.IndicatorOutsideTemp.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
        this.IndicatorOutsideTemp.ContextMenuStrip = this.contextMenuStrip;
        this.IndicatorOutsideTemp.Cursor = System.Windows.Forms.Cursors.Default;
        this.IndicatorOutsideTemp.HideFocusRectangle = true;
        this.IndicatorOutsideTemp.InstrumentationStream = resources.GetString("IndicatorOutsideTemp.InstrumentationStream");
        this.IndicatorOutsideTemp.Location = new System.Drawing.Point(0, 0);
        this.IndicatorOutsideTemp.Maximum = 0;
        this.IndicatorOutsideTemp.Minimum = 0;
        this.IndicatorOutsideTemp.Name = "PerpetuumIndicator";
        this.IndicatorOutsideTemp.Size = new System.Drawing.Size(220, 62);
        this.IndicatorOutsideTemp.SliderName = "tim_UpdateServo";
        this.IndicatorOutsideTemp.TabIndex = 1;
        this.IndicatorOutsideTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutsideTempKeyDown);
        this.IndicatorOutsideTemp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.doMouseDown);
        this.IndicatorOutsideTemp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorOutsideTemp_MouseUp);
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.lockMenuItem,
        this.bezelMenuItem,
        this.menuSeparator,
        this.StandardSizeMenuItem,
        this.configMenuSeparator,
        this.configMenuItem});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new System.Drawing.Size(186, 126);
        // 
        // lockMenuItem
        // 
        this.lockMenuItem.CheckOnClick = true;
        this.lockMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lockMenuItem.Image")));
        this.lockMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lockMenuItem.Name = "lockMenuItem";
        this.lockMenuItem.Size = new System.Drawing.Size(185, 22);
        this.lockMenuItem.Text = "Lock Indicator";
        this.lockMenuItem.ToolTipText = "Locks the instrument in place";
        this.lockMenuItem.CheckedChanged += new System.EventHandler(this.lockMenuItem_CheckedChanged);
        this.lockMenuItem.Click += new System.EventHandler(this.lockMenuItem_Click);
        // 
        // bezelMenuItem
        // 
        this.bezelMenuItem.CheckOnClick = true;
        this.bezelMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("bezelMenuItem.Image")));
        this.bezelMenuItem.Name = "bezelMenuItem";
        this.bezelMenuItem.Size = new System.Drawing.Size(185, 22);
        this.bezelMenuItem.Text = "Show Bezel";
        this.bezelMenuItem.Click += new System.EventHandler(this.bezelMenuItem_Click);
        // 
        // menuSeparator
        // 
        this.menuSeparator.Name = "menuSeparator";
        this.menuSeparator.Size = new System.Drawing.Size(182, 6);
        // 
        // StandardSizeMenuItem
        // 
        this.StandardSizeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("StandardSizeMenuItem.Image")));
        this.StandardSizeMenuItem.Name = "StandardSizeMenuItem";
        this.StandardSizeMenuItem.Size = new System.Drawing.Size(185, 22);
        this.StandardSizeMenuItem.Text = "Standard Size";
        this.StandardSizeMenuItem.Click += new System.EventHandler(this.StandardSizeMenuItem_Click);
        // 
        // configMenuSeparator
        // 
        this.configMenuSeparator.Name = "configMenuSeparator";
        this.configMenuSeparator.Size = new System.Drawing.Size(182, 6);
        // 
        // configMenuItem
        // 
        this.configMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configMenuItem.Image")));
        this.configMenuItem.Name = "configMenuItem";
        this.configMenuItem.Size = new System.Drawing.Size(185, 22);
        this.configMenuItem.Text = "Configure";
        this.configMenuItem.ToolTipText = "Placeholder for configuration menu actions";
        this.configMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
        // 
        // GeneralUpdateTimer
        // 
        this.GeneralUpdateTimer.Tick += new System.EventHandler(this.GeneralUpdateTimer_Tick);
        // 
        // InstrumentPanelForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkSlateGray;
        this.ClientSize = new System.Drawing.Size(220, 62);
        this.ControlBox = false;
        this.Controls.Add(this.IndicatorOutsideTemp);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ForeColor = System.Drawing.SystemColors.ControlText;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PerpetuumDashboard";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
        this.Deactivate += new System.EventHandler(this.OutsideTempDeactivate);
        this.Load += new System.EventHandler(this.OutsideTempStart);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutsideTempKeyDown);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.doMouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorOutsideTemp_MouseUp);
        this.contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
