/*
 * Builds the report run form at runtime from a form XML fetched by node name, then sets its
 * standard option check boxes from helper defaults and saved preferences, and enables the Process
 * button. LoadForm drives the sequence. It loads the report control file once, calls ShowRunForm
 * to create the tab control, tab pages and the three buttons, builds the external code once, and
 * then applies preferences and check box states. ResetReportOptions disposes the runtime controls
 * and calls LoadForm again, so that method must be able to run more than once on the same form.
 * Several methods send XML requests with the same credentials envelope through
 * clsHelper.callBOQuery. Among them, GetKeyAreas fetches three summary key codes, and
 * UpdateSHSCTLGroup turns each code into a group box caption and browse target. State is shared
 * through form fields such as tabControl, xmlControl, ReportType, NodeName, TabPageName and the
 * printer and email fields, and through the clsModule output flags.
 */
namespace SRS_Reporting_Services_Server
{
    using SRS_Reporting_Services_Server.ComboCollection;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using BELMEVELReportingService.Classes;
    using SRS_Reporting_Services_Server.Designers.FormCodeDom;

    //----------------------------------------------------------------------'
    //Module frmRunReport
    //
    /// <summary>
    /// Module is used to Run the report.  It has three different Run modes 
    /// Standalone mode, where the form will display by itself and allow for
    /// preference options.
    /// Container mode, where the form will pop up and run will be pressed
    /// once Container will close and its mode will be set to finish.  The user
    /// selection will then be available via the public variables
    /// </summary>
    /// <remarks></remarks>
    public partial class frmRunReport : System.Windows.Forms.Form
    {
        //-----------------------------------------------------------------------
        private void ShowPrint()
        {
            //-----------------------------------------------------------------------
            // Opens up Print dialog
            try
            {
                // Only this dialog's PrinterSettings object is used. It is filled from the stored
                // printer fields, so the server print dialog opens showing the last choices made
                // on this form.
                printDialog = new PrintDialog();
                printDialog.AllowSelection = false;
                printDialog.AllowSomePages = true;
                // An empty PrinterName is not assigned, which leaves the printer name that a new
                // PrinterSettings starts with instead of setting an empty name.
                if (PrinterName != string.Empty)
                {
                    printDialog.PrinterSettings.PrinterName = PrinterName;
                }
                printDialog.PrinterSettings.Copies = PrinterCopies;
                printDialog.PrinterSettings.FromPage = PrinterFromPage;
                printDialog.PrinterSettings.ToPage = PrinterToPage;
                printDialog.PrinterSettings.DefaultPageSettings.Landscape = PrinterLandscape;
                // PrinterRange is kept as an int and cast to the PrintRange enum here, and it is
                // cast back after OK. The stored number must therefore be one of the enum's values
                // for the round trip to keep it.
                printDialog.PrinterSettings.PrintRange = (System.Drawing.Printing.PrintRange)PrinterRange;
                // The server dialog gets the same PrinterSettings instance. The values copied back
                // below are read from that instance, not from anything the dialog returns.
                SRS_Reporting_Services_Server.ServerPrintDialog.frmServerPrintDialog serverPrintDialog = new SRS_Reporting_Services_Server.ServerPrintDialog.frmServerPrintDialog(printDialog.PrinterSettings);
                serverPrintDialog.ShowDialog();
                // The settings go back into the fields only on OK. Any other result keeps the
                // previous printer, copies, page range, orientation and range values.
                if (serverPrintDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    PrinterName = printDialog.PrinterSettings.PrinterName;
                    PrinterCopies = printDialog.PrinterSettings.Copies;
                    PrinterFromPage = printDialog.PrinterSettings.FromPage;
                    PrinterToPage = printDialog.PrinterSettings.ToPage;
                    PrinterLandscape = printDialog.PrinterSettings.DefaultPageSettings.Landscape;
                    PrinterRange = (int)printDialog.PrinterSettings.PrintRange;
                }
                //----------------------
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only ever sets runButton.Enabled to true; nothing in this method disables the button.
        /// </summary>
        private void DisableEnableProcessButton()
        {
            //-----------------------------------------------------------------------
            // Enables the process button
            try
            {
                runButton.Enabled = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Sets the preview, archive and save-preference check boxes in the
        /// grpStandardReportOptions group of the tab named by TabPageName. It copies the archive
        /// and save states into clsModule.OutArchive and clsModule.OutPrefere. When defineOptions
        /// is set, the preview and save boxes both end unchecked and disabled. When saving is
        /// enabled and saveOptionsDefault is set, values stored in the preference XML replace the
        /// helper defaults.
        /// </summary>
        private void SetPreviewCheckBox()
        {
            //-----------------------------------------------------------------------
            // Sets the value of preview report check box
            try
            {
                // get the preview checkbox if this report did not have a preference 
                // then set checked to value in preferences
                if (!hasReportPref)
                {
                    // A null TabPageName skips the block. Each check box is looked up by name
                    // inside the group, and a missing group or box skips only that setting.
                    if (TabPageName != null)
                    {
                        if (tabControl.TabPages[TabPageName].Controls["grpStandardReportOptions"] != null)
                        {
                            GroupBox grpStandardReportOptions = (GroupBox)tabControl.TabPages[TabPageName].Controls["grpStandardReportOptions"];
                            if (grpStandardReportOptions.Controls["stdchkPreviewReport"] != null)
                            {
                                CheckBox chkPreviewReport = (CheckBox)grpStandardReportOptions.Controls["stdchkPreviewReport"];
                                // The helper's preview default is applied only when the report has
                                // no preference of its own, because hasReportPref must be false to
                                // reach this block.
                                chkPreviewReport.Checked = clsHelper.showPreview;
                                if (defineOptions)
                                {
                                    // Define-options mode overrides the preview default, so the
                                    // box can be neither ticked nor changed.
                                    chkPreviewReport.Checked = false;
                                    chkPreviewReport.Enabled = false;
                                }
                            }
                        }
                    }
                }

                // get the Archive checkbox and set checked to value in preferences
                if (TabPageName != null)
                {
                    if (tabControl.TabPages[TabPageName].Controls["grpStandardReportOptions"] != null)
                    {
                        GroupBox grpStandardReportOptions = (GroupBox)tabControl.TabPages[TabPageName].Controls["grpStandardReportOptions"];
                        if (grpStandardReportOptions.Controls["stdchkArchive"] != null)
                        {
                            CheckBox chkArchive = (CheckBox)grpStandardReportOptions.Controls["stdchkArchive"];
                            // Archive starts from the helper's checked flag. It is disabled when
                            // the helper marks archiving as disabled.
                            chkArchive.Checked = clsHelper.archiveReportChecked;
                            chkArchive.Enabled = !clsHelper.archiveReportDisabled;
                            // Records the starting archive state in clsModule so that a value
                            // exists even before any saved preference below replaces it.
                            clsModule.OutArchive = chkArchive.Checked;
                        }
                        if (grpStandardReportOptions.Controls["stdchkSavePreferences"] != null)
                        {
                            CheckBox chkSavePref = (CheckBox)grpStandardReportOptions.Controls["stdchkSavePreferences"];
                            chkSavePref.Checked = clsHelper.saveOptionsChecked;
                            chkSavePref.Enabled = !clsHelper.saveOptionsDisabled;
                            // The save-preference state is mirrored into clsModule in the same way
                            // as archive.
                            clsModule.OutPrefere = chkSavePref.Checked;
                            if (defineOptions)
                            {
                                chkSavePref.Checked = false;
                                chkSavePref.Enabled = false;
                                // The preview box is cleared here as well, whatever hasReportPref
                                // was. In define-options mode it therefore ends off even when the
                                // first block was skipped.
                                CheckBox chkPreviewReport = (CheckBox)grpStandardReportOptions.Controls["stdchkPreviewReport"];
                                chkPreviewReport.Checked = false;
                                chkPreviewReport.Enabled = false;
                            }
                            // Saved check box values are read only when saving is allowed and the
                            // defaults are meant to come from stored preferences.
                            if (!clsHelper.saveOptionsDisabled)
                            {
                                if (clsHelper.saveOptionsDefault)
                                {
                                    //----- Check to see if we have form preferences and load them if so
                                    if (clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms") != null)
                                    {
                                        System.Xml.XmlNode xmlSettings = clsHelper.xmlPreference.SelectSingleNode("//OperatorPreferences/Forms");
                                        // In "DO" scheduler mode, the FormXML element inside the
                                        // schedule's ReportOptions replaces the operator's form
                                        // preferences. If ReportOptions is null, the operator
                                        // preferences stay in use. If FormXML is absent, the
                                        // method returns and keeps the helper defaults. A parse
                                        // error is swallowed and xmlSettings keeps its earlier
                                        // value.
                                        if (schedulerOptions == "DO")
                                        {
                                            try
                                            {
                                                if (srsReportSchedule.ReportOptions != null)
                                                {
                                                    System.Xml.XmlDocument doc = new XmlDocument();
                                                    doc.LoadXml(srsReportSchedule.ReportOptions);
                                                    xmlSettings = doc.DocumentElement.SelectSingleNode("FormXML");
                                                    doc = null;
                                                }
                                                if (xmlSettings == null) return;
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        }
                                        // The lookup path is
                                        // Report[@Id=NodeName]/TabPage[@Name=TabPageName]/GroupBox[@Name='grpStandardReportOptions'].
                                        // For NodeName "SALES01" and TabPageName "tabOptions", it
                                        // selects the Report with Id "SALES01" and, inside it, the
                                        // TabPage named "tabOptions". A missing level leaves the
                                        // defaults.
                                        if (xmlSettings.SelectSingleNode("Report [@Id = '" + NodeName + "']") != null)
                                        {
                                            System.Xml.XmlNode xmlReport = xmlSettings.SelectSingleNode("Report [@Id = '" + NodeName + "']");
                                            if (xmlReport.SelectSingleNode("TabPage [@Name = '" + TabPageName + "']") != null)
                                            {
                                                System.Xml.XmlNode xmlTabPage = xmlReport.SelectSingleNode("TabPage [@Name = '" + TabPageName + "']");
                                                if (xmlTabPage.SelectSingleNode("GroupBox [@Name = 'grpStandardReportOptions']") != null)
                                                {
                                                    System.Xml.XmlNode xmlGroupBox = xmlTabPage.SelectSingleNode("GroupBox [@Name = 'grpStandardReportOptions']");
                                                    // Each saved CheckBox element must carry a Checked
                                                    // attribute whose text Boolean.Parse accepts, such
                                                    // as "True" or "false" (case does not matter). Any
                                                    // other text throws, and the catch below passes the
                                                    // error on.
                                                    System.Xml.XmlNode xmlSavePref = xmlGroupBox.SelectSingleNode("CheckBox [@Name = 'stdchkSavePreferences']");
                                                    chkSavePref = (CheckBox)grpStandardReportOptions.Controls["stdchkSavePreferences"];
                                                    chkSavePref.Checked = Boolean.Parse(xmlSavePref.Attributes.GetNamedItem("Checked").Value);
                                                    clsModule.OutPrefere = chkSavePref.Checked;
                                                    System.Xml.XmlNode xmlArchive = xmlGroupBox.SelectSingleNode("CheckBox [@Name = 'stdchkArchive']");
                                                    // The chkSavePref variable is reused for the archive
                                                    // box, so from this point it refers to
                                                    // stdchkArchive.
                                                    chkSavePref = (CheckBox)grpStandardReportOptions.Controls["stdchkArchive"];
                                                    chkSavePref.Checked = Boolean.Parse(xmlArchive.Attributes.GetNamedItem("Checked").Value);
                                                    clsModule.OutArchive = chkSavePref.Checked;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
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
        /// Clears the email and export fields and the report-preference flag, and asks the helper
        /// to reset options for this node. It then rebuilds the whole form by disposing the four
        /// runtime controls and calling LoadForm again. Finally it reselects the tab that was
        /// active before the rebuild.
        /// </summary>
        private void ResetReportOptions()
        {

            //-----------------------------------------------------------------------
            // Sets the value of Email Options from the preference file this lets
            // the values set in scheduler and setreportdefaults to be returned
            // without having to find them  in a return value
            try
            {
                #region Email Params
                // The tab name is captured before the rebuild because LoadForm creates a new
                // TabControl. The name is looked up in the new control's pages.
                String savedTabPage = tabControl.SelectedTab.Name;
                hasReportPref = false;
                clsHelper.ResetReportOptions(this.NodeName);
                EmailTo = "";
                EmailCC = "";
                EmailBcc = "";
                EmailSubject = "";
                EmailBody = "";
                // Zero is the reset value for both the attachment format and the export type.
                EmailAttachAs = 0;
                ExportType = 0;
                #endregion
                this.Cursor = Cursors.WaitCursor;
                // These four controls are created in ShowRunForm. Disposing them removes them from
                // the form, so the controls LoadForm creates do not sit on top of the old ones.
                this.tabControl.Dispose();
                this.runButton.Dispose();
                this.closeButton.Dispose();
                this.designForm.Dispose();
                LoadForm();
                tabControl.SelectedTab = tabControl.TabPages[savedTabPage];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Sends a Query request keyed by file type CS and the current NodeName. It reads
        /// ProgramName from the reply and opens the help form on ProgramName plus ".htm"; for
        /// example, a ProgramName of "ABC" opens "ABC.htm". If the reply has no ProgramName
        /// element, the null result throws, and the catch passes the error on.
        /// </summary>
        private void GetHelponReport()
        {
            //-----------------------------------------------------------------------
            // Gets report doc from report maintenance
            // and sends it to help
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("<Report>");
                stringBuilder.Append("<FunctionInformation>");
                stringBuilder.Append("<FunctionMethod>Query</FunctionMethod>");
                stringBuilder.Append("<FunctionObject>COMGET</FunctionObject>");
                stringBuilder.Append("</FunctionInformation>");
                stringBuilder.Append("<FunctionCredentials>");
                // The operator code and company ID are wrapped in CDATA sections, so characters
                // such as & or < in them do not break the request XML.
                stringBuilder.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                stringBuilder.Append("<Password/>");
                stringBuilder.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                stringBuilder.Append("<CompanyPassword/>");
                stringBuilder.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                stringBuilder.Append("<LogLevel/>");
                stringBuilder.Append("<ServiceAccount/>");
                stringBuilder.Append("<ExtendedData>");
                stringBuilder.Append("<Logon><reporting>Y</reporting></Logon>");
                stringBuilder.Append("</ExtendedData>");
                stringBuilder.Append("</FunctionCredentials>");
                stringBuilder.Append("<FunctionRequest><Printer/><Schema/>");
                stringBuilder.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                stringBuilder.Append("<ReportName>Customer Query</ReportName>");
                stringBuilder.Append("<ReportExtractType/>");
                stringBuilder.Append("</FunctionRequest>");
                stringBuilder.Append("<FunctionData>");
                stringBuilder.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // NodeName becomes the FileName key of the query, which ties the help lookup to
                // the report node the form was loaded for.
                stringBuilder.Append("<FunctionXMLIn><Query><Key><FileType>CS</FileType><FileName>" + NodeName + "</FileName></Key></Query>");
                stringBuilder.Append("</FunctionXMLIn></FunctionData></Report>");
                System.Xml.XmlDocument xmlRM = new XmlDocument();
                // callBOQuery returns the reply as a string. It is parsed into a document before
                // the ProgramName element is searched for anywhere in it.
                xmlRM.LoadXml(clsHelper.callBOQuery(stringBuilder.ToString()));
                SRS_Reporting_Services_Server.Help.frmHelp myHelp = new SRS_Reporting_Services_Server.Help.frmHelp(xmlRM.SelectSingleNode("//Query/ProgramName").InnerText + ".htm");
                myHelp.ShowInTaskbar = true;
                myHelp.Show();
                xmlRM = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty key text disables all three key filter groups. Otherwise GetKeyAreas fetches
        /// three key area codes, and each code goes to the matching UpdateKeyArea method in order.
        /// </summary>
        private void BuildFormSHSCTL(string SHSCTLText)
        {
            //-----------------------------------------------------------------------
            // Gets stock control file from report maintenance
            // and updates form with items from file header
            try
            {
                if (SHSCTLText == string.Empty)
                {
                    DisableSHSCTLControls();
                    return;
                }
                string[] strKeys = GetKeyAreas(SHSCTLText);
                // A null result means the fetch or parse failed. The groups are then left exactly
                // as ShowRunForm built them.
                if (strKeys == null) return;
                UpdateKeyArea1(strKeys[0]);
                UpdateKeyArea2(strKeys[1]);
                UpdateKeyArea3(strKeys[2]);
                //----------------------
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a Fetch request for table SalHistorySumCtl with the given key and returns a
        /// three-element array holding SummaryKey1 to SummaryKey3. An element missing from the
        /// reply becomes an empty string. For example, a reply holding SummaryKey1 "A" and
        /// SummaryKey3 "G" gives {"A", "", "G"}. Any exception, whether from the call or from
        /// parsing, returns null instead of throwing.
        /// </summary>
        private string[] GetKeyAreas(string SHSCTLText)
        {
            //-----------------------------------------------------------------------
            // Gets stock control file from report maintenance
            // and updates form with items from file header
            try
            {
                // The array always has three slots, so the caller can index 0 to 2 without a
                // length check whenever the result is not null.
                string[] strReturn = new string[3];
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("<Report>");
                stringBuilder.Append("<FunctionInformation>");
                stringBuilder.Append("<FunctionMethod>Fetch</FunctionMethod>");
                stringBuilder.Append("<FunctionObject>COMFCH</FunctionObject>");
                stringBuilder.Append("</FunctionInformation>");
                stringBuilder.Append("<FunctionCredentials>");
                stringBuilder.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                stringBuilder.Append("<Password/>");
                stringBuilder.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                stringBuilder.Append("<CompanyPassword/>");
                stringBuilder.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                stringBuilder.Append("<LogLevel/>");
                stringBuilder.Append("<ServiceAccount/>");
                stringBuilder.Append("<ExtendedData>");
                stringBuilder.Append("<Logon><reporting>Y</reporting></Logon>");
                stringBuilder.Append("</ExtendedData>");
                stringBuilder.Append("</FunctionCredentials>");
                stringBuilder.Append("<FunctionRequest><Printer/><Schema/>");
                stringBuilder.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                stringBuilder.Append("<ReportName>Customer Query</ReportName>");
                stringBuilder.Append("<ReportExtractType/>");
                stringBuilder.Append("</FunctionRequest>");
                stringBuilder.Append("<FunctionData>");
                stringBuilder.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // The caller's key text is placed in the Key element of the Fetch request as
                // given.
                stringBuilder.Append("<FunctionXMLIn><Fetch><TableName>SalHistorySumCtl</TableName><Key>" + SHSCTLText + "</Key></Fetch></FunctionXMLIn></FunctionData></Report>");
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(clsHelper.callBOQuery(stringBuilder.ToString()));
                if (xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey1") != null)
                {
                    strReturn[0] = xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey1").InnerText;
                }
                else
                {
                    strReturn[0] = string.Empty;
                }
                if (xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey2") != null)
                {
                    strReturn[1] = xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey2").InnerText;
                }
                else
                {
                    strReturn[1] = string.Empty;
                }
                if (xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey3") != null)
                {
                    strReturn[2] = xmlDoc.SelectSingleNode("//SalHistorySumCtl/SummaryKey3").InnerText;
                }
                else
                {
                    strReturn[2] = string.Empty;
                }
                return strReturn;
                //----------------------
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Controls.Find with true searches every nested control under the tab control. Only the
        /// first match is used, and only when it is a GroupBox, so a same-named control of another
        /// type is ignored.
        /// </summary>
        private void UpdateKeyArea1(string KeyArea1Name)
        {
            //-----------------------------------------------------------------------
            // Activates group box 1 on the run form if key area 1 is not empty.
            // Updates text in run form with key area 1 name.
            Control[] ctrList;
            GroupBox grpKey1Filter;
            try
            {
                //get groupbox 1 control
                ctrList = tabControl.Controls.Find("grpKey1Filter", true);
                // When no control is named grpKey1Filter, this key area changes nothing on the
                // form.
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        grpKey1Filter = ctrList[0] as GroupBox;

                        //----------------------
                        UpdateSHSCTLGroup(ref grpKey1Filter, KeyArea1Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works the same way as key area 1, but for grpKey2Filter and the second code.
        /// </summary>
        private void UpdateKeyArea2(string KeyArea2Name)
        {
            //-----------------------------------------------------------------------
            // Activates group box 2 on the run form if key area 2 is not empty.
            // Updates text in run form with key area 2 name.
            Control[] ctrList;
            GroupBox grpKey2Filter;
            try
            {
                //get groupbox 2 control
                ctrList = tabControl.Controls.Find("grpKey2Filter", true);
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        grpKey2Filter = ctrList[0] as GroupBox;

                        //----------------------
                        UpdateSHSCTLGroup(ref grpKey2Filter, KeyArea2Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Disables each key filter group that exists as a GroupBox; a missing group is skipped
        /// without error.
        /// </summary>
        private void DisableSHSCTLControls()
        {
            //-----------------------------------------------------------------------
            // Disables the SHSCTL controls if no summary key values were found
            try
            {
                Control[] ctrList;
                ctrList = tabControl.Controls.Find("grpKey1Filter", true);
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        ctrList[0].Enabled = false;
                    }
                }
                ctrList = tabControl.Controls.Find("grpKey2Filter", true);
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        ctrList[0].Enabled = false;
                    }
                }
                ctrList = tabControl.Controls.Find("grpKey3Filter", true);
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        ctrList[0].Enabled = false;
                    }
                }
                //----------------------
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works the same way as key area 1, but for grpKey3Filter and the third code.
        /// </summary>
        private void UpdateKeyArea3(string KeyArea3Name)
        {
            //-----------------------------------------------------------------------
            // Activates group box 3 on the run form if key area 3 is not empty.
            // Updates text in run form with key area 3 name.
            Control[] ctrList;
            GroupBox grpKey3Filter;
            try
            {
                //get groupbox 3 control
                ctrList = tabControl.Controls.Find("grpKey3Filter", true);
                if (ctrList.Length > 0)
                {
                    if (ctrList[0] is GroupBox)
                    {
                        grpKey3Filter = ctrList[0] as GroupBox;

                        //----------------------
                        UpdateSHSCTLGroup(ref grpKey3Filter, KeyArea3Name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets one key filter group from a single code. An empty code blanks the caption and
        /// disables the group. "K" sets the translated caption "Blank" and disables the group. Any
        /// other code enables the group. Codes "A" to "J" then rename the group and point its
        /// browse buttons at a table. An unrecognised code such as "Z" leaves the group enabled
        /// with its existing caption.
        /// </summary>
        private void UpdateSHSCTLGroup(ref GroupBox GroupBox1, string KeyAreaType)
        {
            //-----------------------------------------------------------------------
            // Updates the text in the grp key area group boxes with the key area
            // values from the header of the SHSCTL file
            // Initically disables which ever group boxes match the blank code.
            try
            {	// activate or disable if need be			
                // Trace: "K" gives the caption getTranslation("Blank") and a disabled group; ""
                // gives an empty caption and a disabled group; "C" enables the group and renames
                // it "Order type selection" with the browse target TblSoTypes.
                if (KeyAreaType == "K" || KeyAreaType == string.Empty)
                {
                    GroupBox1.Text = "";
                    if (KeyAreaType == "K")
                    {
                        GroupBox1.Text = clsHelper.getTranslation("Blank", false);
                    }
                    GroupBox1.Enabled = false;
                }
                else
                {
                    GroupBox1.Enabled = true;
                }

                //do rest if required
                switch (KeyAreaType)
                {
                    // "A" is the only case that passes a filter pair. As a result, only
                    // salesperson browse buttons get a filter Tag pointing at the branch browse.
                    case "A":
                        RenameSHSCTLGroup(ref GroupBox1, "Salesperson", "SalSalesperson", "Branch", "SalBranch");
                        break;
                    case "B":
                        RenameSHSCTLGroup(ref GroupBox1, "Branch", "SalBranch", string.Empty, string.Empty);
                        break;
                    case "C":
                        RenameSHSCTLGroup(ref GroupBox1, "Order type", "TblSoTypes", string.Empty, string.Empty);
                        break;
                    case "D":
                        RenameSHSCTLGroup(ref GroupBox1, "Customer class", "TblCustomerClass", string.Empty, string.Empty);
                        break;
                    case "E":
                        RenameSHSCTLGroup(ref GroupBox1, "Geographic area", "SalArea", string.Empty, string.Empty);
                        break;
                    case "F":
                        RenameSHSCTLGroup(ref GroupBox1, "Customer", "ArCustomer", string.Empty, string.Empty);
                        break;
                    case "G":
                        RenameSHSCTLGroup(ref GroupBox1, "Warehouse", "InvWhControl", string.Empty, string.Empty);
                        break;
                    case "H":
                        RenameSHSCTLGroup(ref GroupBox1, "Department", "SalDepartment", string.Empty, string.Empty);
                        break;
                    case "I":
                        RenameSHSCTLGroup(ref GroupBox1, "Product class", "SalProductClassDes", string.Empty, string.Empty);
                        break;
                    case "J":
                        RenameSHSCTLGroup(ref GroupBox1, "Stock code", "InvMaster", string.Empty, string.Empty);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the group caption to the translation of NewName plus " selection". It then sets the
        /// bracketed browse target on each control whose name starts with "brw", and resets each
        /// control whose name starts with "cbo" to its first item. Only direct children of the
        /// group are visited.
        /// </summary>
        private void RenameSHSCTLGroup(ref GroupBox GroupBox1, string NewName, string BrowseName, string BrowseFilter, string BrowseFilterBrowse)
        {
            //-----------------------------------------------------------------------
            // Renames Key area 1 group box with new name and filters any controls that
            // are key area browse buttons. 
            try
            {
                GroupBox1.Text = clsHelper.getTranslation(NewName + " selection", false);
                foreach (Control ctrl in GroupBox1.Controls)
                {
                    if (ctrl.Name.StartsWith("brw"))
                    {
                        if (BrowseName == string.Empty)
                        {
                            // An empty BrowseName hides the browse button instead of renaming it.
                            ctrl.Visible = false;
                        }
                        else
                        {
                            var strCtrlName = ctrl.Name;
                            // Browse control names must contain "[". Otherwise IndexOf returns -1,
                            // Substring throws, and the error propagates. For example,
                            // "brwFrom[ArCustomer]" with the BrowseName "SalBranch" becomes
                            // "brwFrom[SalBranch]".
                            strCtrlName = strCtrlName.Substring(0, strCtrlName.IndexOf("["));
                            ctrl.Name = strCtrlName + "[" + BrowseName + "]";
                            ctrl.Visible = true;
                        }
                        //Reset the filter in case of the salesperson
                        if (BrowseName != string.Empty && BrowseFilterBrowse != string.Empty)
                            ctrl.Tag = "browsefilter=" + BrowseFilter + ";browsefilterbrowse=" + BrowseFilterBrowse;
                        else
                            ctrl.Tag = null;

                    }
                    if (ctrl.Name.StartsWith("cbo"))
                    {
                        // A control named with "cbo" must be a ComboBox with at least one item.
                        // Otherwise the cast gives null, or SelectedIndex 0 is out of range, and
                        // either error propagates.
                        ComboBox CreateString = ctrl as ComboBox;
                        CreateString.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The steps run in this order: the caption is translated, the control file is loaded once,
        /// the form and its controls are built and positioned, the external code is built once, and
        /// then preferences and check box states are applied. ResetReportOptions calls this method
        /// again after disposing the controls.
        /// </summary>
        public void LoadForm()
        {
            try
            {
                TranslateFormItems();        
                this.ComboCollection = new comboCollection();

                // OutPreview starts from the helper's preview default each time the form is
                // loaded.
                clsModule.OutPreview = clsHelper.showPreview;

                if (CheckifControlExistsonServer("Y"))
                {
                    // The control file is fetched only while xmlControl is null. A rebuild from
                    // ResetReportOptions therefore reuses the loaded document and ReportType, and
                    // CallGenQrr runs only on the first load.
                    if (xmlControl == null) { 
                        xmlControl = new System.Xml.XmlDocument();
                        xmlControl.LoadXml(GetControlFile());
                        // When the Control element has no Type attribute, ReportType keeps its
                        // current value.
                        if (xmlControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Type") != null)
                            ReportType = xmlControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Type").Value;
                        if (ReportType == "G")
                            CallGenQrr();
                    }

                    // For a "G" report whose GL report code does not exist, the form closes and
                    // nothing else is built.
                    if (ReportType == "G" && GLReportCodeNotExist) 
                    {
                        this.Close();
                        return;
                    }
                }
                if (clsHelper.printDebug) { clsDebug.WriteDebug("Load frmRunReport completed CheckifControlExistsonServer", System.DateTime.Now.ToString()); }
                ShowRunForm();
                // A new GUID is generated on every call, so each rebuild gives the form a fresh
                // GuidName.
                GuidName = Guid.NewGuid().ToString();

                // Container mode centres the form over ContainerForm. Standalone mode has already
                // been centred on the screen inside ShowRunForm.
                if (!StandAlone) SetRunFormLocationOnContainer();
                this.BringToFront();

                // allCodeDone becomes true only after both steps succeed. A
                // TargetInvocationException is swallowed and leaves the flag false, so the next
                // LoadForm tries again; other exceptions propagate.
                if (!allCodeDone) {
                    try
                    {
                        BuildAndCompileExternalCode();
                        CheckExternalFormLoad();
                        allCodeDone = true;
                    }
                    catch (TargetInvocationException)
                    {
                    }
                }

                // UpdateFormPreference is skipped only when schedulerOptions is "DF". Any other
                // value, including null, runs it.
                if (schedulerOptions != "DF" || schedulerOptions == "PR")
                {
                    UpdateFormPreference();
                }
                // Runs after UpdateFormPreference, so whatever it sets on the standard option
                // check boxes is what the form shows.
                SetPreviewCheckBox();
                DisableEnableProcessButton();
                if (defineOptions)
                {
                    runButton.Enabled = true;
                }
                // Prompt checking runs last, after every tab and control exists, because it
                // searches the finished form for control names.
                if (ReportType == "G")
                    CheckIfPromptsChange();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is called to find any missing report codes from the current form and adding if necessary.
        /// </summary>
        /// <remarks></remarks>
        private void CheckIfPromptsChange()
        {
            // Each report code found in a control name is removed from ListOfReportCodes. Codes
            // that remain after the scan match no control on the form. In that case, the user is
            // offered the form designer, with a message naming the report code from the control
            // file.
            try
            {
                foreach (TabPage tp in tabControl.TabPages)
                {
                    foreach (Control ctrlPage in tp.Controls)
                    {
                        for (int i = 0; i < this.ListOfReportCodes.Count; i++)
                        {
                            // Top-level control names are upper-cased before the comparison, so a
                            // code such as "REGION" matches a control named "txtRegion". Names
                            // inside nested controls are compared as they stand.
                            if (ctrlPage.Name.ToUpper().Contains(ListOfReportCodes[i].ToString()))
                            {
                                ListOfReportCodes.RemoveAt(i);
                                // After a match and removal, scanning stops for this control and
                                // moves on to the next control on the page.
                                break;
                            }
                            else
                            {
                                if (ctrlPage.Controls.Count > 0)
                                {
                                    this.recurseChildControls(ctrlPage);
                                }
                            }
                        }
                    }
                }
                // The prompt is shown only when the control file's Control element carries a Code
                // attribute to name in the message.
                if (ListOfReportCodes.Count > 0)
                {
                    if (xmlControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Code") != null)
                    {
                        // The whole message text, including the code, goes through getTranslation
                        // before it is shown.
                        DialogResult result = MessageBox.Show(clsHelper.getTranslation("The report prompts for report code '" + xmlControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Code").Value + "' has changed.  It is recommended you add the new prompts to the report form." + "\n" + "Would you like to proceed to the form designer?", false), "BELMEVEL Reporting Services", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            // Answering Yes opens the form designer. Answering No leaves the form
                            // as it is.
                            DesignForm();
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
        /// Walks every descendant of the given control and removes any report code contained in a
        /// descendant's name. It recurses into any child that has children of its own.
        /// </summary>
        private void recurseChildControls(Control _Cnt)
        {
            try
            {
                foreach (Control ctrlChild in _Cnt.Controls)
                {
                    for (int i = 0; i < this.ListOfReportCodes.Count; i++)
                    {
                        if (ctrlChild.Name.Contains(ListOfReportCodes[i].ToString()))
                        {
                            ListOfReportCodes.RemoveAt(i);
                        }
                    }
                    if (ctrlChild.Controls.Count > 0)
                    {
                        this.recurseChildControls(ctrlChild);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Releases the references to the form's runtime objects. For a standalone form, it then
        /// sends the operator preferences back to the server.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                this.ComboCollection = null;
                this.xmlForm = null;
                this.NodeName = null;
                this.NodeText = null;
                this.tabControl = null;
                this.designForm = null;
                this.closeButton = null;

                 this._strGetUserDefined = null;

                this.xnGLCompanyList = null;
                this.MaskDoc = null;
                this.ListOfReportCodes = null;
                this.ep = null;
                this.ObjectCollection = null;

                // Only standalone forms save preferences on close.
                if (StandAlone)
                {
                    savePreferenceToServer();
                    if (doneSchedule)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Called by the scheduler. The argument is not read; the method only closes the form.
        /// </summary>
        public void CloseForm(bool bIsScheduler)
        {
            // called by the scheduler.  Here to support resetting of standalone property to false
            this.Close();
        }

        /// <summary>
        /// Sets only the window caption, to NodeText.
        /// </summary>
        private void TranslateFormItems()
        {
            // This form has not been coded to suppor alternate languages
            try
            {
                this.Text = NodeText;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends an Update request with the file type PR whose FunctionXmlIn holds the whole
        /// preference document's outer XML. The reply is not read, and a failure propagates to the
        /// caller.
        /// </summary>
        private void savePreferenceToServer()
        {
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append("<Report>");
                stringBuilder.Append("<FunctionInformation>");
                stringBuilder.Append("<FunctionMethod>Update</FunctionMethod>");
                stringBuilder.Append("<FunctionCode>A1234</FunctionCode>");
                stringBuilder.Append("<FunctionObject>COMSET</FunctionObject>");
                stringBuilder.Append("</FunctionInformation>");
                stringBuilder.Append("<FunctionCredentials>");
                stringBuilder.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                stringBuilder.Append("<Password/>");
                stringBuilder.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                stringBuilder.Append("<CompanyPassword/>");
                stringBuilder.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                stringBuilder.Append("<LogLevel/>");
                stringBuilder.Append("<ServiceAccount/>");
                stringBuilder.Append("<ExtendedData>");
                stringBuilder.Append("<Logon><reporting>Y</reporting></Logon>");
                stringBuilder.Append("</ExtendedData>");
                stringBuilder.Append("</FunctionCredentials>");
                stringBuilder.Append("<FunctionRequest><Printer/><Schema/>");
                stringBuilder.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                stringBuilder.Append("<ReportName>Customer Query</ReportName>");
                stringBuilder.Append("<ReportExtractType/>");
                stringBuilder.Append("</FunctionRequest>");
                stringBuilder.Append("<FunctionData>");
                stringBuilder.Append("<FunctionParameterXmlIn><setupcomset><parameters><filetype>PR</filetype></parameters></setupcomset></FunctionParameterXmlIn>");
                // The preference document is embedded as raw markup, so the request carries the
                // XML elements themselves rather than escaped text.
                stringBuilder.Append("<FunctionXmlIn>" + clsHelper.xmlPreference.OuterXml + "</FunctionXmlIn></FunctionData></Report>");
                clsHelper.callBOQuery(stringBuilder.ToString());
                stringBuilder = null;
                if (clsHelper.printDebug) { clsDebug.WriteDebug("Preference Saved back to the Server", ""); }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Centres the form over the container unless schedulerOptions is "DF" or "PR". For a
        /// container at (100,50) sized 800x600 and a form sized 400x300, the offsets are (200,150)
        /// and the form goes to (300,200). A form larger than the container gets negative offsets
        /// and starts above and to the left of it.
        /// </summary>
        private void SetRunFormLocationOnContainer()
        {
            // ensures that when this form is displayed that it is in the middle of the container form
            try
            {
                if (schedulerOptions == "DF" || schedulerOptions == "PR") { return; }
                Size frmContainerSize = ContainerForm.Size;
                Point frmContainerLocation = ContainerForm.Location;
                Size childSize = Size;
                int xDiff = frmContainerSize.Width - childSize.Width;
                int yDiff = frmContainerSize.Height - childSize.Height;
                int xOffset = xDiff / 2;
                int yOffset = yDiff / 2;
                frmContainerLocation.X += xOffset;
                frmContainerLocation.Y += yOffset;
                // Manual start position makes Windows Forms use the Location set here when the
                // form is shown, instead of choosing its own position.
                StartPosition = FormStartPosition.Manual;
                Location = frmContainerLocation;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the form XML for NodeName and sizes the tab control from its TabSize attribute. It
        /// then places the Design, Process and Close buttons relative to the resulting form size.
        /// Tab pages are added only for TabPage elements that have child nodes.
        /// </summary>
        private void ShowRunForm()
        {
            try
            {
                xmlForm = new System.Xml.XmlDocument();
                xmlForm.LoadXml(clsHelper.GetForm(NodeName));
                System.Xml.XmlNode formNode = xmlForm.SelectSingleNode("//ReportForm/Form");
                // Without a TabSize attribute the tab control defaults to 260 wide.
                System.Drawing.Size formSize = new System.Drawing.Size(260, 10);
                if (formNode.Attributes.GetNamedItem("TabSize") != null)
                {
                    formSize = GetSize(formNode.Attributes.GetNamedItem("TabSize").Value);
                }
                System.Xml.XmlNodeList tabNodes = formNode.SelectNodes("TabPage");
                tabControl = new TabControl();
                tabControl.Size = formSize;
                tabControl.Height = formSize.Height - 20;
                tabControl.Location = new Point(15, 15);
                tabControl.Name = "tabControl";
                this.Controls.Add(tabControl);

                //Resize the form
                formSize.Width += 40;
                formSize.Height += 72;
                this.Size = formSize;

                designForm = new Button();
                designForm.Name = "btnDesignForm";
                designForm.AutoSize = true;
                designForm.Text = clsHelper.getTranslation("Design Form...", false);
                designForm.Location = new Point(15, this.Height - 70);
                designForm.TabIndex = 903;
                designForm.Click += new EventHandler(DesignForm_Click);
                this.Controls.Add(designForm);
                // The design button shows only when the operator may maintain forms, the action is
                // the run menu, and define-options mode is off.
                if (!clsHelper.allowedToMaintainForm) { designForm.Visible = false; }
                if (clsHelper.action != clsHelper.EnumReportAction.actionRunMenu) { designForm.Visible = false; }
                if (defineOptions) { designForm.Visible = false; }

                runButton = new Button();
                runButton.Name = "btnRunButton";
                runButton.Text = clsHelper.getTranslation("Process", false);
                runButton.TabIndex = 904;
                runButton.Location = new Point(this.Size.Width - 190, this.Size.Height - 70);
                runButton.Click += new EventHandler(RunButton_Click);
                // Enter triggers Process and Escape triggers Close through the form's AcceptButton
                // and CancelButton.
                this.AcceptButton = runButton;
                this.Controls.Add(runButton);
                // In define-options mode the Process button reads "Save" instead; its click
                // handler stays the same.
                if (defineOptions) { runButton.Text = clsHelper.getTranslation("Save", false); }

                closeButton = new Button();
                closeButton.Name = "btnCloseButton";
                closeButton.Text = clsHelper.getTranslation("Close", false);
                closeButton.Location = new Point(this.Size.Width - 100, this.Size.Height - 70);
                closeButton.TabIndex = 905;
                closeButton.Click += new EventHandler(closeButton_Click);
                this.CancelButton = closeButton;
                this.Controls.Add(closeButton);
                tabControl.TabPages.Clear();

                foreach (System.Xml.XmlNode tabNode in tabNodes)
                {
                    TabPage tabPage = new TabPage();
                    tabPage.Name = tabNode.Attributes.GetNamedItem("Name").Value;
                    tabPage.Text = clsHelper.getTranslation(tabNode.Attributes.GetNamedItem("Text").Value, false);
                    String outputOptionsname = clsHelper.getTranslation("Output Options", false);
                    // The output options tab is found by comparing translated captions, so it is
                    // recognised only when its Text translates to the same string as "Output
                    // Options".
                    if (tabPage.Text == outputOptionsname) { outputOptionsTabPage = tabPage; }
                    // A TabPage element with no children never becomes a page. If no page is
                    // added, the empty tab control is removed from the form.
                    if (tabNode.HasChildNodes)
                    {
                        tabControl.TabPages.Add(tabPage);
                        AddRunControls(tabNode, ref tabPage);
                        FormLoadDisable(ref tabPage);
                    }

                }

                if (tabControl.TabPages.Count == 0)
                {
                    this.Controls.Remove(tabControl);
                }

                // Only standalone forms are centred on the screen and shown in the taskbar here.
                if (StandAlone)
                {
                    this.SetRunFormLocation();
                    this.ShowInTaskbar = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Centres the form on the full bounds of the primary screen. On a 1920x1080 screen, a
        /// 540x472 form goes to (690,304).
        /// </summary>
        private void SetRunFormLocation()
        {
            try
            {
                Rectangle primaryScreenBounds = Screen.PrimaryScreen.Bounds;
                Size primaryScreenSize = primaryScreenBounds.Size;
                Point primaryScreenLocation = primaryScreenBounds.Location;
                Size childSize = this.Size;
                int xDiff = primaryScreenSize.Width - childSize.Width;
                int yDiff = primaryScreenSize.Height - childSize.Height;
                int xOffset = xDiff / 2;
                int yOffset = yDiff / 2;
                primaryScreenLocation.X += xOffset;
                primaryScreenLocation.Y += yOffset;
                this.Location = primaryScreenLocation;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a tab page's contents in a fixed order: nested GroupBoxes first, then Labels,
        /// then CheckBoxes. Only direct child elements of the tab node are read, and an empty
        /// result adds nothing.
        /// </summary>
        private void AddRunControls(System.Xml.XmlNode TabNode, ref TabPage tabPage)
        {
            try
            {
                if (TabNode.SelectNodes("GroupBox") != null)
                {
                    // The group boxes are built by AddRunGroupBox, which receives the tab page by
                    // reference.
                    AddRunGroupBox(TabNode.SelectNodes("GroupBox"), ref tabPage);
                }
                if (TabNode.SelectNodes("Label") != null)
                {
                    System.Xml.XmlNodeList nList = TabNode.SelectNodes("Label");
                    foreach (System.Xml.XmlNode node in nList)
                    {
                        Label tLabel = AddRunLabel(node);
                        tabPage.Controls.Add(tLabel);
                        tLabel = null;
                    }
                }
                if (TabNode.SelectNodes("CheckBox") != null)
                {
                    System.Xml.XmlNodeList nList = TabNode.SelectNodes("CheckBox");
                    foreach (System.Xml.XmlNode node in nList)
                    {
                        CheckBox tCheck = AddRunCheckBox(node);
                        tabPage.Controls.Add(tCheck);
                        tCheck = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Does the same work as the tab page version for a group box node. It uses the same order
        /// of nested groups, labels and check boxes, but adds each control to the group box.
        /// </summary>
        private void AddRunControls(System.Xml.XmlNode GroupNode, ref GroupBox groupBox)
        {
            try
            {
                if (GroupNode.SelectNodes("GroupBox") != null)
                {
                    // Nested group boxes are passed to AddRunGroupBox with this group box, so
                    // groups can contain further groups to any depth the XML gives.
                    AddRunGroupBox(GroupNode.SelectNodes("GroupBox"), ref groupBox);
                }
                if (GroupNode.SelectNodes("Label") != null)
                {
                    foreach (System.Xml.XmlNode node in GroupNode.SelectNodes("Label"))
                    {
                        Label tLabel = AddRunLabel(node);
                        groupBox.Controls.Add(tLabel);
                        tLabel = null;
                    }
                }
                if (GroupNode.SelectNodes("CheckBox") != null)
                {
                    foreach (System.Xml.XmlNode node in GroupNode.SelectNodes("CheckBox"))
                    {
                        CheckBox tCheck = AddRunCheckBox(node);
                        groupBox.Controls.Add(tCheck);
                        tCheck = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
