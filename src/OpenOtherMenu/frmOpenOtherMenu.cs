/*
 * Loading translates the captions and shows the role option only when menus are designed by role.
 * Checking a scope button passes its Tag letter to FillCodes, which queries the business objects
 * and lists "code - name" entries. OK reads the checked scope, builds the menu file name, creates
 * an empty menu when needed, stores the name on clsModule and opens a new frmMain as an MDI child.
 * Every server call goes through CallBusinessObject. Errors from the helper methods are rethrown
 * up to the event handlers, which show them in a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server.OpenOtherMenu
{
    /// <summary>
    /// Chooses whom a report menu is for: the system, a company, a group, an operator or (with
    /// role design) a role. frmMaintainMenu opens it with clsHelper.sTempVariable set to "New"; a
    /// new menu file is then created on the ERP host when it does not exist yet. OK opens the menu
    /// in the designer the way frmMaintainMenu.Change does. sTempVariable is cleared on close.
    /// </summary>
    public partial class frmOpenOtherMenu : Form
    {
        public frmOpenOtherMenu()
        {
            InitializeComponent();
        }

        #region Events

        private void frmOpenOtherMenu_Load(object sender, EventArgs e)
        {
            try
            {
                // The caller sets sTempVariable before showing the form; the same value later
                // decides in OpenMenu whether a missing file is created.
                if (clsHelper.sTempVariable == "New")
                    Text = clsHelper.getTranslation("New Report Menu", false);
                else
                    Text = clsHelper.getTranslation("Open Other Menu", false);
                // The designer captions are the translation keys, so changing them in the designer
                // changes what gets looked up.
                grpMenuFor.Text = clsHelper.getTranslation(grpMenuFor.Text, false);
                rdoSystem.Text = clsHelper.getTranslation(rdoSystem.Text, false);
                rdoCompany.Text = clsHelper.getTranslation(rdoCompany.Text, false);
                rdoGroup.Text = clsHelper.getTranslation(rdoGroup.Text, false);
                rdoOperator.Text = clsHelper.getTranslation(rdoOperator.Text, false);
                rdoRole.Text = clsHelper.getTranslation(rdoRole.Text, false);
                btnOk.Text = clsHelper.getTranslation(btnOk.Text, false);
                btnCancel.Text = clsHelper.getTranslation(btnCancel.Text, false);

                // Role menus exist only when menus are designed by role, as in frmMaintainMenu.
                rdoRole.Visible = clsHelper.DesignByRole;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void rdoScope_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // All five scope buttons share this handler. CheckedChanged fires for the button
                // going off and for the one coming on, so only the newly checked one refills the
                // list, which avoids a second query. rdoSystem starts checked in the designer, so
                // nothing fires at load, and the disabled, empty cboCode already matches the
                // System scope.
                RadioButton rdo = (RadioButton)sender;
                if (rdo.Checked)
                {
                    FillCodes(rdo.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Selection", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                OpenMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Open Menu", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmOpenOtherMenu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing it on every close means the next opening is not treated as New unless the
            // caller sets the flag again.
            clsHelper.sTempVariable = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the Tag of the first checked radio button in the group. The group also holds
        /// cboCode, hence the type check. If none is checked, it falls back to "S".
        /// </summary>
        private string Scope
        {
            get
            {
                foreach (Control c in grpMenuFor.Controls)
                {
                    if (c is RadioButton && ((RadioButton)c).Checked)
                        return c.Tag.ToString();
                }
                return "S";
            }
        }

        /// <summary>
        /// Lists "code - name" for the scope: companies from COMQCO, groups, operators and roles
        /// from COMFND. The system menu has no code.
        /// </summary>
        private void FillCodes(string ScopeType)
        {
            try
            {
                // Clearing first keeps codes from the previous scope from lingering; for System
                // the box stays empty and disabled.
                cboCode.Items.Clear();
                cboCode.Enabled = ScopeType != "S";
                if (ScopeType == "S")
                    return;

                XmlDocument xdoc = new XmlDocument();
                XmlNodeList rows;
                string code, name;
                if (ScopeType == "C")
                {
                    xdoc.LoadXml(CallBusinessObject("Query", "COMQCO", "<D>try</D>", "<Query></Query>"));
                    rows = xdoc.SelectNodes("//Company");
                    code = "CompanyId";
                    name = "CompanyName";
                }
                else
                {
                    // G maps to AdmOperGroup with GroupCode/Name, O to AdmOperator with
                    // Operator/Name, and any other letter (R) to AdmRole with Role/Description.
                    string table = ScopeType == "G" ? "AdmOperGroup" : ScopeType == "O" ? "AdmOperator" : "AdmRole";
                    code = ScopeType == "G" ? "GroupCode" : ScopeType == "O" ? "Operator" : "Role";
                    name = ScopeType == "R" ? "Description" : "Name";
                    xdoc.LoadXml(CallBusinessObject("Query", "COMFND", "<D>try</D>",
                        "<Query><TableName>" + table + "</TableName><ReturnRows>99999</ReturnRows><Columns><Column>" + code + "</Column><Column>" + name + "</Column></Columns></Query>"));
                    // Rows sit under an element named after the table, for example
                    // //AdmOperator/Row.
                    rows = xdoc.SelectNodes("//" + table + "/Row");
                }
                foreach (XmlNode row in rows)
                {
                    // Both columns are read relative to the row; a row lacking either one throws,
                    // and the handler reports it. The " - " separator is what OpenMenu splits on.
                    cboCode.Items.Add(row.SelectSingleNode(code).InnerText.Trim() + " - " + row.SelectSingleNode(name).InnerText.Trim());
                }
                // The first entry is preselected, so OK has a code to use right away.
                if (cboCode.Items.Count > 0)
                    cboCode.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the menu file name as frmMaintainMenu.BuildFileName does ("reportmenu_system",
        /// "reportmenu_comp_EDU1", "reportmenu_group_..", "reportmenu_oper_..", "reportmenu_role_..")
        /// and opens it as another menu in the menu designer.
        /// </summary>
        private void OpenMenu()
        {
            try
            {
                string ScopeType = Scope;
                string fileName = "reportmenu_";
                string description = "System";
                if (ScopeType == "S")
                {
                    fileName += "system";
                }
                else
                {
                    // With no selection, for instance when the query returned no rows, focus moves
                    // to the box and nothing opens.
                    if (cboCode.SelectedItem == null)
                    {
                        cboCode.Focus();
                        return;
                    }
                    string item = cboCode.SelectedItem.ToString();
                    // The split is at the first " - ": "EDU1 - Education" gives code "EDU1" and
                    // description "Education", and a name that itself contains " - " stays whole.
                    string code = item.Substring(0, item.IndexOf(" - "));
                    description = item.Substring(item.IndexOf(" - ") + 3);
                    fileName += (ScopeType == "C" ? "comp_" : ScopeType == "G" ? "group_" : ScopeType == "O" ? "oper_" : "role_") + code;
                }

                // A menu is created only in New mode and only when the file is absent; an existing
                // menu opens unchanged.
                if (clsHelper.sTempVariable == "New" && !MenuExists(fileName))
                {
                    // The position in "SCGOR" plus one gives the Type: S→1, C→2, G→3, O→4, R→5.
                    // The system menu is named "ReportMenu" and keeps the description "System".
                    CreateMenu(fileName, "SCGOR".IndexOf(ScopeType) + 1, ScopeType == "S" ? "ReportMenu" : description, description);
                }

                clsModule.otherReportMenuFileName = fileName;
                clsModule.saveForSaved = true;

                // The designer opens as an MDI child of the main container; closing this dialog
                // then runs FormClosed, which clears sTempVariable.
                frmMain fmanager = new frmMain(clsHelper.frmMainContainer, true);
                fmanager.MdiParent = clsHelper.frmMainContainer;
                fmanager.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same existence check as frmMaintainMenu.checkIfMenuExists (COMSET MF, ValidateOnly Y).
        /// </summary>
        private bool MenuExists(string fileName)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                // With no resolver, any DTD or external entity in the reply is not fetched while
                // it loads.
                xdoc.XmlResolver = null;
                xdoc.LoadXml(CallBusinessObject("Update", "COMSET",
                    "<SetupComset><Parameters><filetype>MF</filetype><filename><![CDATA[" + fileName + "]]></filename><ValidateOnly>Y</ValidateOnly></Parameters></SetupComset>",
                    "<Update></Update>"));
                // Any FileExists value other than "Y" counts as absent, and a reply without that
                // node throws.
                return xdoc.SelectSingleNode("//SetupComset/Item/FileExists").InnerText == "Y";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores an empty menu whose root carries the Type (1 system ... 5 role, as frmSaveFor sets it),
        /// Name, Description and SaveValue that frmMaintainMenu.getSelectedOption works out for a menu.
        /// </summary>
        private void CreateMenu(string fileName, int type, string name, string description)
        {
            try
            {
                XmlDocument xmlMenu = new XmlDocument();
                // The menu is only this root element with no children, so it opens empty.
                XmlElement root = xmlMenu.CreateElement("ReportMenu");
                root.SetAttribute("Type", type.ToString());
                root.SetAttribute("Name", name);
                root.SetAttribute("Description", description);
                root.SetAttribute("SaveValue", fileName);
                xmlMenu.AppendChild(root);

                // ValidateOnly N writes the file, and the menu XML travels as the function's XML
                // input; the reply is not used.
                CallBusinessObject("Update", "COMSET",
                    "<SetupComset><Parameters><filetype>MF</filetype><filename><![CDATA[" + fileName + "]]></filename><ValidateOnly>N</ValidateOnly></Parameters></SetupComset>",
                    xmlMenu.DocumentElement.OuterXml);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// BuildQueryXml writes the opening part of the request; this method appends the parameter
        /// and input XML unescaped, then closes FunctionData and Report. Callers must therefore
        /// pass well-formed fragments, which is why file names go inside CDATA. The raw reply
        /// string is returned.
        /// </summary>
        private string CallBusinessObject(string method, string functionObject, string parameters, string xmlIn)
        {
            try
            {
                StringBuilder xmlQuery = new StringBuilder();
                clsHelper.BuildQueryXml(ref xmlQuery, method, functionObject);
                xmlQuery.Append("<FunctionParameterXmlIn>" + parameters + "</FunctionParameterXmlIn>");
                xmlQuery.Append("<FunctionXMLIn>" + xmlIn + "</FunctionXMLIn>");
                xmlQuery.Append("</FunctionData></Report>");

                string reply = clsHelper.callBOQuery(xmlQuery.ToString());
                xmlQuery = null;
                return reply;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
