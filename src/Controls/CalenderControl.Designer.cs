namespace SRS_Reporting_Services_Server.Controls
{
    partial class CalenderControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.axDockingPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.mcDay = new AxXtremeCalendarControl.AxCalendarControl();
            this.RCpanel = new System.Windows.Forms.Panel();
            this.mcReport = new AxXtremeReportControl.AxReportControl();
            ((System.ComponentModel.ISupportInitialize)(this.axDockingPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcReport)).BeginInit();
            this.axDockingPane1.SuspendLayout();
            this.SuspendLayout();
            // 
            // axDockingPane1
            // 
            this.axDockingPane1.Controls.Add(this.mcDay);
            this.axDockingPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axDockingPane1.Location = new System.Drawing.Point(0, 0);
            this.axDockingPane1.Name = "axDockingPane1";
            this.axDockingPane1.Size = new System.Drawing.Size(600, 400);
            this.axDockingPane1.TabIndex = 0;
            // 
            // mcDay
            // 
            this.mcDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mcDay.Location = new System.Drawing.Point(0, 0);
            this.mcDay.Name = "mcDay";
            this.mcDay.Size = new System.Drawing.Size(600, 400);
            this.mcDay.TabIndex = 0;
            // 
            // RCpanel
            // 
            this.RCpanel.Controls.Add(this.mcReport);
            this.RCpanel.Location = new System.Drawing.Point(0, 250);
            this.RCpanel.Name = "RCpanel";
            this.RCpanel.Size = new System.Drawing.Size(600, 150);
            this.RCpanel.TabIndex = 1;
            // 
            // mcReport
            // 
            this.mcReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mcReport.Name = "mcReport";
            this.mcReport.TabIndex = 0;
            // 
            // CalenderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RCpanel);
            this.Controls.Add(this.axDockingPane1);
            this.Name = "CalenderControl";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.axDockingPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcReport)).EndInit();
            this.axDockingPane1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public AxXtremeCalendarControl.AxCalendarControl mcDay;
        public AxXtremeDockingPane.AxDockingPane axDockingPane1;
        public System.Windows.Forms.Panel RCpanel;
        public AxXtremeReportControl.AxReportControl mcReport;
    }
}
