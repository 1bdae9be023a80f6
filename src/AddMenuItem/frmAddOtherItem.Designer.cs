namespace SRS_Reporting_Services_Server.AddMenuItem
{
    partial class frmAddOtherItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddOtherItem));
            this.btnClose = new System.Windows.Forms.Button();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.axImageManager1 = new AxXtremeCommandBars.AxImageManager();
            this.wndPropertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(260, 218);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(36, 56);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 16;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            // 
            // axImageManager1
            // 
            this.axImageManager1.Enabled = true;
            this.axImageManager1.Location = new System.Drawing.Point(287, 106);
            this.axImageManager1.Name = "axImageManager1";
            this.axImageManager1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager1.OcxState")));
            this.axImageManager1.Size = new System.Drawing.Size(24, 24);
            this.axImageManager1.TabIndex = 15;
            // 
            // wndPropertyGrid
            // 
            this.wndPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.wndPropertyGrid.Name = "wndPropertyGrid";
            this.wndPropertyGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndPropertyGrid.OcxState")));
            this.wndPropertyGrid.Size = new System.Drawing.Size(347, 187);
            this.wndPropertyGrid.TabIndex = 10;
            this.wndPropertyGrid.SelectionChanged += new AxXtremePropertyGrid._DPropertyGridEvents_SelectionChangedEventHandler(this.wndPropertyGrid_SelectionChanged);
            this.wndPropertyGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.wndPropertyGrid_ValueChanged);
            this.wndPropertyGrid.KeyDownEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyDownEventHandler(this.wndPropertyGrid_KeyDownEvent);
            this.wndPropertyGrid.TabIndexChanged += new System.EventHandler(this.wndPropertyGrid_TabIndexChanged);
            // 
            // frmAddOtherItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(347, 187);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.axImageManager1);
            this.Controls.Add(this.wndPropertyGrid);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddOtherItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Other Menu Item to";
            this.Load += new System.EventHandler(this.frmAddOtherItem_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddOtherItem_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wndPropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private AxXtremePropertyGrid.AxPropertyGrid wndPropertyGrid;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
        private AxXtremeCommandBars.AxImageManager axImageManager1;
    }
}
