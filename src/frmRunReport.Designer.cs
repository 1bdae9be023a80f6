using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Win32;
using SRS_Reporting_Services_Server;
using BELMEVELCrystalGuiClient.Classes;


namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : Form
    {
        /// <summary>
        /// Builds the ReportOptions XML from form fields and helper values, then hands it to
        /// srsReportSchedule along with the BoXml built from the form and the serialised
        /// parameters. ControlNode must not be null because its OuterXml is read.
        /// </summary>
        public void SetupStandardReportServerScheduleObject(XmlNode ControlNode)
        {
            try
            {
                //Setup Report Options
                StringBuilder ReportOptions = new StringBuilder();
                ReportOptions.AppendLine("<ReportOptions>");
                ReportOptions.AppendLine("<Options>DF</Options>");
                // Free-text values are wrapped in CDATA so characters such as '<' or '&' in names,
                // addresses or the email body do not break the XML.
                ReportOptions.AppendLine("<ReportId><![CDATA[" + NodeName + "]]></ReportId>");
                ReportOptions.AppendLine("<ReportName><![CDATA[" + NodeText + "]]></ReportName>");
                ReportOptions.AppendLine("<Priority>5</Priority>");
                ReportOptions.AppendLine("<OperatorCode><![CDATA[" + clsHelper.OperatorCodeToUse + "]]></OperatorCode>");
                ReportOptions.AppendLine("<OperatorNetCode><![CDATA[" + clsHelper.operatorCode + "]]></OperatorNetCode>");
                ReportOptions.AppendLine("<CompanyId><![CDATA[" + clsHelper.companyId + "]]></CompanyId>");
                ReportOptions.AppendLine("<PaperSize>" + clsHelper.getDefaultPaperSize(NodeName) + "</PaperSize>");
                ReportOptions.AppendLine("<PrintCoverSheet>" + clsHelper.printCoverSheet.ToString() + "</PrintCoverSheet>");


                // A null theme still writes an empty XmlTheme element, so the element is always
                // present in the options.
                XmlDocument XmlTheme = GetReportTheme();
                if (XmlTheme == null)
                {
                    ReportOptions.AppendLine("<XmlTheme></XmlTheme>");
                }
                else
                {
                    // The whole theme document goes in as text inside CDATA, not as child elements
                    // of XmlTheme.
                    ReportOptions.AppendLine("<XmlTheme><![CDATA[" + XmlTheme.OuterXml + "]]></XmlTheme>");
                }

                ReportOptions.AppendLine("<LangCode>" + clsHelper.languageCode + "</LangCode>");

                //Setup out parms for print, email, export and archive
                ReportOptions.AppendLine("<PrintOptions>");
                ReportOptions.AppendLine("<PrintRequired>" + clsModule.OutPrint.ToString() + "</PrintRequired>");
                ReportOptions.AppendLine("<PrinterName><![CDATA[" + PrinterName + "]]></PrinterName>");
                ReportOptions.AppendLine("<PrinterCopies>" + PrinterCopies.ToString() + "</PrinterCopies>");
                ReportOptions.AppendLine("<PrinterFromPage>" + PrinterFromPage.ToString() + "</PrinterFromPage>");
                ReportOptions.AppendLine("<PrinterToPage>" + PrinterToPage.ToString() + "</PrinterToPage>");
                ReportOptions.AppendLine("<PrinterLandscape>" + PrinterLandscape.ToString() + "</PrinterLandscape>");
                ReportOptions.AppendLine("<PrinterRange>" + PrinterRange.ToString() + "</PrinterRange>");
                ReportOptions.AppendLine("</PrintOptions>");

                ReportOptions.AppendLine("<EmailInfo>");
                ReportOptions.AppendLine("<EmailRequired>" + clsModule.OutEmail.ToString() + "</EmailRequired>");
                ReportOptions.AppendLine("<EmailTo><![CDATA[" + EmailTo + "]]></EmailTo>");
                ReportOptions.AppendLine("<EmailCC><![CDATA[" + EmailCC + "]]></EmailCC>");
                ReportOptions.AppendLine("<EmailBcc><![CDATA[" + EmailBcc + "]]></EmailBcc>");
                ReportOptions.AppendLine("<EmailSubject><![CDATA[" + EmailSubject + "]]></EmailSubject>");
                ReportOptions.AppendLine("<EmailBody><![CDATA[" + EmailBody + "]]></EmailBody>");
                ReportOptions.AppendLine("<EmailAttachAs><![CDATA[" + EmailAttachAs.ToString() + "]]></EmailAttachAs>");
                ReportOptions.AppendLine("</EmailInfo>");


                ReportOptions.AppendLine("<ExportOptions>");
                ReportOptions.AppendLine("<ExportRequired>" + clsModule.OutExport.ToString() + "</ExportRequired>");
                ReportOptions.AppendLine("<ExportAs><![CDATA[" + ExportType.ToString() + "]]></ExportAs>");
                ReportOptions.AppendLine("<ExportPath><![CDATA[" + ExportPath + "]]></ExportPath>");
                ReportOptions.AppendLine("</ExportOptions>");


                ReportOptions.AppendLine("<ArchiveRequired><![CDATA[" + clsModule.OutArchive.ToString() + "]]></ArchiveRequired>");

                // The caller's control node is copied in unchanged as the last child, just before
                // the closing tag.
                ReportOptions.Append(ControlNode.OuterXml);
                ReportOptions.AppendLine("</ReportOptions>");


                //Build the Boxml
                srsReportSchedule.BoXmlIn = BuildXmlFromForm(ControlNode);
                srsReportSchedule.ReportOptions = ReportOptions.ToString();
                // This starts as an empty array, so ReportParameters is never null even when no
                // parameters are returned.
                byte[] ClientParameterValueListBytes = new byte[0];
                ClientParameterValueList ClientParameterValueList = RetrieveCrystalFormParameters();
                if (ClientParameterValueList != null)
                {
                    ClientParameterValueListBytes = BELMEVELCrystalGuiClient.SetParameterHelper.SerialiseClientParameters(ClientParameterValueList);
                }
                srsReportSchedule.ReportParameters = ClientParameterValueListBytes;
                ClientParameterValueListBytes = null;
                ReportOptions = null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #region Dispose

        /// <summary>
        /// The designer components are released only on an explicit dispose. The base class is
        /// always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Designer Generated Code

        /// <summary>
        /// KeyPreview is true so the form's KeyUp handler receives keys before the focused control
        /// does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunReport));
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "Browse1.png");
            // 
            // printDialog
            // 
            this.printDialog.AllowSelection = true;
            this.printDialog.AllowSomePages = true;
            this.printDialog.ShowHelp = true;
            this.printDialog.UseEXDialog = true;
            // 
            // frmRunReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 439);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Run Report";
            this.Load += new System.EventHandler(this.frmRunReport_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRunReport_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmRunReport_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRunReport_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
