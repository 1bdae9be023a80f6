/*
 * Hosts a ReportQueueMain control that fills the form, and saves both that control's preferences
 * and the form's own size and position in clsHelper.xmlPreference. Load first restores any saved
 * ServerSideWin size and position, then creates and docks the control and passes it the service
 * address and operator details. FormClosing swaps in fresh ServerSide XML obtained from the
 * control and rebuilds the ServerSideWin node. The closing path depends on myRepQueue having been
 * created during Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SRS_Reporting_Services_Server.SRSPerformance;
namespace SRS_Reporting_Services_Server
{
    public partial class frmReportQueue : Form
    {
        /// <summary>
        /// Created in Load and read in FormClosing; if Load failed before creating it, the close
        /// handler's error box reports the failure.
        /// </summary>
        SYSPROMA_ReportQueue.ReportQueueMain myRepQueue;
        public frmReportQueue()
        {
            InitializeComponent();
        }

        private void FrmReportQueue_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //save form size/location
                string FormPref = myRepQueue.UpdateOperatorPreferences();
                XmlDocument prefdoc = clsHelper.xmlPreference;

                XmlNode node;
                // Removes any earlier ServerSide node before the control's XML is appended.
                if (prefdoc.SelectSingleNode("//OperatorPreferences/ServerSide") != null)
                {
                    node = prefdoc.SelectSingleNode("//OperatorPreferences/ServerSide");
                    node.ParentNode.RemoveChild(node);
                }

                XmlDocumentFragment frag = prefdoc.CreateDocumentFragment();
                // The string from the control must be well-formed XML, or InnerXml throws and
                // nothing below is saved.
                frag.InnerXml = FormPref;
                prefdoc.DocumentElement.AppendChild(frag);

                XmlNode myNode = null;
                if (prefdoc.DocumentElement.SelectSingleNode("//OperatorPreferences/ServerSideWin") != null)
                {
                    myNode = prefdoc.DocumentElement.SelectSingleNode("//OperatorPreferences/ServerSideWin");
                    prefdoc.DocumentElement.RemoveChild(myNode);
                }

                // Rebuilt on every close, so the node holds only the current FormSize and
                // FormLocation.
                myNode = prefdoc.CreateNode(XmlNodeType.Element, "ServerSideWin", null);
                prefdoc.DocumentElement.AppendChild(myNode);
                System.Xml.XmlAttribute attrib = prefdoc.CreateAttribute("FormSize");
                // Stores the current size even when maximized, because RestoreBounds is not used
                // here. The Size text has the form "{Width=629, Height=325}", and Load passes it
                // to clsHelper.getSize.
                attrib.Value = this.Size.ToString();
                myNode.Attributes.Append(attrib);
                attrib = prefdoc.CreateAttribute("FormLocation");
                attrib.Value = this.Location.ToString();
                myNode.Attributes.Append(attrib);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Queue close", false), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
 
        }

        private void frmReportQueue_Load_1(object sender, EventArgs e)
        {
            try
            {
                XmlNode myNode = null;
                if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/ServerSideWin") != null)
                {
                    myNode = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/ServerSideWin");
                }

                if (myNode != null)
                {
                    // Placement is restored before the control is added, so the control is laid
                    // out at the saved size.
                    this.Location = clsHelper.getLocation(myNode.Attributes.GetNamedItem("FormLocation").Value);
                    this.Size = clsHelper.getSize(myNode.Attributes.GetNamedItem("FormSize").Value);
                }

                myRepQueue = new SYSPROMA_ReportQueue.ReportQueueMain();
                myRepQueue.Dock = DockStyle.Fill;
                this.Controls.Add(myRepQueue);
                // The second argument joins three values with semicolons: OperatorCodeToUse, then
                // companyId, then operatorCode, for example "OP1;A;OP2".
                myRepQueue.SetupInformation(clsSRSPerformance.SRSServiceAddress, clsHelper.OperatorCodeToUse + ";" + clsHelper.companyId + ";" + clsHelper.operatorCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Report Queue load", false), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
 
        }

        private void frmReportQueue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Cancel)
            {
                Close();
            }
        }
    }
}
