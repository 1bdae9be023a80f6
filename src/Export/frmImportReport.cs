/*
 * Imports report configurations that frmExportReport wrote into the menu being edited and onto the
 * ERP host. The user picks a folder by typing it, by pressing F9 or with Browse, and Import stays
 * disabled while the box is empty. btnImport_Click checks that the folder exists, then
 * ImportConfiguration hands each *_config.xml to ImportReport. ImportReport sends each stored part
 * as a COMSET Update built by BuildComsetUpdate, then AddReportToMenu adds a tree node and a
 * Report element. The target node is fixed once, when the form loads, by TranslateFormItems. The
 * caller's XmlDocument and TreeView are edited in place.
 */
#region "UsingDirectives"

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace SRS_Reporting_Services_Server.Export
{
    /// <summary>
    /// The reverse of frmExportReport. The chosen folder is one frmExportReport wrote
    /// (&lt;folder&gt;\&lt;NodeText&gt;): each NodeName_config.xml in it is stored on the ERP host
    /// (control file, form, schemas, definition, and the .rpt template beside it) and the report
    /// is added to the selected module of the menu being edited. Like frmAddOtherItem, the dialog
    /// sets clsModule.srsMenuItemAdded and closes once something was added.
    /// </summary>
    public partial class frmImportReport : Form
    {
        /// <summary>
        /// Used only to build the window title.
        /// </summary>
        private string ModuleDescription;
        /// <summary>
        /// The caller's menu document, held by reference; Report and Module elements are appended
        /// to it directly.
        /// </summary>
        private XmlDocument xmlMenu;
        private TreeView trvMenu;
        /// <summary>
        /// Set once on load; every imported report is added beneath this node.
        /// </summary>
        private TreeNode trvMenuNodeToAdd;

        #region Constructors

        /// <summary>
        /// Stores the caller's menu document and tree view; the report is added directly to them.
        /// </summary>
        public frmImportReport(string sModuleDescription, ref XmlDocument xxmlMenu, ref TreeView ttrvMenu)
        {
            InitializeComponent();
            ModuleDescription = sModuleDescription;
            // Only references are kept, so the caller sees every change made to the menu and tree.
            xmlMenu = xxmlMenu;
            trvMenu = ttrvMenu;
        }

        #endregion

        #region Events

        private void frmImportReport_Load(object sender, EventArgs e)
        {
            try
            {
                // Besides translating, this fixes trvMenuNodeToAdd, so it has to run before any
                // import.
                TranslateFormItems();
                txtImportConfiguration.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void txtImportConfiguration_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Import, including spaces; whether the folder exists is
            // checked only on click.
            btnImport.Enabled = txtImportConfiguration.Text != "";
        }

        private void txtImportConfiguration_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // F9 opens the same folder browser as the Browse button.
                if (e.KeyCode == Keys.F9)
                {
                    FolderBrowser();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowser();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an existing directory goes on to the import; otherwise error 120012 is
                // shown with the path and focus returns to the box.
                if (Directory.Exists(txtImportConfiguration.Text))
                {
                    ImportConfiguration();
                }
                else
                {
                    MessageBox.Show(clsHelper.getError("120012", txtImportConfiguration.Text),
                        clsHelper.getTranslation("Invalid Path"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    txtImportConfiguration.Focus();
                }
            }
            catch (Exception ex)
            {
                // An exception from any configuration ends ImportConfiguration's loop before
                // srsMenuItemAdded is set, so the dialog stays open while reports handled earlier
                // remain in the tree.
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Unable to Import Report Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Methods

        private void TranslateFormItems()
        {
            try
            {
                // The module description is appended in braces, e.g. "<caption> {Sales}".
                this.Text = clsHelper.getTranslation(this.Text) + " {" + ModuleDescription + "}";
                grpImportReportConfiguration.Text = clsHelper.getTranslation(grpImportReportConfiguration.Text);
                lblImportConfiguration.Text = clsHelper.getTranslation(lblImportConfiguration.Text);
                btnImport.Text = clsHelper.getTranslation(btnImport.Text);
                btnClose.Text = clsHelper.getTranslation(btnClose.Text);

                // As in frmAddOtherItem: a selected report node (image 2) adds to its module.
                trvMenuNodeToAdd = trvMenu.SelectedNode;
                // Image 2 is the image AddReportToMenu gives report nodes. A selected report
                // therefore targets its parent module, and any other node is used as the target
                // itself.
                if (trvMenuNodeToAdd.ImageIndex == 2)
                {
                    trvMenuNodeToAdd = trvMenuNodeToAdd.Parent;
                }
            }
            catch (Exception ex)
            {
                // Rethrown to frmImportReport_Load, which shows it under "Error on Form Load".
                throw ex;
            }
        }

        /// <summary>
        /// Imports every configuration in the folder. Any report added marks the menu changed and
        /// closes the dialog; otherwise it stays open.
        /// </summary>
        private void ImportConfiguration()
        {
            try
            {
                string dirpath = txtImportConfiguration.Text;
                // Directory.GetFiles searches only the folder itself, not subfolders; each match
                // is treated as one report.
                string[] configFiles = Directory.GetFiles(dirpath, "*_config.xml");

                // A folder with no configuration shows a message and leaves the dialog open for
                // another path.
                if (configFiles.Length == 0)
                {
                    MessageBox.Show(clsHelper.getTranslation("No report configuration was found in") + " " + dirpath,
                        clsHelper.getTranslation("Import Report Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    txtImportConfiguration.Focus();
                    return;
                }

                // True once any ImportReport call returns true. Duplicates return false, so a
                // folder whose reports are all on the menu already leaves the dialog open.
                bool added = false;
                foreach (string configFile in configFiles)
                {
                    if (ImportReport(dirpath, configFile))
                    {
                        added = true;
                    }
                }

                if (added)
                {
                    // This flag is how the caller learns the menu changed; the dialog closes only
                    // here.
                    clsModule.srsMenuItemAdded = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the parts frmExportReport wrote and adds the report to the menu. The control file
        /// and form are saved as the "_system" versions ("ctl_X_system", "frm_X_system"), as the
        /// control maintenance and form designer save them. A report already on the menu is not
        /// imported again.
        /// </summary>
        private bool ImportReport(string dirpath, string configFile)
        {
            try
            {
                XmlDocument xmlConfig = new XmlDocument();
                xmlConfig.Load(configFile);
                XmlElement root = xmlConfig.DocumentElement;
                // NodeName becomes the report Id and the stored file names, and NodeText becomes
                // the caption.
                string NodeName = root.GetAttribute("NodeName");
                string NodeText = root.GetAttribute("NodeText");

                // The whole menu is searched, not only the target module, so an Id used in any
                // module blocks the import with error 420011.
                if (xmlMenu.SelectSingleNode("//Report [@Id = '" + NodeName + "']") != null)
                {
                    MessageBox.Show(clsHelper.getError("420011", NodeName), clsHelper.getTranslation("Menu item exists", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }

                //Control file
                XmlDocument xmlControl = new XmlDocument();
                // The control element is copied into its own document so it can be edited and
                // saved alone. Its Control child must carry Type and Template, which become the
                // menu Type and the template name.
                xmlControl.LoadXml(root.SelectSingleNode("ControlFile/ReportControl").OuterXml);
                XmlNode ControlNode = xmlControl.SelectSingleNode("//ReportControl/Control");
                string reportType = ControlNode.Attributes.GetNamedItem("Type").Value;
                string template = ControlNode.Attributes.GetNamedItem("Template").Value;
                // SaveValue is rewritten only when present, e.g. NodeName "INV01" gives
                // "ctl_INV01_system".
                if (xmlControl.DocumentElement.Attributes.GetNamedItem("SaveValue") != null)
                {
                    xmlControl.DocumentElement.Attributes.GetNamedItem("SaveValue").Value = "ctl_" + NodeName + "_system";
                }
                clsHelper.SaveControlFileToServer("ctl_" + NodeName + "_system", xmlControl);

                //Form, schemas and definition, where the report type exported them
                XmlNode part = root.SelectSingleNode("FormFile/*");
                // The first child of FormFile, if there is one, is stored as file type RF.
                if (part != null)
                {
                    clsHelper.callBOQuery(BuildComsetUpdate("RF", "frm_" + NodeName + "_system", part.OuterXml));
                }
                // SchemaIn and SchemaOut are taken in document order; each needs a Name attribute
                // and a child element holding the schema.
                foreach (XmlNode schema in root.SelectNodes("SchemaIn | SchemaOut"))
                {
                    string schemaName = schema.Attributes.GetNamedItem("Name").Value;
                    // The extension is dropped regardless of case, e.g. "OrdersIn.XSD" becomes
                    // "OrdersIn". The definition below checks ".xml" case-sensitively, so
                    // "Rep.XML" keeps its extension.
                    if (schemaName.ToLower().EndsWith(".xsd"))
                    {
                        schemaName = schemaName.Substring(0, schemaName.Length - 4);
                    }
                    clsHelper.callBOQuery(BuildComsetUpdate("SC", schemaName, schema.SelectSingleNode("*").OuterXml));
                }
                part = root.SelectSingleNode("DefinitionFile");
                if (part != null)
                {
                    string definition = part.Attributes.GetNamedItem("Name").Value;
                    if (definition.EndsWith(".xml"))
                    {
                        definition = definition.Substring(0, definition.Length - 4);
                    }
                    clsHelper.callBOQuery(BuildComsetUpdate("RD", definition, part.SelectSingleNode("*").OuterXml));
                }

                //Template: the .rpt file is sent as the request's payload
                string templateFile = Path.Combine(dirpath, template + ".rpt");
                // A missing .rpt is skipped without a message, and the report is still added to
                // the menu.
                if (File.Exists(templateFile))
                {
                    // The envelope carries an empty payload; the file itself is passed separately.
                    clsHelper.callBOQueryFileOutNoCheck(BuildComsetUpdate("TM", template, ""), templateFile);
                }

                // The menu changes only after every store call has returned, so an exception in
                // one of them leaves this report off the menu.
                AddReportToMenu(NodeName, NodeText, reportType);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the report node to the tree and mirrors it in the menu XML, as
        /// frmAddOtherItem.AddOtherMenuItemProcess does: at level 1 the target node is the module,
        /// at level 2 it is a module nested in its parent's module. Missing modules are created.
        /// </summary>
        private void AddReportToMenu(string NodeName, string NodeText, string reportType)
        {
            try
            {
                TreeNode nd = new TreeNode();
                nd.Name = NodeName;
                nd.Text = NodeText;
                // Image 2 lets TranslateFormItems recognise this node as a report when it is
                // selected later.
                nd.ImageIndex = 2;
                nd.SelectedImageIndex = 2;
                nd.Tag = "sam_blank";
                trvMenuNodeToAdd.Nodes.Add(nd);

                XmlNode module = null;
                // Only levels 1 and 2 get a matching Module in the XML; at any other level only
                // the tree node is added.
                if (trvMenuNodeToAdd.Level == 1)
                {
                    module = GetModule(xmlMenu.DocumentElement, trvMenuNodeToAdd);
                }
                if (trvMenuNodeToAdd.Level == 2)
                {
                    module = GetModule(GetModule(xmlMenu.DocumentElement, trvMenuNodeToAdd.Parent), trvMenuNodeToAdd);
                }
                // Keeps at most one Report per Id within a module.
                if (module != null && module.SelectSingleNode("Report [@Id = '" + NodeName + "']") == null)
                {
                    XmlElement report = xmlMenu.CreateElement("Report");
                    report.SetAttribute("Id", NodeName);
                    report.SetAttribute("Description", NodeText);
                    report.SetAttribute("Dev", "false");
                    report.SetAttribute("Type", reportType);
                    report.SetAttribute("Sample", "sam_blank");
                    module.AppendChild(report);
                }

                trvMenuNodeToAdd.Expand();
                trvMenu.SelectedNode = nd;
                // The new node is selected and published in clsModule.newMenuItem for the caller.
                clsModule.newMenuItem = nd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private XmlNode GetModule(XmlNode parent, TreeNode moduleNode)
        {
            try
            {
                // A module's XML Id matches the tree node's Name; when none exists, one is created
                // from the node's Name and Text and appended to parent.
                XmlNode module = parent.SelectSingleNode("Module [@Id = '" + moduleNode.Name + "']");
                if (module == null)
                {
                    XmlElement newModule = xmlMenu.CreateElement("Module");
                    newModule.SetAttribute("Id", moduleNode.Name);
                    newModule.SetAttribute("Description", moduleNode.Text);
                    module = parent.AppendChild(newModule);
                }
                return module;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// COMSET Update envelope with the file inline, as frmMaintainReportControl and
        /// frmFormCodeDom save control files and forms.
        /// </summary>
        private string BuildComsetUpdate(string fileType, string fileName, string payload)
        {
            try
            {
                StringBuilder wh = new StringBuilder();
                // The tags appended at the end close FunctionData and Report, which are not opened
                // in this method.
                clsHelper.BuildQueryXml(ref wh, "Update", "COMSET");
                wh.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>" + fileType + "</filetype>");
                // Only the file name is wrapped in CDATA. The payload is inserted as is, so it
                // must be well-formed XML or empty.
                wh.Append("<filename><![CDATA[" + fileName + "]]></filename>");
                wh.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");
                wh.Append("<FunctionXMLIn>");
                wh.Append(payload);
                wh.Append("</FunctionXMLIn></FunctionData></Report>");
                return wh.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The chosen folder replaces the box's text only when the dialog is confirmed.
        /// </summary>
        private void FolderBrowser()
        {
            FolderBrowserDialog fbrOpen = new FolderBrowserDialog();
            try
            {
                // The browser opens at the path already typed, if any.
                fbrOpen.SelectedPath = txtImportConfiguration.Text;
                if (fbrOpen.ShowDialog(this) == DialogResult.OK)
                {
                    txtImportConfiguration.Text = fbrOpen.SelectedPath;
                }
                txtImportConfiguration.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Disposed whether the dialog was confirmed, cancelled or threw.
                fbrOpen.Dispose();
            }
        }

        #endregion
    }
}
