namespace SRS_Reporting_Services_Server.Designers.ReportDesigner
{
    partial class frmCopyReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopyReport));
            this.btnClose = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txClose = new System.Windows.Forms.ToolStripButton();
            this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(314, 313);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopy,
            this.toolStripSeparator1,
            this.txClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(399, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // tsCopy
            // 
            this.tsCopy.Image = global::SRS_Reporting_Services_Server.Properties.Resources.Copy;
            this.tsCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Size = new System.Drawing.Size(55, 22);
            this.tsCopy.Text = "&Copy";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // txClose
            // 
            this.txClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.txClose.Image = ((System.Drawing.Image)(resources.GetObject("txClose.Image")));
            this.txClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.txClose.Name = "txClose";
            this.txClose.Size = new System.Drawing.Size(40, 22);
            this.txClose.Text = "&Close";
            // 
            // wndPropertyGrid
            // 
            this.wndPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.wndPropertyGrid.Name = "wndPropertyGrid";
            this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
            this.wndPropertyGrid.Size = new System.Drawing.Size(399, 274);
            this.wndPropertyGrid.TabIndex = 5;
            this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
            this.wndPropertyGrid.KeyUpEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEventHandler(this.wndPropertyGrid_KeyUpEvent);
            this.wndPropertyGrid.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.wndPropertyGrid_KeyDownEvent);
            // 
            // axImageManager1
            // 
            this.axImageManager1.Enabled = true;
            this.axImageManager1.Location = new System.Drawing.Point(84, 131);
            this.axImageManager1.Name = "axImageManager1";
            this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
            this.axImageManager1.Size = new System.Drawing.Size(24, 24);
            this.axImageManager1.TabIndex = 6;
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(223, 147);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 7;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            // 
            // frmCopyReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(399, 274);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.axImageManager1);
            this.Controls.Add(this.wndPropertyGrid);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Report";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCopyReport_FormClosing);
            this.Load += new System.EventHandler(this.frmCopyReport_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCopyReport_KeyUp);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton txClose;
        private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
        private AxXtremeCommandBars.AxImageManager axImageManager1;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
    }
}
