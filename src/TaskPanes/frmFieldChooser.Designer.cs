namespace SRS_Reporting_Services_Server.TaskPanes
{
    partial class frmFieldChooser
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
            this.wndFieldChooser = new AxXtremeReportControl.AxFieldChooser();
            ((System.ComponentModel.ISupportInitialize)(this.wndFieldChooser)).BeginInit();
            this.SuspendLayout();
            // 
            // wndFieldChooser
            // 
            this.wndFieldChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndFieldChooser.Location = new System.Drawing.Point(0, 0);
            this.wndFieldChooser.Name = "wndFieldChooser";
            this.wndFieldChooser.Size = new System.Drawing.Size(184, 232);
            this.wndFieldChooser.TabIndex = 0;
            // 
            // frmFieldChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 232);
            this.Controls.Add(this.wndFieldChooser);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmFieldChooser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Field Chooser";
            this.Load += new System.EventHandler(this.frmFieldChooser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wndFieldChooser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public AxXtremeReportControl.AxFieldChooser wndFieldChooser;
    }
}
