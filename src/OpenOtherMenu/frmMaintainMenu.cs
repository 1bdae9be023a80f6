/*
 * Loads the list of existing report menus from the back end, shows them in a tree grouped by
 * category, and lets the user delete a menu, open one for change, or start a new one. On Load,
 * FormLoad builds RootNode and calls FillTreeView. FillTreeView stores the query response in
 * xmlExistingMenuList, and the fill methods then sort each Report entry into a folder by its Index
 * value. Change and Delete rebuild a menu file name from the selected node's Tag and Text, through
 * BuildFileName, getSelectedOption, StripSelectedItem and, for roles, RolesDictionary. Delete
 * first asks the back end whether that file exists, then asks the user before sending the delete
 * request. xmlExistingMenuList must be loaded before any fill method runs, and RolesDictionary
 * must be filled before a role node can be changed or deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SRS_Reporting_Services_Server.OpenOtherMenu
{
    public partial class frmMaintainMenu : Form
    {
        /// <summary>
        /// Top node of the tree, created with the form. Every category folder is added under it.
        /// Its text is translated twice: once in BuildTree and again by Translate, which runs after
        /// the tree is filled.
        /// </summary>
        public TreeNode RootNode = new TreeNode();
        /// <summary>
        /// Parsed response of getListOfExisting, which FillTreeView calls first; each fill method
        /// reads its //Query/Report elements. CloseForm sets it to null.
        /// </summary>
        private XmlDocument xmlExistingMenuList;
        /// <summary>
        /// Maps a role's description, which is the text of its tree node, to the code taken from
        /// its Name by getCode. Role nodes show only the description, so getSelectedOption looks up
        /// this map to rebuild the file name. Dictionary.Add throws ArgumentException if two Index
        /// 5 entries have the same trimmed description, and that aborts the load.
        /// </summary>
        private Dictionary<string, string> RolesDictionary = new Dictionary<string, string>();
        /// <summary>
        /// AttribName, AttribDescription and AttribSaveValue are set by getSelectedOption according
        /// to the selected node's Tag and are cleared by CloseForm.
        /// </summary>
        private string AttribName;
        private string AttribDescription;
        private string AttribSaveValue;
        
        /// <summary>
        /// Only lays out the controls; the tree is filled later, in the Load handler.
        /// </summary>
        public frmMaintainMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces each visible caption with the result of clsHelper.getTranslation. The menu-bar
        /// items pass true and the other captions pass false. Any exception is shown in a message
        /// box and not rethrown, so a failed translation does not stop the form from loading.
        /// </summary>
        private void Translate()
        {
            try
            {
                this.Text = clsHelper.getTranslation(this.Text, false);

                miExit.Text = clsHelper.getTranslation(miExit.Text, true);
                miFile.Text = clsHelper.getTranslation(miFile.Text, true);
                miEdit.Text = clsHelper.getTranslation(miEdit.Text, true);
                miChange.Text = clsHelper.getTranslation(miChange.Text, true);
                miDelete.Text = clsHelper.getTranslation(miDelete.Text, true);
                miNew.Text = clsHelper.getTranslation(miNew.Text, true);

                tsAdd.ToolTipText = clsHelper.getTranslation(tsAdd.ToolTipText, false);
                tsChange.ToolTipText = clsHelper.getTranslation(tsChange.ToolTipText, false);
                tsDelete.ToolTipText = clsHelper.getTranslation(tsDelete.ToolTipText, false);

                cmChange.Text = clsHelper.getTranslation(cmChange.Text, false);
                cmDelete.Text = clsHelper.getTranslation(cmDelete.Text, false);
                cmNewReportMenu.Text = clsHelper.getTranslation(cmNewReportMenu.Text, false);

                // Runs after FillTreeView, so the root text that BuildTree already translated goes
                // through getTranslation a second time. The category folders are translated inside
                // their own fill methods, not here.
                RootNode.Text = clsHelper.getTranslation(RootNode.Text, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Translate", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// The order matters. getListOfExisting must run first because every fill method reads
        /// xmlExistingMenuList. Folders are appended to RootNode in call order, so the tree shows
        /// System, Company, Groups, Operators and then, when enabled, Roles. Exceptions pass up to
        /// FormLoad.
        /// </summary>
        private void FillTreeView()
        {
            try
            {
                getListOfExisting();
                GetListOfCompanies();
                FillSystemNode();
                fillExistingAllCompanies();
                fillExistingCompany();
                fillExistingGroup();
                fillExistingOperator();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a Query request for object COMGET with FileType ML through clsHelper.callBOQuery,
        /// then parses the returned text into xmlExistingMenuList. The operator code and company ID
        /// go inside CDATA sections; the language code is appended as it is.
        /// </summary>
        private void getListOfExisting()
        {
            try
            {

                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMGET</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlIn.Append("<FunctionXMLIn><Query><Key><FileType>ML</FileType>");
                xmlIn.Append("</Key></Query></FunctionXMLIn></FunctionData></Report>");

                xmlExistingMenuList = new XmlDocument();
                // Setting XmlResolver to null stops LoadXml from fetching external resources, such
                // as a DTD, that are named in the response.
                xmlExistingMenuList.XmlResolver = null;
                // If the response is not well-formed XML, LoadXml throws an XmlException, and that
                // ends the whole tree fill.
                xmlExistingMenuList.LoadXml(clsHelper.callBOQuery(xmlIn.ToString()));

                xmlIn = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a "Company" folder (image 1) and places under it one leaf for each Report whose
        /// Index is "2". Each leaf gets Tag "C" and the text "code - description". Example: Name
        /// "reportmenu_comp_ABC.xml" with Description "Main" gives "ABC - Main", and
        /// StripSelectedItem later splits that text back to "ABC" for the file name.
        /// </summary>
        private void fillExistingCompany()
        {
            try
            {
                XmlNodeList reportNodes = null;
                if (xmlExistingMenuList.SelectNodes("//Query/Report") != null)
                {
                    TreeNode nodeCompany = new TreeNode();
                    nodeCompany.Text = "Company";
                    nodeCompany.Name = "trvCompanyNode";
                    nodeCompany.ImageIndex = 1;
                    nodeCompany.SelectedImageIndex = 1;
                    RootNode.Nodes.Add(nodeCompany);
                    // The folder is translated after it has been added; its Name "trvCompanyNode"
                    // stays untranslated.
                    nodeCompany.Text = clsHelper.getTranslation(nodeCompany.Text, false);
                    reportNodes = xmlExistingMenuList.SelectNodes("//Query/Report");

                    string queryName;
                    string queryDescription;

                    // Just show the company menu's
                    foreach (XmlNode reportNode in reportNodes)
                    {
                        // Reports with no Index element are skipped. A matching Report must have
                        // Name and Description children, or SelectSingleNode returns null and
                        // reading InnerText throws.
                        if (reportNode.SelectSingleNode("Index") != null && reportNode.SelectSingleNode("Index").InnerText.Trim() == "2")
                        {
                            queryName = reportNode.SelectSingleNode("Name").InnerText.Trim();
                            queryDescription = reportNode.SelectSingleNode("Description").InnerText.Trim();

                            ListViewItem nextItem = new ListViewItem(getCode(queryName) + " - " + queryDescription);

                            TreeNode subMenuNode = new TreeNode();
                            // The " - " separator is required here: getSelectedOption passes this
                            // text to StripSelectedItem, which splits it at the first " - ".
                            subMenuNode.Text = getCode(queryName) + " - " + queryDescription;
                            subMenuNode.Name = "trvCompanyChildNode";
                            subMenuNode.Tag = "C";
                            subMenuNode.ImageIndex = 0;
                            subMenuNode.SelectedImageIndex = 0;
                            nodeCompany.Nodes.Add(subMenuNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a "System" folder and one leaf with Tag "S" for each Report whose Index is "1". The
        /// leaf text is the raw, untrimmed Description. The text is not used to build a file name,
        /// because getSelectedOption maps Tag "S" to "system".
        /// </summary>
        private void FillSystemNode()
        {
            try
            {
                XmlNodeList reportNodes = null;
                if (xmlExistingMenuList.SelectNodes("//Query/Report") != null)
                {
                    TreeNode nodeSystem = new TreeNode();
                    nodeSystem.Name = "trvSystemNode";
                    nodeSystem.Text = "System";
                    nodeSystem.ImageIndex = 1;
                    nodeSystem.SelectedImageIndex = 1;
                    RootNode.Nodes.Add(nodeSystem);
                    nodeSystem.Text = clsHelper.getTranslation(nodeSystem.Text, false);
                    reportNodes = xmlExistingMenuList.SelectNodes("//Query/Report");

                    string queryDescription;

                    // Just show the system menu's
                    foreach (XmlNode reportNode in reportNodes)
                    {
                        // Only the Index value is trimmed before it is compared; Name and
                        // Description are read without trimming in this method.
                        if (reportNode.SelectSingleNode("Index") != null && reportNode.SelectSingleNode("Index").InnerText.Trim() == "1")
                        {
                            string queryName = reportNode.SelectSingleNode("Name").InnerText;
                            queryDescription = reportNode.SelectSingleNode("Description").InnerText;

                            TreeNode subMenuNode = new TreeNode();
                            subMenuNode.Text = queryDescription;
                            subMenuNode.Name = "systemChilNode";
                            subMenuNode.Tag = "S";
                            subMenuNode.ImageIndex = 0;
                            subMenuNode.SelectedImageIndex = 0;
                            nodeSystem.Nodes.Add(subMenuNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds a "Groups" folder and a leaf with Tag "G" and text "code - description" for each
        /// Report whose Index is "3". The folder, unlike the System and Company folders, has no
        /// Name set.
        /// </summary>
        private void fillExistingGroup()
        {
            try
            {
                XmlNodeList reportNodes = null;
                if (xmlExistingMenuList.SelectNodes("//Query/Report") != null)
                {
                    TreeNode nodeGroup = new TreeNode();
                    nodeGroup.Text = "Groups";
                    nodeGroup.ImageIndex = 1;
                    nodeGroup.SelectedImageIndex = 1;
                    RootNode.Nodes.Add(nodeGroup);
                    reportNodes = xmlExistingMenuList.SelectNodes("//Query/Report");
                    nodeGroup.Text = clsHelper.getTranslation(nodeGroup.Text, false);

                    string queryName;
                    string queryDescription;

                    // Just show the group menu's
                    foreach (XmlNode reportNode in reportNodes)
                    {
                        if (reportNode.SelectSingleNode("Index") != null && reportNode.SelectSingleNode("Index").InnerText.Trim() == "3")
                        {
                            queryName = reportNode.SelectSingleNode("Name").InnerText.Trim();
                            queryDescription = reportNode.SelectSingleNode("Description").InnerText.Trim();

                            TreeNode subMenuNode = new TreeNode();
                            subMenuNode.Text = getCode(queryName) + " - " + queryDescription;
                            subMenuNode.Tag = "G";
                            subMenuNode.ImageIndex = 0;
                            subMenuNode.SelectedImageIndex = 0;
                            nodeGroup.Nodes.Add(subMenuNode);
                        }
                    }
                }
                reportNodes = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds an "Operators" folder with leaves for Index "4" (Tag "O", text "code -
        /// description") and builds a "Roles" folder with leaves for Index "5" (Tag "R", text is
        /// the description only). Each role's code goes into RolesDictionary, keyed by that
        /// description.
        /// </summary>
        private void fillExistingOperator()
        {
            try
            {
                string queryName = string.Empty;
                string queryDescription = string.Empty;

                XmlNodeList reportNodes = null;
                if (xmlExistingMenuList.SelectNodes("//Query/Report") != null)
                {
                    TreeNode nodeOperator = new TreeNode();
                    nodeOperator.Text = "Operators";
                    nodeOperator.ImageIndex = 1;
                    nodeOperator.SelectedImageIndex = 1;
                    RootNode.Nodes.Add(nodeOperator);

                    TreeNode nodeRole = new TreeNode();
                    nodeRole.Text = clsHelper.getTranslation("Roles", false);
                    nodeRole.ImageIndex = 1;
                    nodeRole.SelectedImageIndex = 1;
                    
                    // The Roles folder is attached only when clsHelper.DesignByRole is true. Its
                    // children are still built and RolesDictionary is still filled when the folder
                    // is hidden.
                    if (clsHelper.DesignByRole == true)
                    {
                        RootNode.Nodes.Add(nodeRole);
                    }
                    nodeOperator.Text = clsHelper.getTranslation(nodeOperator.Text, false);

                    reportNodes = xmlExistingMenuList.SelectNodes("//Query/Report");

                    // This loop skips Reports without child elements or without Index. Every other
                    // Report must carry Name and Description,
                    // or SelectSingleNode returns null and the call on its result throws
                    // NullReferenceException.
                    foreach (XmlNode reportNode in reportNodes)
                    {
                        if (reportNode.ChildNodes.Count > 0 && reportNode.SelectSingleNode("Index") != null)
                        {
                            if (reportNode.SelectSingleNode("Index").InnerText.Trim() == "4")
                            {
                                queryName = reportNode.SelectSingleNode("Name").InnerText.Trim();
                                queryDescription = reportNode.SelectSingleNode("Description").InnerText.Trim();

                                TreeNode subMenuNode = new TreeNode();
                                subMenuNode.Text = getCode(queryName) + " - " + queryDescription;
                                subMenuNode.Tag = "O";
                                subMenuNode.ImageIndex = 0;
                                subMenuNode.SelectedImageIndex = 0;
                                nodeOperator.Nodes.Add(subMenuNode);
                            }

                            // This check is separate from the Index "4" check, and an Index holds
                            // one value, so a Report produces at most one leaf here.
                            if (reportNode.SelectSingleNode("Index").InnerText.Trim() == "5")
                            {
                                queryName = reportNode.SelectSingleNode("Name").InnerText.Trim();
                                queryDescription = reportNode.SelectSingleNode("Description").InnerText.Trim();

                                TreeNode subMenuNode2 = new TreeNode();
                                subMenuNode2.Text = queryDescription;
                                // The role code must be recorded here because the node text holds
                                // only the description. Example: Name "reportmenu_role_R1.xml"
                                // with Description "Sales" stores "Sales" → "R1", and
                                // getSelectedOption later builds "role_R1".
                                RolesDictionary.Add(queryDescription, getCode(queryName));
                                subMenuNode2.Tag = "R";
                                subMenuNode2.ImageIndex = 0;
                                subMenuNode2.SelectedImageIndex = 0;
                                nodeRole.Nodes.Add(subMenuNode2);
                            }
                        }
                    }
                }
                reportNodes = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Extracts the code that follows the last underscore in a menu file name, after dropping
        /// the last four characters (for example ".xml"). Example: "reportmenu_oper_OP1.xml" →
        /// "reportmenu_oper_OP1" → "OP1".
        /// </summary>
        private string getCode(string Name)
        {
            try
            {
                // A Name shorter than four characters makes Substring throw
                // ArgumentOutOfRangeException; a null Name throws NullReferenceException.
                string strName = Name.Substring(0, Name.Length - 4);
                // If there is no underscore, LastIndexOf returns -1, so Substring(0) returns the
                // whole trimmed string. If the code itself holds an underscore, only the part
                // after the last one is kept: "reportmenu_comp_A_B.xml" gives "B".
                int lenName = strName.LastIndexOf("_");
                Name = null;
                return strName = strName.Substring(lenName + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Called by Exit and by the Escape key. It clears the cached response and the Attrib
        /// fields, but it closes the form only while clsHelper.sTempVariable is null. NewSrsMenu
        /// sets that variable to "New".
        /// </summary>
        private void CloseForm()
        {
            try
            {
                // dispose all objects
                xmlExistingMenuList = null;
                AttribName = null;
                AttribDescription = null;
                AttribSaveValue = null;

                if (clsHelper.sTempVariable == null)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a Query for object COMQCO with an empty Query element and returns the raw response
        /// text, without parsing it.
        /// </summary>
        private string GetListOfCompanies()
        {
            try
            {
                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMQCO</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlIn.Append("<FunctionXMLIn><Query></Query></FunctionXMLIn></FunctionData></Report>");

                string coResult = clsHelper.callBOQuery(xmlIn.ToString());

                xmlIn = null;

                return coResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a COMFND query on table AdmOperGroup for the GroupCode and Name columns, with
        /// ReturnRows set to 99999, and returns the raw response text.
        /// </summary>
        private string GetListOfGroups()
        {
            try
            {
                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlIn.Append("<FunctionXMLIn><Query><TableName>AdmOperGroup</TableName><ReturnRows>99999</ReturnRows>");
                xmlIn.Append("<Columns><Column>GroupCode</Column><Column>Name</Column></Columns></Query>");
                xmlIn.Append("</FunctionXMLIn></FunctionData></Report>");

                string foResult = clsHelper.callBOQuery(xmlIn.ToString());

                xmlIn = null;

                return foResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request shape as GetListOfGroups, but against table AdmOperator with the Operator
        /// and Name columns; returns the raw response text.
        /// </summary>
        private string GetListOfOperators()
        {
            try
            {

                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Query</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMFND</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                xmlIn.Append("<FunctionXMLIn><Query><TableName>AdmOperator</TableName><ReturnRows>99999</ReturnRows>");
                xmlIn.Append("<Columns><Column>Operator</Column><Column>Name</Column></Columns></Query>");
                xmlIn.Append("</FunctionXMLIn></FunctionData></Report>");

                string opResult = clsHelper.callBOQuery(xmlIn.ToString());

                xmlIn = null;

                return opResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the file name of the selected node and asks the back end whether it exists. The
        /// user is asked to confirm only when it does. The menu is deleted on the server first; the
        /// tree node is removed only if DeleteMenu did not throw. If no node or a folder node is
        /// selected, getSelectedOption throws, and the calling handler shows the error.
        /// </summary>
        private void Delete()
        {
            try
            {
                string fileName = BuildFileName();
                bool MenuExists = checkIfMenuExists(ref fileName);

                if (MenuExists == true)
                {
                    // MessageBoxDefaultButton.Button2 makes "No" the default, so pressing Enter
                    // does not delete. The text comes from clsHelper.getError with code "420060"
                    // and the file name.
                    DialogResult diaResult = MessageBox.Show(clsHelper.getError("420060", fileName), clsHelper.getTranslation("Delete Report Menu", false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (diaResult == DialogResult.Yes)
                    {
                        DeleteMenu(fileName);
                        trvMaintainMenus.SelectedNode.Remove();
                    }
                    else
                    {
                        return;
                    }

                }
                else
                {
                    // The back end reports no such file, so nothing is deleted and the node stays
                    // in the tree.
                    MessageBox.Show(clsHelper.getError("420061", fileName), clsHelper.getTranslation("Report menu", false), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scans the Report entries and stops at the first one whose trimmed Name equals
        /// "reportmenu_system.xml". Reports without a Name element are skipped, and the tree is not
        /// touched.
        /// </summary>
        private void fillExistingAllCompanies()
        {
            try
            {
                XmlNodeList reportNodes = null;
                if (xmlExistingMenuList.SelectNodes("//Query/Report") != null)
                {
                    // Just show the system menu's
                    reportNodes = xmlExistingMenuList.SelectNodes("//Query/Report");
                    foreach (XmlNode reportNode in reportNodes)
                    {
                        if (reportNode.SelectSingleNode("Name") != null && reportNode.SelectSingleNode("Name").InnerText.Trim() == "reportmenu_system.xml")
                        {
                            string queryDescription = reportNode.SelectSingleNode("Name").InnerText.Trim();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the selected node's file name and hands it to the menu designer through the
        /// clsModule.otherReportMenuFileName and clsModule.saveForSaved fields. It then opens
        /// frmMain as an MDI child of clsHelper.frmMainContainer and closes this form. The
        /// constructor call passes no file name, so these fields must be set before the designer is
        /// created.
        /// </summary>
        private void Change()
        {
            try
            {
                // Check if this is a company menu
                string fileName = BuildFileName();
                clsModule.otherReportMenuFileName = fileName;
                clsModule.saveForSaved = true;

                // Close the Menu structure window and open the Menu designer
                if (clsModule.otherReportMenuFileName != null && clsModule.saveForSaved == true)
                {
                    frmMain fmanager = new frmMain(clsHelper.frmMainContainer, true);
                    fmanager.MdiParent = clsHelper.frmMainContainer;

                    fmanager.Show();
                    // This form is closed only after the designer has been shown. If creating or
                    // showing frmMain throws, this form stays open and the handler shows the
                    // error.
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prefixes "reportmenu_" to the part chosen by getSelectedOption. Examples: a System leaf
        /// gives "reportmenu_system", and a Company leaf "ABC - Main" gives "reportmenu_comp_ABC".
        /// If the Tag matches none of the known letters, getSelectedOption returns null and string
        /// concatenation yields just "reportmenu_".
        /// </summary>
        private string BuildFileName()
        {
            try
            {
                string fileName = "reportmenu_";

                fileName += getSelectedOption();

                return fileName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a COMSET Delete request with filetype MF, the given file name in CDATA, and
        /// ValidateOnly N. The returned text is not read, so only an exception from
        /// clsHelper.callBOQuery reaches the caller.
        /// </summary>
        private void DeleteMenu(string SaveValue)
        {
            try
            {
                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Delete</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMSET</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn><SetupComset><Parameters><filetype>MF</filetype>");
                xmlIn.Append("<filename><![CDATA[" + SaveValue + "]]></filename>");

                xmlIn.Append("<ValidateOnly>N</ValidateOnly></Parameters></SetupComset></FunctionParameterXmlIn>");

                xmlIn.Append("<FunctionXMLIn>");
                xmlIn.Append("</FunctionXMLIn></FunctionData></Report>");

                clsHelper.callBOQuery(xmlIn.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the same COMSET request as DeleteMenu, but with method Update and ValidateOnly Y,
        /// and reads //SetupComset/Item/FileExists from the reply. The ref parameter is not
        /// reassigned here.
        /// </summary>
        private bool checkIfMenuExists(ref string fileName)
        {
            try
            {
                bool MenuExists = false;
                StringBuilder xmlIn = new StringBuilder();
                xmlIn.Append("<Report>");
                xmlIn.Append("<FunctionInformation>");
                xmlIn.Append("<FunctionMethod>Update</FunctionMethod>");
                xmlIn.Append("<FunctionObject>COMSET</FunctionObject>");
                xmlIn.Append("</FunctionInformation>");
                xmlIn.Append("<FunctionCredentials>");
                xmlIn.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                xmlIn.Append("<Password/>");
                xmlIn.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                xmlIn.Append("<CompanyPassword/>");
                xmlIn.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                xmlIn.Append("<LogLevel/>");
                xmlIn.Append("<ServiceAccount/>");
                xmlIn.Append("<ExtendedData>");
                xmlIn.Append("<Logon><reporting>Y</reporting></Logon>");
                xmlIn.Append("</ExtendedData>");
                xmlIn.Append("</FunctionCredentials>");
                xmlIn.Append("<FunctionRequest><Printer/><Schema/>");
                xmlIn.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                xmlIn.Append("<ReportName>Customer Query</ReportName>");
                xmlIn.Append("<ReportExtractType/>");
                xmlIn.Append("</FunctionRequest>");
                xmlIn.Append("<FunctionData>");
                xmlIn.Append("<FunctionParameterXmlIn>");
                xmlIn.Append("<SetupComset><Parameters><filetype>MF</filetype>");
                xmlIn.Append("<filename><![CDATA[" + fileName + "]]></filename>");
                xmlIn.Append("<ValidateOnly>Y</ValidateOnly></Parameters></SetupComset>");
                xmlIn.Append("</FunctionParameterXmlIn>");
                xmlIn.Append("<FunctionXMLIn><Update></Update>");
                xmlIn.Append("</FunctionXMLIn></FunctionData></Report>");

                string complyResult = clsHelper.callBOQuery(xmlIn.ToString());

                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.LoadXml(complyResult);

                // If the reply has no FileExists element, SelectSingleNode returns null and this
                // line throws NullReferenceException. The comparison with "Y" is exact: "y" or "
                // Y" counts as not found.
                string MenuFound = xdoc.SelectSingleNode("//SetupComset/Item/FileExists").InnerText.ToString();
                if (MenuFound == "Y")
                {
                    MenuExists = true;
                }
                else
                {
                    MenuExists = false;
                }

                xmlIn = null;
                xdoc = null;
                return MenuExists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps the selected node's Tag to the variable part of the file name and fills the Attrib
        /// fields. The checks are separate ifs, but a Tag holds one value, so at most one branch
        /// runs. Folder and root nodes have no Tag, so ToString throws NullReferenceException on
        /// them, and a null SelectedNode throws as well.
        /// </summary>
        private string getSelectedOption()
        {
            try
            {
                string fileName = null;

                if (trvMaintainMenus.SelectedNode.Tag.ToString() == "S")
                {
                    fileName = "system";
                    AttribName = "ReportMenu";
                    AttribDescription = "System";
                    AttribSaveValue = "reportmenu_system";
                }
                // Company, group and operator leaves carry their code in the text. Example: "ABC -
                // Main" splits into ["ABC", "Main"], giving fileName "comp_ABC" and
                // AttribSaveValue "reportmenu_comp_ABC".
                if (trvMaintainMenus.SelectedNode.Tag.ToString() == "C")
                {
                    fileName = "comp_";
                    string[] result;
                    result = StripSelectedItem(trvMaintainMenus.SelectedNode.Text);
                    fileName += result[0];
                    AttribName = result[1];
                    AttribDescription = result[1];
                    AttribSaveValue = "reportmenu_" + fileName;
                }
                if (trvMaintainMenus.SelectedNode.Tag.ToString() == "G")
                {
                    fileName = "group_";
                    string[] result;
                    result = StripSelectedItem(trvMaintainMenus.SelectedNode.Text);
                    fileName += result[0];
                    AttribName = result[1];
                    AttribDescription = result[1];
                    AttribSaveValue = "reportmenu_" + fileName;
                }
                if (trvMaintainMenus.SelectedNode.Tag.ToString() == "O")
                {
                    fileName = "oper_";
                    string[] result;
                    result = StripSelectedItem(trvMaintainMenus.SelectedNode.Text);
                    fileName += result[0];
                    AttribName = result[1];
                    AttribDescription = result[1];
                    AttribSaveValue = "reportmenu_" + fileName;
                }
                if (trvMaintainMenus.SelectedNode.Tag.ToString() == "R")
                {
                    // The role code is looked up by the node text. A text that is not a key in
                    // RolesDictionary throws KeyNotFoundException. Example: "Sales" → "R1" gives
                    // "role_R1".
                    fileName = "role_" + RolesDictionary[trvMaintainMenus.SelectedNode.Text];
                    AttribName = trvMaintainMenus.SelectedNode.Text;
                    AttribDescription = trvMaintainMenus.SelectedNode.Text;
                    AttribSaveValue = "reportmenu_" + fileName;
                }
                return fileName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits a node text at its first " - " into the part before it and the part after it.
        /// Example: "ABC - Main - Old" → ["ABC", "Main - Old"].
        /// </summary>
        private string[] StripSelectedItem(string ItemToBeStriped)
        {
            try
            {
                string[] ArrItem = new string[2];
                for (int I = 0; I < ItemToBeStriped.Length; I++)
                {
                    if (ItemToBeStriped.Substring(I, 3) == " - ")
                    {
                        ArrItem[0] = ItemToBeStriped.Substring(0, I);
                        ArrItem[1] = ItemToBeStriped.Substring(I + 3);
                        break;
                    }
                }
                ItemToBeStriped = null;
                return ArrItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets clsHelper.sTempVariable to "New" before creating frmOpenOtherMenu and showing it
        /// modally, with this form as owner. This form closes once the dialog returns, whatever the
        /// dialog result.
        /// </summary>
        private void NewSrsMenu()
        {
            try
            {
                clsHelper.sTempVariable = "New";
                frmOpenOtherMenu fOpenOtherMenu = new frmOpenOtherMenu();
                fOpenOtherMenu.ShowDialog(this);
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sets up RootNode as "Menus" with image 0 and attaches it to the tree. The fill methods
        /// then add their folders under this node.
        /// </summary>
        private void BuildTree()
        {
            try
            {
                RootNode.Text = "Menus";
                RootNode.Text = clsHelper.getTranslation(RootNode.Text, false);

                RootNode.Name = "MenuNode";
                RootNode.ImageIndex = 0;
                RootNode.SelectedImageIndex = 0;

                trvMaintainMenus.Nodes.Add(RootNode);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the load steps in order: create the root, fill it from the back end, translate the
        /// captions, then focus the tree. The root is expanded only when it has children, so the
        /// first level of folders is visible on open.
        /// </summary>
        private void FormLoad()
        {
            try
            {
                BuildTree();
                FillTreeView();
                Translate();
                trvMaintainMenus.Focus();

                if (RootNode.Nodes.Count > 0)
                {
                    RootNode.Expand();
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region events

        /// <summary>
        /// Unlike most click handlers, this handler rethrows instead of showing a message box, so a
        /// failed back-end query or a malformed reply escapes the Load event.
        /// </summary>
        private void frmMaintainMenu_Load(object sender, EventArgs e)
        {
            try
            {
                this.FormLoad();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same path as pressing Escape; errors are shown in a message box.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.CloseForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Toolbar Delete; it shares Delete with the Edit menu and the context menu.
        /// </summary>
        private void tsDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.Delete();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Delete", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Toolbar Change; it shares Change with the Edit menu and the context menu.
        /// </summary>
        private void tsChange_Click(object sender, EventArgs e)
        {
            try
            {
                this.Change();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Change", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Toolbar New; errors are shown in a message box.
        /// </summary>
        private void tsAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.NewSrsMenu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on New", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Menu New runs the same code as toolbar New, but rethrows errors instead of showing them.
        /// </summary>
        private void miNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.NewSrsMenu();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Edit → Delete; errors are shown in a message box.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.Delete();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on delete", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// KeyPreview is not set in the designer, so this fires only when the form itself has the
        /// key focus; the tree has its own Escape handler for when it is focused.
        /// </summary>
        private void frmMaintainMenu_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    this.CloseForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Edit → Change; errors are shown in a message box.
        /// </summary>
        private void miChange_Click(object sender, EventArgs e)
        {
            try
            {
                this.Change();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on change", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles Escape while the tree has focus, which the form-level handler does not receive.
        /// </summary>
        private void trvMaintainMenus_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    this.CloseForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Close", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Enables Change and Delete only for leaf nodes, meaning level 2 and deeper. The root
        /// (level 0) and the category folders (level 1) have no Tag, and getSelectedOption cannot
        /// build a file name for them.
        /// </summary>
        private void trvMaintainMenus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Level 1 covers every folder, including Roles, since each is added directly under
                // RootNode.
                if (trvMaintainMenus.SelectedNode.Level == 0 || trvMaintainMenus.SelectedNode.Level == 1)
                {
                    this.tsDelete.Enabled = false;
                    this.miDelete.Enabled = false;
                    this.cmDelete.Enabled = false;
                    this.miChange.Enabled = false;
                    this.cmChange.Enabled = false;
                    this.tsChange.Enabled = false;
                }
                else
                {
                    this.tsDelete.Enabled = true;
                    this.miDelete.Enabled = true;
                    this.cmDelete.Enabled = true;
                    this.cmChange.Enabled = true;
                    this.miChange.Enabled = true;
                    this.tsChange.Enabled = true;
                }

                // Without maintenance rights both Change and Delete are withdrawn.
                if (clsHelper.allowedToMaintainMenu == false)
                {
                    this.tsDelete.Enabled = false;
                    this.miDelete.Enabled = false;
                    this.cmDelete.Enabled = false;
                    this.miChange.Enabled = false;
                    this.cmChange.Enabled = false;
                    this.tsChange.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Context-menu New; like menu New, it rethrows errors instead of showing them.
        /// </summary>
        private void cmNewReportMenu_Click(object sender, EventArgs e)
        {
            try
            {
                this.NewSrsMenu();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Context-menu Change; errors are shown in a message box.
        /// </summary>
        private void cmChange_Click(object sender, EventArgs e)
        {
            try
            {
                this.Change();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Change", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Context-menu Delete; errors are shown in a message box.
        /// </summary>
        private void cmDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.Delete();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on delete", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Moves the selection to the node under the pointer on mouse release. A right-click does
        /// not select a TreeView node on its own, and without this the context-menu commands would
        /// act on the previously selected node.
        /// </summary>
        private void trvMaintainMenus_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Point nodePt = new Point(e.X, e.Y);
                TreeNode nodeClicked = trvMaintainMenus.GetNodeAt(nodePt);
                // A click on empty space returns null and leaves the selection as it was. Setting
                // SelectedNode raises AfterSelect, which updates the Change and Delete items for
                // the new node.
                if (nodeClicked != null)
                    trvMaintainMenus.SelectedNode = nodeClicked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on treeview click", false), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    }
}
