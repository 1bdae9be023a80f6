namespace SRS_Reporting_Services_Server.Search
{
    partial class frmSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.ImageManager = new AxXtremeCommandBars.AxImageManager();
            this.PropertyGridDetails = new AxXtremePropertyGrid.AxPropertyGrid();
            this.PropPanel = new System.Windows.Forms.Panel();
            this.ListViewPanel = new System.Windows.Forms.Panel();
            this.belmevelReportControl1 = new SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl();
            this.DockingPaneManager = new AxXtremeDockingPane.AxDockingPane();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridDetails)).BeginInit();
            this.ListViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(177, 51);
            this.CommandBars.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 0;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            // 
            // ImageManager
            // 
            this.ImageManager.Enabled = true;
            this.ImageManager.Location = new System.Drawing.Point(339, 143);
            this.ImageManager.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ImageManager.Name = "ImageManager";
            this.ImageManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ImageManager.OcxState")));
            this.ImageManager.Size = new System.Drawing.Size(24, 24);
            this.ImageManager.TabIndex = 1;
            // 
            // PropertyGridDetails
            // 
            this.PropertyGridDetails.Location = new System.Drawing.Point(60, 89);
            this.PropertyGridDetails.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PropertyGridDetails.Name = "PropertyGridDetails";
            this.PropertyGridDetails.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PropertyGridDetails.OcxState")));
            this.PropertyGridDetails.Size = new System.Drawing.Size(224, 111);
            this.PropertyGridDetails.TabIndex = 2;
            this.PropertyGridDetails.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.PropertyGridDetails_ValueChanged);
            this.PropertyGridDetails.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.PropertyGridDetails_InplaceButtonDown);
            this.PropertyGridDetails.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.PropertyGridDetails_KeyDownEvent);
            // 
            // PropPanel
            // 
            this.PropPanel.Location = new System.Drawing.Point(81, 297);
            this.PropPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PropPanel.Name = "PropPanel";
            this.PropPanel.Size = new System.Drawing.Size(95, 64);
            this.PropPanel.TabIndex = 10;
            // 
            // ListViewPanel
            // 
            this.ListViewPanel.BackColor = System.Drawing.Color.White;
            this.ListViewPanel.Controls.Add(this.belmevelReportControl1);
            this.ListViewPanel.Location = new System.Drawing.Point(312, 246);
            this.ListViewPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ListViewPanel.Name = "ListViewPanel";
            this.ListViewPanel.Size = new System.Drawing.Size(189, 115);
            this.ListViewPanel.TabIndex = 9;
            // 
            // belmevelReportControl1
            // 
            this.belmevelReportControl1._BrowseButtonParent = null;
            this.belmevelReportControl1.ActualTextBoxName = null;
            this.belmevelReportControl1.ContainerForm = null;
            this.belmevelReportControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.belmevelReportControl1.Location = new System.Drawing.Point(0, 0);
            this.belmevelReportControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.belmevelReportControl1.Name = "belmevelReportControl1";
            this.belmevelReportControl1.Size = new System.Drawing.Size(189, 115);
            this.belmevelReportControl1.TabIndex = 13;
            this.belmevelReportControl1.Tag = "BROWSE";
            // 
            // DockingPaneManager
            // 
            this.DockingPaneManager.Enabled = true;
            this.DockingPaneManager.Location = new System.Drawing.Point(29, 23);
            this.DockingPaneManager.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DockingPaneManager.Name = "DockingPaneManager";
            this.DockingPaneManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DockingPaneManager.OcxState")));
            this.DockingPaneManager.Size = new System.Drawing.Size(24, 24);
            this.DockingPaneManager.TabIndex = 11;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.DockingPaneManager);
            this.mainPanel.Location = new System.Drawing.Point(182, 354);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(133, 242);
            this.mainPanel.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(386, 651);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // frmSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(513, 625);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.PropPanel);
            this.Controls.Add(this.ListViewPanel);
            this.Controls.Add(this.PropertyGridDetails);
            this.Controls.Add(this.ImageManager);
            this.Controls.Add(this.CommandBars);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmSearch";
            this.Text = "Search";
            this.Load += new System.EventHandler(this.frmSearch_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSearch_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSearch_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGridDetails)).EndInit();
            this.ListViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DockingPaneManager)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AxXtremeCommandBars.AxCommandBars CommandBars;
        private AxXtremeCommandBars.AxImageManager ImageManager;
        private AxXtremePropertyGrid.AxPropertyGrid PropertyGridDetails;
        private System.Windows.Forms.Panel PropPanel;
        private System.Windows.Forms.Panel ListViewPanel;
        private AxXtremeDockingPane.AxDockingPane DockingPaneManager;
        private System.Windows.Forms.Panel mainPanel;
        private SRS_Reporting_Services_Server.BELMEVELReportControl.BELMEVELReportControl belmevelReportControl1;
        private System.Windows.Forms.Button btnCancel;
    }
}
