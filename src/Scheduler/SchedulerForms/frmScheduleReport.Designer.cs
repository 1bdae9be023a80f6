namespace SRS_Reporting_Services_Server.Scheduler.SchedulerForms
{
    partial class frmScheduleReport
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScheduleReport));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageReportDetails = new System.Windows.Forms.TabPage();
            this.grpReportSelection = new System.Windows.Forms.GroupBox();
            this.grpScheduleInfo = new System.Windows.Forms.GroupBox();
            this.txtScheduleText = new System.Windows.Forms.TextBox();
            this.lblScheduleText = new System.Windows.Forms.Label();
            this.lblListOfReports = new System.Windows.Forms.Label();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.grpReportFormOptions = new System.Windows.Forms.GroupBox();
            this.btnDefineOptions = new System.Windows.Forms.Button();
            this.rbDefineOptions = new System.Windows.Forms.RadioButton();
            this.rbPreference = new System.Windows.Forms.RadioButton();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.lbReportList = new System.Windows.Forms.ListBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.trvReports = new System.Windows.Forms.TreeView();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.tabPageScheduleDetails = new System.Windows.Forms.TabPage();
            this.grpMonthly = new System.Windows.Forms.GroupBox();
            this.upDownMonthly = new System.Windows.Forms.NumericUpDown();
            this.chkDecember = new System.Windows.Forms.CheckBox();
            this.chkNovember = new System.Windows.Forms.CheckBox();
            this.chkOctober = new System.Windows.Forms.CheckBox();
            this.chkSeptember = new System.Windows.Forms.CheckBox();
            this.chkAugust = new System.Windows.Forms.CheckBox();
            this.chkJuly = new System.Windows.Forms.CheckBox();
            this.chkJune = new System.Windows.Forms.CheckBox();
            this.chkMay = new System.Windows.Forms.CheckBox();
            this.chkApril = new System.Windows.Forms.CheckBox();
            this.chkMarch = new System.Windows.Forms.CheckBox();
            this.chkFebruary = new System.Windows.Forms.CheckBox();
            this.chkJanuary = new System.Windows.Forms.CheckBox();
            this.cboWeek = new System.Windows.Forms.ComboBox();
            this.cboFirst = new System.Windows.Forms.ComboBox();
            this.rbThe = new System.Windows.Forms.RadioButton();
            this.rbMonthDay = new System.Windows.Forms.RadioButton();
            this.grpWeekley = new System.Windows.Forms.GroupBox();
            this.upDownWeekly = new System.Windows.Forms.NumericUpDown();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.lblWeeksSelect = new System.Windows.Forms.Label();
            this.lblWeekWeeks = new System.Windows.Forms.Label();
            this.lblEveryWeekEvery = new System.Windows.Forms.Label();
            this.grpDailyOptions = new System.Windows.Forms.GroupBox();
            this.lblDailyEvery = new System.Windows.Forms.Label();
            this.upDownDaily = new System.Windows.Forms.NumericUpDown();
            this.lblDays = new System.Windows.Forms.Label();
            this.grpStartDateTime = new System.Windows.Forms.GroupBox();
            this.dtpEndStart = new System.Windows.Forms.DateTimePicker();
            this.chkEndDate = new System.Windows.Forms.CheckBox();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.grpRecurrencePattern = new System.Windows.Forms.GroupBox();
            this.rbMonthly = new System.Windows.Forms.RadioButton();
            this.rbWeekly = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.rbOnce = new System.Windows.Forms.RadioButton();
            this.tabPageAuthentication = new System.Windows.Forms.TabPage();
            this.grpAuthBELMEVEL = new System.Windows.Forms.GroupBox();
            this.lblScheduleId = new System.Windows.Forms.Label();
            this.txtScheduleId = new System.Windows.Forms.TextBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtUserNameDesc = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageReportDetails.SuspendLayout();
            this.grpReportSelection.SuspendLayout();
            this.grpScheduleInfo.SuspendLayout();
            this.grpReportFormOptions.SuspendLayout();
            this.tabPageScheduleDetails.SuspendLayout();
            this.grpMonthly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMonthly)).BeginInit();
            this.grpWeekley.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWeekly)).BeginInit();
            this.grpDailyOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownDaily)).BeginInit();
            this.grpStartDateTime.SuspendLayout();
            this.grpRecurrencePattern.SuspendLayout();
            this.tabPageAuthentication.SuspendLayout();
            this.grpAuthBELMEVEL.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageReportDetails);
            this.tabControl1.Controls.Add(this.tabPageScheduleDetails);
            this.tabControl1.Controls.Add(this.tabPageAuthentication);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(609, 380);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageReportDetails
            // 
            this.tabPageReportDetails.Controls.Add(this.grpReportSelection);
            this.tabPageReportDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageReportDetails.Name = "tabPageReportDetails";
            this.tabPageReportDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReportDetails.Size = new System.Drawing.Size(601, 354);
            this.tabPageReportDetails.TabIndex = 0;
            this.tabPageReportDetails.Text = "Report Details";
            this.tabPageReportDetails.UseVisualStyleBackColor = true;
            // 
            // grpReportSelection
            // 
            this.grpReportSelection.Controls.Add(this.grpScheduleInfo);
            this.grpReportSelection.Controls.Add(this.lblListOfReports);
            this.grpReportSelection.Controls.Add(this.btnMoveDown);
            this.grpReportSelection.Controls.Add(this.btnMoveUp);
            this.grpReportSelection.Controls.Add(this.grpReportFormOptions);
            this.grpReportSelection.Controls.Add(this.lbReportList);
            this.grpReportSelection.Controls.Add(this.btnRemove);
            this.grpReportSelection.Controls.Add(this.btnAdd);
            this.grpReportSelection.Controls.Add(this.trvReports);
            this.grpReportSelection.Location = new System.Drawing.Point(10, 10);
            this.grpReportSelection.Name = "grpReportSelection";
            this.grpReportSelection.Size = new System.Drawing.Size(572, 333);
            this.grpReportSelection.TabIndex = 0;
            this.grpReportSelection.TabStop = false;
            this.grpReportSelection.Text = "Select report(s) to be scheduled";
            // 
            // grpScheduleInfo
            // 
            this.grpScheduleInfo.Controls.Add(this.txtScheduleText);
            this.grpScheduleInfo.Controls.Add(this.lblScheduleText);
            this.grpScheduleInfo.Location = new System.Drawing.Point(316, 230);
            this.grpScheduleInfo.Name = "grpScheduleInfo";
            this.grpScheduleInfo.Size = new System.Drawing.Size(244, 90);
            this.grpScheduleInfo.TabIndex = 7;
            this.grpScheduleInfo.TabStop = false;
            this.grpScheduleInfo.Text = "Schedule information";
            // 
            // txtScheduleText
            // 
            this.txtScheduleText.Location = new System.Drawing.Point(87, 20);
            this.txtScheduleText.Multiline = true;
            this.txtScheduleText.Name = "txtScheduleText";
            this.txtScheduleText.Size = new System.Drawing.Size(150, 64);
            this.txtScheduleText.TabIndex = 6;
            this.txtScheduleText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtScheduleText_KeyUp);
            // 
            // lblScheduleText
            // 
            this.lblScheduleText.AutoSize = true;
            this.lblScheduleText.Location = new System.Drawing.Point(6, 20);
            this.lblScheduleText.Name = "lblScheduleText";
            this.lblScheduleText.Size = new System.Drawing.Size(77, 13);
            this.lblScheduleText.TabIndex = 5;
            this.lblScheduleText.Text = "Schedule text:";
            // 
            // lblListOfReports
            // 
            this.lblListOfReports.AutoSize = true;
            this.lblListOfReports.Location = new System.Drawing.Point(353, 19);
            this.lblListOfReports.Name = "lblListOfReports";
            this.lblListOfReports.Size = new System.Drawing.Size(153, 13);
            this.lblListOfReports.TabIndex = 6;
            this.lblListOfReports.Text = "List of reports to be scheduled";
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.Location = new System.Drawing.Point(310, 122);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(40, 23);
            this.btnMoveDown.TabIndex = 4;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.Location = new System.Drawing.Point(310, 93);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(40, 23);
            this.btnMoveUp.TabIndex = 3;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // grpReportFormOptions
            // 
            this.grpReportFormOptions.Controls.Add(this.btnDefineOptions);
            this.grpReportFormOptions.Controls.Add(this.rbDefineOptions);
            this.grpReportFormOptions.Controls.Add(this.rbPreference);
            this.grpReportFormOptions.Controls.Add(this.rbDefault);
            this.grpReportFormOptions.Location = new System.Drawing.Point(316, 151);
            this.grpReportFormOptions.Name = "grpReportFormOptions";
            this.grpReportFormOptions.Size = new System.Drawing.Size(244, 73);
            this.grpReportFormOptions.TabIndex = 5;
            this.grpReportFormOptions.TabStop = false;
            this.grpReportFormOptions.Text = "Report form options to use";
            // 
            // btnDefineOptions
            // 
            this.btnDefineOptions.Location = new System.Drawing.Point(120, 39);
            this.btnDefineOptions.Name = "btnDefineOptions";
            this.btnDefineOptions.Size = new System.Drawing.Size(118, 23);
            this.btnDefineOptions.TabIndex = 3;
            this.btnDefineOptions.Text = "Define options...";
            this.btnDefineOptions.UseVisualStyleBackColor = true;
            this.btnDefineOptions.Click += new System.EventHandler(this.btnDefineOptions_Click);
            // 
            // rbDefineOptions
            // 
            this.rbDefineOptions.AutoSize = true;
            this.rbDefineOptions.Location = new System.Drawing.Point(6, 42);
            this.rbDefineOptions.Name = "rbDefineOptions";
            this.rbDefineOptions.Size = new System.Drawing.Size(94, 17);
            this.rbDefineOptions.TabIndex = 2;
            this.rbDefineOptions.TabStop = true;
            this.rbDefineOptions.Text = "Define options";
            this.rbDefineOptions.UseVisualStyleBackColor = true;
            this.rbDefineOptions.CheckedChanged += new System.EventHandler(this.rbDefineOptions_CheckedChanged);
            // 
            // rbPreference
            // 
            this.rbPreference.AutoSize = true;
            this.rbPreference.Location = new System.Drawing.Point(123, 19);
            this.rbPreference.Name = "rbPreference";
            this.rbPreference.Size = new System.Drawing.Size(93, 17);
            this.rbPreference.TabIndex = 1;
            this.rbPreference.TabStop = true;
            this.rbPreference.Text = "Saved options";
            this.rbPreference.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbPreference.UseVisualStyleBackColor = true;
            this.rbPreference.CheckedChanged += new System.EventHandler(this.rbPreference_CheckedChanged);
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Location = new System.Drawing.Point(6, 19);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(98, 17);
            this.rbDefault.TabIndex = 0;
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = "Default options";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
            // 
            // lbReportList
            // 
            this.lbReportList.FormattingEnabled = true;
            this.lbReportList.Location = new System.Drawing.Point(356, 37);
            this.lbReportList.Name = "lbReportList";
            this.lbReportList.Size = new System.Drawing.Size(204, 82);
            this.lbReportList.TabIndex = 4;
            this.lbReportList.TabStop = false;
            this.lbReportList.SelectedIndexChanged += new System.EventHandler(this.lbReportList_SelectedIndexChanged);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(310, 64);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(40, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(310, 35);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // trvReports
            // 
            this.trvReports.HideSelection = false;
            this.trvReports.ImageIndex = 0;
            this.trvReports.ImageList = this.ilMain;
            this.trvReports.Location = new System.Drawing.Point(10, 19);
            this.trvReports.Name = "trvReports";
            this.trvReports.SelectedImageIndex = 0;
            this.trvReports.Size = new System.Drawing.Size(294, 301);
            this.trvReports.TabIndex = 0;
            this.trvReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReports_AfterSelect);
            this.trvReports.DoubleClick += new System.EventHandler(this.trvReports_DoubleClick);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
            this.ilMain.Images.SetKeyName(0, "");
            this.ilMain.Images.SetKeyName(1, "Folder.png");
            this.ilMain.Images.SetKeyName(2, "Print.png");
            this.ilMain.Images.SetKeyName(3, "MainMenu.png");
            this.ilMain.Images.SetKeyName(4, "MoveUp.png");
            this.ilMain.Images.SetKeyName(5, "MoveDown.png");
            this.ilMain.Images.SetKeyName(6, "MoveRight.png");
            this.ilMain.Images.SetKeyName(7, "MoveLeft.png");
            // 
            // tabPageScheduleDetails
            // 
            this.tabPageScheduleDetails.Controls.Add(this.grpMonthly);
            this.tabPageScheduleDetails.Controls.Add(this.grpWeekley);
            this.tabPageScheduleDetails.Controls.Add(this.grpDailyOptions);
            this.tabPageScheduleDetails.Controls.Add(this.grpStartDateTime);
            this.tabPageScheduleDetails.Controls.Add(this.grpRecurrencePattern);
            this.tabPageScheduleDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageScheduleDetails.Name = "tabPageScheduleDetails";
            this.tabPageScheduleDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageScheduleDetails.Size = new System.Drawing.Size(601, 354);
            this.tabPageScheduleDetails.TabIndex = 1;
            this.tabPageScheduleDetails.Text = "Schedule Details";
            this.tabPageScheduleDetails.UseVisualStyleBackColor = true;
            // 
            // grpMonthly
            // 
            this.grpMonthly.Controls.Add(this.upDownMonthly);
            this.grpMonthly.Controls.Add(this.chkDecember);
            this.grpMonthly.Controls.Add(this.chkNovember);
            this.grpMonthly.Controls.Add(this.chkOctober);
            this.grpMonthly.Controls.Add(this.chkSeptember);
            this.grpMonthly.Controls.Add(this.chkAugust);
            this.grpMonthly.Controls.Add(this.chkJuly);
            this.grpMonthly.Controls.Add(this.chkJune);
            this.grpMonthly.Controls.Add(this.chkMay);
            this.grpMonthly.Controls.Add(this.chkApril);
            this.grpMonthly.Controls.Add(this.chkMarch);
            this.grpMonthly.Controls.Add(this.chkFebruary);
            this.grpMonthly.Controls.Add(this.chkJanuary);
            this.grpMonthly.Controls.Add(this.cboWeek);
            this.grpMonthly.Controls.Add(this.cboFirst);
            this.grpMonthly.Controls.Add(this.rbThe);
            this.grpMonthly.Controls.Add(this.rbMonthDay);
            this.grpMonthly.Location = new System.Drawing.Point(269, 178);
            this.grpMonthly.Name = "grpMonthly";
            this.grpMonthly.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpMonthly.Size = new System.Drawing.Size(313, 152);
            this.grpMonthly.TabIndex = 4;
            this.grpMonthly.TabStop = false;
            this.grpMonthly.Text = "Monthly options";
            // 
            // upDownMonthly
            // 
            this.upDownMonthly.Location = new System.Drawing.Point(73, 20);
            this.upDownMonthly.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.upDownMonthly.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.upDownMonthly.Name = "upDownMonthly";
            this.upDownMonthly.Size = new System.Drawing.Size(46, 21);
            this.upDownMonthly.TabIndex = 17;
            this.upDownMonthly.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkDecember
            // 
            this.chkDecember.AutoSize = true;
            this.chkDecember.Checked = true;
            this.chkDecember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDecember.Location = new System.Drawing.Point(223, 122);
            this.chkDecember.Name = "chkDecember";
            this.chkDecember.Size = new System.Drawing.Size(74, 17);
            this.chkDecember.TabIndex = 16;
            this.chkDecember.Tag = "12";
            this.chkDecember.Text = "December";
            this.chkDecember.UseVisualStyleBackColor = true;
            // 
            // chkNovember
            // 
            this.chkNovember.AutoSize = true;
            this.chkNovember.Checked = true;
            this.chkNovember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNovember.Location = new System.Drawing.Point(223, 99);
            this.chkNovember.Name = "chkNovember";
            this.chkNovember.Size = new System.Drawing.Size(75, 17);
            this.chkNovember.TabIndex = 15;
            this.chkNovember.Tag = "11";
            this.chkNovember.Text = "November";
            this.chkNovember.UseVisualStyleBackColor = true;
            // 
            // chkOctober
            // 
            this.chkOctober.AutoSize = true;
            this.chkOctober.Checked = true;
            this.chkOctober.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOctober.Location = new System.Drawing.Point(223, 75);
            this.chkOctober.Name = "chkOctober";
            this.chkOctober.Size = new System.Drawing.Size(65, 17);
            this.chkOctober.TabIndex = 14;
            this.chkOctober.Tag = "10";
            this.chkOctober.Text = "October";
            this.chkOctober.UseVisualStyleBackColor = true;
            // 
            // chkSeptember
            // 
            this.chkSeptember.AutoSize = true;
            this.chkSeptember.Checked = true;
            this.chkSeptember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeptember.Location = new System.Drawing.Point(140, 122);
            this.chkSeptember.Name = "chkSeptember";
            this.chkSeptember.Size = new System.Drawing.Size(78, 17);
            this.chkSeptember.TabIndex = 13;
            this.chkSeptember.Tag = "9";
            this.chkSeptember.Text = "September";
            this.chkSeptember.UseVisualStyleBackColor = true;
            // 
            // chkAugust
            // 
            this.chkAugust.AutoSize = true;
            this.chkAugust.Checked = true;
            this.chkAugust.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAugust.Location = new System.Drawing.Point(140, 99);
            this.chkAugust.Name = "chkAugust";
            this.chkAugust.Size = new System.Drawing.Size(60, 17);
            this.chkAugust.TabIndex = 12;
            this.chkAugust.Tag = "8";
            this.chkAugust.Text = "August";
            this.chkAugust.UseVisualStyleBackColor = true;
            // 
            // chkJuly
            // 
            this.chkJuly.AutoSize = true;
            this.chkJuly.Checked = true;
            this.chkJuly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJuly.Location = new System.Drawing.Point(140, 75);
            this.chkJuly.Name = "chkJuly";
            this.chkJuly.Size = new System.Drawing.Size(45, 17);
            this.chkJuly.TabIndex = 11;
            this.chkJuly.Tag = "7";
            this.chkJuly.Text = "July";
            this.chkJuly.UseVisualStyleBackColor = true;
            // 
            // chkJune
            // 
            this.chkJune.AutoSize = true;
            this.chkJune.Checked = true;
            this.chkJune.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJune.Location = new System.Drawing.Point(87, 122);
            this.chkJune.Name = "chkJune";
            this.chkJune.Size = new System.Drawing.Size(49, 17);
            this.chkJune.TabIndex = 10;
            this.chkJune.Tag = "6";
            this.chkJune.Text = "June";
            this.chkJune.UseVisualStyleBackColor = true;
            // 
            // chkMay
            // 
            this.chkMay.AutoSize = true;
            this.chkMay.Checked = true;
            this.chkMay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMay.Location = new System.Drawing.Point(87, 99);
            this.chkMay.Name = "chkMay";
            this.chkMay.Size = new System.Drawing.Size(46, 17);
            this.chkMay.TabIndex = 9;
            this.chkMay.Tag = "5";
            this.chkMay.Text = "May";
            this.chkMay.UseVisualStyleBackColor = true;
            // 
            // chkApril
            // 
            this.chkApril.AutoSize = true;
            this.chkApril.Checked = true;
            this.chkApril.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApril.Location = new System.Drawing.Point(87, 75);
            this.chkApril.Name = "chkApril";
            this.chkApril.Size = new System.Drawing.Size(47, 17);
            this.chkApril.TabIndex = 8;
            this.chkApril.Tag = "4";
            this.chkApril.Text = "April";
            this.chkApril.UseVisualStyleBackColor = true;
            // 
            // chkMarch
            // 
            this.chkMarch.AutoSize = true;
            this.chkMarch.Checked = true;
            this.chkMarch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMarch.Location = new System.Drawing.Point(18, 122);
            this.chkMarch.Name = "chkMarch";
            this.chkMarch.Size = new System.Drawing.Size(55, 17);
            this.chkMarch.TabIndex = 7;
            this.chkMarch.Tag = "3";
            this.chkMarch.Text = "March";
            this.chkMarch.UseVisualStyleBackColor = true;
            // 
            // chkFebruary
            // 
            this.chkFebruary.AutoSize = true;
            this.chkFebruary.Checked = true;
            this.chkFebruary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFebruary.Location = new System.Drawing.Point(18, 99);
            this.chkFebruary.Name = "chkFebruary";
            this.chkFebruary.Size = new System.Drawing.Size(70, 17);
            this.chkFebruary.TabIndex = 6;
            this.chkFebruary.Tag = "2";
            this.chkFebruary.Text = "February";
            this.chkFebruary.UseVisualStyleBackColor = true;
            // 
            // chkJanuary
            // 
            this.chkJanuary.AutoSize = true;
            this.chkJanuary.Checked = true;
            this.chkJanuary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJanuary.Location = new System.Drawing.Point(18, 75);
            this.chkJanuary.Name = "chkJanuary";
            this.chkJanuary.Size = new System.Drawing.Size(65, 17);
            this.chkJanuary.TabIndex = 5;
            this.chkJanuary.Tag = "1";
            this.chkJanuary.Text = "January";
            this.chkJanuary.UseVisualStyleBackColor = true;
            // 
            // cboWeek
            // 
            this.cboWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWeek.FormattingEnabled = true;
            this.cboWeek.Location = new System.Drawing.Point(190, 44);
            this.cboWeek.Name = "cboWeek";
            this.cboWeek.Size = new System.Drawing.Size(110, 21);
            this.cboWeek.TabIndex = 4;
            // 
            // cboFirst
            // 
            this.cboFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFirst.FormattingEnabled = true;
            this.cboFirst.Location = new System.Drawing.Point(73, 44);
            this.cboFirst.Name = "cboFirst";
            this.cboFirst.Size = new System.Drawing.Size(110, 21);
            this.cboFirst.TabIndex = 3;
            // 
            // rbThe
            // 
            this.rbThe.AutoSize = true;
            this.rbThe.Location = new System.Drawing.Point(19, 45);
            this.rbThe.Name = "rbThe";
            this.rbThe.Size = new System.Drawing.Size(43, 17);
            this.rbThe.TabIndex = 2;
            this.rbThe.Text = "The";
            this.rbThe.UseVisualStyleBackColor = true;
            // 
            // rbMonthDay
            // 
            this.rbMonthDay.AutoSize = true;
            this.rbMonthDay.Location = new System.Drawing.Point(19, 20);
            this.rbMonthDay.Name = "rbMonthDay";
            this.rbMonthDay.Size = new System.Drawing.Size(44, 17);
            this.rbMonthDay.TabIndex = 0;
            this.rbMonthDay.Text = "Day";
            this.rbMonthDay.UseVisualStyleBackColor = true;
            this.rbMonthDay.CheckedChanged += new System.EventHandler(this.rbMonthDay_CheckedChanged);
            // 
            // grpWeekley
            // 
            this.grpWeekley.Controls.Add(this.upDownWeekly);
            this.grpWeekley.Controls.Add(this.chkSunday);
            this.grpWeekley.Controls.Add(this.chkSaturday);
            this.grpWeekley.Controls.Add(this.chkFriday);
            this.grpWeekley.Controls.Add(this.chkThursday);
            this.grpWeekley.Controls.Add(this.chkWednesday);
            this.grpWeekley.Controls.Add(this.chkTuesday);
            this.grpWeekley.Controls.Add(this.chkMonday);
            this.grpWeekley.Controls.Add(this.lblWeeksSelect);
            this.grpWeekley.Controls.Add(this.lblWeekWeeks);
            this.grpWeekley.Controls.Add(this.lblEveryWeekEvery);
            this.grpWeekley.Location = new System.Drawing.Point(269, 15);
            this.grpWeekley.Name = "grpWeekley";
            this.grpWeekley.Size = new System.Drawing.Size(313, 147);
            this.grpWeekley.TabIndex = 3;
            this.grpWeekley.TabStop = false;
            this.grpWeekley.Text = "Weekly options";
            // 
            // upDownWeekly
            // 
            this.upDownWeekly.Location = new System.Drawing.Point(73, 18);
            this.upDownWeekly.Maximum = new decimal(new int[] { 52, 0, 0, 0 });
            this.upDownWeekly.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.upDownWeekly.Name = "upDownWeekly";
            this.upDownWeekly.Size = new System.Drawing.Size(46, 21);
            this.upDownWeekly.TabIndex = 8;
            this.upDownWeekly.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(214, 76);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(62, 17);
            this.chkSunday.TabIndex = 7;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(114, 122);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(70, 17);
            this.chkSaturday.TabIndex = 6;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(114, 99);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(56, 17);
            this.chkFriday.TabIndex = 5;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(114, 76);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(71, 17);
            this.chkThursday.TabIndex = 4;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(18, 122);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(83, 17);
            this.chkWednesday.TabIndex = 3;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(18, 99);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(67, 17);
            this.chkTuesday.TabIndex = 2;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(18, 76);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(64, 17);
            this.chkMonday.TabIndex = 1;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // lblWeeksSelect
            // 
            this.lblWeeksSelect.AutoSize = true;
            this.lblWeeksSelect.Location = new System.Drawing.Point(15, 50);
            this.lblWeeksSelect.Name = "lblWeeksSelect";
            this.lblWeeksSelect.Size = new System.Drawing.Size(184, 13);
            this.lblWeeksSelect.TabIndex = 0;
            this.lblWeeksSelect.Text = "Select the day(s) of the week below:";
            // 
            // lblWeekWeeks
            // 
            this.lblWeekWeeks.AutoSize = true;
            this.lblWeekWeeks.Location = new System.Drawing.Point(126, 20);
            this.lblWeekWeeks.Name = "lblWeekWeeks";
            this.lblWeekWeeks.Size = new System.Drawing.Size(45, 13);
            this.lblWeekWeeks.TabIndex = 0;
            this.lblWeekWeeks.Text = "week(s)";
            // 
            // lblEveryWeekEvery
            // 
            this.lblEveryWeekEvery.AutoSize = true;
            this.lblEveryWeekEvery.Location = new System.Drawing.Point(15, 20);
            this.lblEveryWeekEvery.Name = "lblEveryWeekEvery";
            this.lblEveryWeekEvery.Size = new System.Drawing.Size(39, 13);
            this.lblEveryWeekEvery.TabIndex = 0;
            this.lblEveryWeekEvery.Text = "Every:";
            // 
            // grpDailyOptions
            // 
            this.grpDailyOptions.Controls.Add(this.lblDailyEvery);
            this.grpDailyOptions.Controls.Add(this.upDownDaily);
            this.grpDailyOptions.Controls.Add(this.lblDays);
            this.grpDailyOptions.Location = new System.Drawing.Point(10, 282);
            this.grpDailyOptions.Name = "grpDailyOptions";
            this.grpDailyOptions.Size = new System.Drawing.Size(237, 48);
            this.grpDailyOptions.TabIndex = 2;
            this.grpDailyOptions.TabStop = false;
            this.grpDailyOptions.Text = "Daily options";
            // 
            // lblDailyEvery
            // 
            this.lblDailyEvery.AutoSize = true;
            this.lblDailyEvery.Location = new System.Drawing.Point(16, 20);
            this.lblDailyEvery.Name = "lblDailyEvery";
            this.lblDailyEvery.Size = new System.Drawing.Size(39, 13);
            this.lblDailyEvery.TabIndex = 5;
            this.lblDailyEvery.Text = "Every:";
            // 
            // upDownDaily
            // 
            this.upDownDaily.Location = new System.Drawing.Point(62, 18);
            this.upDownDaily.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.upDownDaily.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.upDownDaily.Name = "upDownDaily";
            this.upDownDaily.Size = new System.Drawing.Size(46, 21);
            this.upDownDaily.TabIndex = 4;
            this.upDownDaily.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(114, 20);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(38, 13);
            this.lblDays.TabIndex = 3;
            this.lblDays.Text = "day(s)";
            // 
            // grpStartDateTime
            // 
            this.grpStartDateTime.Controls.Add(this.dtpEndStart);
            this.grpStartDateTime.Controls.Add(this.chkEndDate);
            this.grpStartDateTime.Controls.Add(this.dtpDateStart);
            this.grpStartDateTime.Controls.Add(this.dtpStartTime);
            this.grpStartDateTime.Controls.Add(this.lblStartTime);
            this.grpStartDateTime.Controls.Add(this.lblStartDate);
            this.grpStartDateTime.Location = new System.Drawing.Point(10, 15);
            this.grpStartDateTime.Name = "grpStartDateTime";
            this.grpStartDateTime.Size = new System.Drawing.Size(239, 116);
            this.grpStartDateTime.TabIndex = 0;
            this.grpStartDateTime.TabStop = false;
            this.grpStartDateTime.Text = "Start date and time";
            // 
            // dtpEndStart
            // 
            this.dtpEndStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndStart.Location = new System.Drawing.Point(94, 79);
            this.dtpEndStart.Name = "dtpEndStart";
            this.dtpEndStart.Size = new System.Drawing.Size(112, 21);
            this.dtpEndStart.TabIndex = 6;
            // 
            // chkEndDate
            // 
            this.chkEndDate.AutoSize = true;
            this.chkEndDate.Location = new System.Drawing.Point(9, 82);
            this.chkEndDate.Name = "chkEndDate";
            this.chkEndDate.Size = new System.Drawing.Size(73, 17);
            this.chkEndDate.TabIndex = 4;
            this.chkEndDate.Text = "End date:";
            this.chkEndDate.UseVisualStyleBackColor = true;
            this.chkEndDate.CheckedChanged += new System.EventHandler(this.chkEndDate_CheckedChanged);
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateStart.Location = new System.Drawing.Point(94, 16);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Size = new System.Drawing.Size(112, 21);
            this.dtpDateStart.TabIndex = 0;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "hh:mm:ss tt";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(94, 46);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(112, 21);
            this.dtpStartTime.TabIndex = 1;
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(15, 50);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(58, 13);
            this.lblStartTime.TabIndex = 3;
            this.lblStartTime.Text = "Start time:";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(15, 20);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(60, 13);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start date:";
            // 
            // grpRecurrencePattern
            // 
            this.grpRecurrencePattern.Controls.Add(this.rbMonthly);
            this.grpRecurrencePattern.Controls.Add(this.rbWeekly);
            this.grpRecurrencePattern.Controls.Add(this.rbDaily);
            this.grpRecurrencePattern.Controls.Add(this.rbOnce);
            this.grpRecurrencePattern.Location = new System.Drawing.Point(10, 148);
            this.grpRecurrencePattern.Name = "grpRecurrencePattern";
            this.grpRecurrencePattern.Size = new System.Drawing.Size(239, 122);
            this.grpRecurrencePattern.TabIndex = 1;
            this.grpRecurrencePattern.TabStop = false;
            this.grpRecurrencePattern.Text = "Recurrence pattern";
            // 
            // rbMonthly
            // 
            this.rbMonthly.AutoSize = true;
            this.rbMonthly.Location = new System.Drawing.Point(19, 95);
            this.rbMonthly.Name = "rbMonthly";
            this.rbMonthly.Size = new System.Drawing.Size(63, 17);
            this.rbMonthly.TabIndex = 3;
            this.rbMonthly.Text = "Monthly";
            this.rbMonthly.UseVisualStyleBackColor = true;
            this.rbMonthly.CheckedChanged += new System.EventHandler(this.rbMonthly_CheckedChanged);
            // 
            // rbWeekly
            // 
            this.rbWeekly.AutoSize = true;
            this.rbWeekly.Location = new System.Drawing.Point(19, 70);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new System.Drawing.Size(60, 17);
            this.rbWeekly.TabIndex = 2;
            this.rbWeekly.Text = "Weekly";
            this.rbWeekly.UseVisualStyleBackColor = true;
            this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbWeekly_CheckedChanged);
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Location = new System.Drawing.Point(19, 45);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(48, 17);
            this.rbDaily.TabIndex = 1;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // rbOnce
            // 
            this.rbOnce.AutoSize = true;
            this.rbOnce.Location = new System.Drawing.Point(19, 20);
            this.rbOnce.Name = "rbOnce";
            this.rbOnce.Size = new System.Drawing.Size(91, 17);
            this.rbOnce.TabIndex = 0;
            this.rbOnce.Text = "One time only";
            this.rbOnce.UseVisualStyleBackColor = true;
            this.rbOnce.CheckedChanged += new System.EventHandler(this.rbOnce_CheckedChanged);
            // 
            // tabPageAuthentication
            // 
            this.tabPageAuthentication.Controls.Add(this.grpAuthBELMEVEL);
            this.tabPageAuthentication.Location = new System.Drawing.Point(4, 22);
            this.tabPageAuthentication.Name = "tabPageAuthentication";
            this.tabPageAuthentication.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAuthentication.Size = new System.Drawing.Size(601, 354);
            this.tabPageAuthentication.TabIndex = 2;
            this.tabPageAuthentication.Text = "Authentication";
            this.tabPageAuthentication.UseVisualStyleBackColor = true;
            // 
            // grpAuthBELMEVEL
            // 
            this.grpAuthBELMEVEL.Controls.Add(this.lblScheduleId);
            this.grpAuthBELMEVEL.Controls.Add(this.txtScheduleId);
            this.grpAuthBELMEVEL.Controls.Add(this.txtCompanyName);
            this.grpAuthBELMEVEL.Controls.Add(this.txtCompany);
            this.grpAuthBELMEVEL.Controls.Add(this.txtUserNameDesc);
            this.grpAuthBELMEVEL.Controls.Add(this.txtUserName);
            this.grpAuthBELMEVEL.Controls.Add(this.lblCompany);
            this.grpAuthBELMEVEL.Controls.Add(this.lblUserName);
            this.grpAuthBELMEVEL.Location = new System.Drawing.Point(10, 10);
            this.grpAuthBELMEVEL.Name = "grpAuthBELMEVEL";
            this.grpAuthBELMEVEL.Size = new System.Drawing.Size(314, 151);
            this.grpAuthBELMEVEL.TabIndex = 0;
            this.grpAuthBELMEVEL.TabStop = false;
            this.grpAuthBELMEVEL.Text = "BELMEVEL authentication";
            // 
            // lblScheduleId
            // 
            this.lblScheduleId.Location = new System.Drawing.Point(15, 122);
            this.lblScheduleId.Name = "lblScheduleId";
            this.lblScheduleId.Size = new System.Drawing.Size(71, 13);
            this.lblScheduleId.TabIndex = 3;
            this.lblScheduleId.Text = "Schedule Id:";
            // 
            // txtScheduleId
            // 
            this.txtScheduleId.Enabled = false;
            this.txtScheduleId.Location = new System.Drawing.Point(92, 119);
            this.txtScheduleId.Name = "txtScheduleId";
            this.txtScheduleId.Size = new System.Drawing.Size(200, 21);
            this.txtScheduleId.TabIndex = 4;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(92, 93);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(200, 21);
            this.txtCompanyName.TabIndex = 6;
            // 
            // txtCompany
            // 
            this.txtCompany.Enabled = false;
            this.txtCompany.Location = new System.Drawing.Point(92, 67);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(45, 21);
            this.txtCompany.TabIndex = 5;
            // 
            // txtUserNameDesc
            // 
            this.txtUserNameDesc.Enabled = false;
            this.txtUserNameDesc.Location = new System.Drawing.Point(92, 43);
            this.txtUserNameDesc.Name = "txtUserNameDesc";
            this.txtUserNameDesc.Size = new System.Drawing.Size(200, 21);
            this.txtUserNameDesc.TabIndex = 4;
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new System.Drawing.Point(92, 17);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(100, 21);
            this.txtUserName.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(15, 70);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(56, 13);
            this.lblCompany.TabIndex = 3;
            this.lblCompany.Text = "Company:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(15, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(62, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User name:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(546, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(465, 398);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmScheduleReport
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(639, 430);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScheduleReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmScheduleReport";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScheduleReport_FormClosed);
            this.Load += new System.EventHandler(this.frmScheduleReport_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageReportDetails.ResumeLayout(false);
            this.grpReportSelection.ResumeLayout(false);
            this.grpReportSelection.PerformLayout();
            this.grpScheduleInfo.ResumeLayout(false);
            this.grpScheduleInfo.PerformLayout();
            this.grpReportFormOptions.ResumeLayout(false);
            this.grpReportFormOptions.PerformLayout();
            this.tabPageScheduleDetails.ResumeLayout(false);
            this.grpMonthly.ResumeLayout(false);
            this.grpMonthly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMonthly)).EndInit();
            this.grpWeekley.ResumeLayout(false);
            this.grpWeekley.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWeekly)).EndInit();
            this.grpDailyOptions.ResumeLayout(false);
            this.grpDailyOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownDaily)).EndInit();
            this.grpStartDateTime.ResumeLayout(false);
            this.grpStartDateTime.PerformLayout();
            this.grpRecurrencePattern.ResumeLayout(false);
            this.grpRecurrencePattern.PerformLayout();
            this.tabPageAuthentication.ResumeLayout(false);
            this.grpAuthBELMEVEL.ResumeLayout(false);
            this.grpAuthBELMEVEL.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageReportDetails;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpReportSelection;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.TreeView trvReports;
        private System.Windows.Forms.ListBox lbReportList;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox grpReportFormOptions;
        private System.Windows.Forms.RadioButton rbDefineOptions;
        private System.Windows.Forms.RadioButton rbPreference;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.Button btnDefineOptions;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.TabPage tabPageScheduleDetails;
        private System.Windows.Forms.GroupBox grpRecurrencePattern;
        private System.Windows.Forms.RadioButton rbMonthly;
        private System.Windows.Forms.RadioButton rbWeekly;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.RadioButton rbOnce;
        private System.Windows.Forms.GroupBox grpStartDateTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.GroupBox grpDailyOptions;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.GroupBox grpMonthly;
        private System.Windows.Forms.GroupBox grpWeekley;
        private System.Windows.Forms.Label lblEveryWeekEvery;
        private System.Windows.Forms.Label lblWeekWeeks;
        private System.Windows.Forms.Label lblWeeksSelect;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.RadioButton rbMonthDay;
        private System.Windows.Forms.RadioButton rbThe;
        private System.Windows.Forms.ComboBox cboWeek;
        private System.Windows.Forms.ComboBox cboFirst;
        private System.Windows.Forms.CheckBox chkJanuary;
        private System.Windows.Forms.CheckBox chkDecember;
        private System.Windows.Forms.CheckBox chkNovember;
        private System.Windows.Forms.CheckBox chkOctober;
        private System.Windows.Forms.CheckBox chkSeptember;
        private System.Windows.Forms.CheckBox chkAugust;
        private System.Windows.Forms.CheckBox chkJuly;
        private System.Windows.Forms.CheckBox chkJune;
        private System.Windows.Forms.CheckBox chkMay;
        private System.Windows.Forms.CheckBox chkApril;
        private System.Windows.Forms.CheckBox chkMarch;
        private System.Windows.Forms.CheckBox chkFebruary;
        private System.Windows.Forms.NumericUpDown upDownMonthly;
        private System.Windows.Forms.NumericUpDown upDownWeekly;
        private System.Windows.Forms.NumericUpDown upDownDaily;
        private System.Windows.Forms.TabPage tabPageAuthentication;
        private System.Windows.Forms.GroupBox grpAuthBELMEVEL;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserNameDesc;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblDailyEvery;
        private System.Windows.Forms.DateTimePicker dtpEndStart;
        private System.Windows.Forms.CheckBox chkEndDate;
        private System.Windows.Forms.Label lblListOfReports;
        private System.Windows.Forms.GroupBox grpScheduleInfo;
        private System.Windows.Forms.TextBox txtScheduleText;
        private System.Windows.Forms.Label lblScheduleText;
        private System.Windows.Forms.TextBox txtScheduleId;
        private System.Windows.Forms.Label lblScheduleId;
    }
}
