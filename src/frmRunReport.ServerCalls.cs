/*
 * Prepares the report form's server-side state. It fills a fixed-index table of operator and
 * company values, and finds and runs externally defined form and control events declared in the
 * form XML. It queries the business object for a GL report's options and mask. It also asks the
 * reporting service for a template's parameters and builds a parameter tab from them. Lookups from
 * that tab come back through c_QueryEvent, which uses the service client created in
 * CheckReportStatus, so CheckReportStatus runs before any lookup can fire. xmlForm, MaskDoc, ep,
 * client and browseForm are shared across these methods.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SYSPROSRSServer;
using BELMEVELCrystalGuiClient;
using BELMEVELCrystalGuiClient.Classes;
using SRS_Reporting_Services_Server.SRSPerformance;
using SRSReportSchedule = BELMEVELReportingService.Classes.SRSReportSchedule;
using SRS_Reporting_Services_Server.Designers.FormCodeDom;

namespace SRS_Reporting_Services_Server
{
    public partial class frmRunReport : Form
    {
        #region Methods

        /// <summary>
        /// Copies 120 values into SystemVariables slots 0 to 119 by fixed index. The index is the
        /// contract with whatever reads the table, so inserting or reordering a line shifts every
        /// later slot. SystemVariables is not allocated here and must already hold at least 120
        /// entries, or the indexer throws and the catch rethrows.
        /// </summary>
        private void CreateSystemVariables()
        {
            try
            {
                // Slots 0 to 8 hold operator and company identity. Later slots are mostly company
                // profile settings, mixed with a few helper values such as 15, 16, 19, 20, 103,
                // 106 and 118.
                this.SystemVariables[00] = clsHelper.operatorNetCode;
                this.SystemVariables[01] = clsHelper.operatorName;
                this.SystemVariables[02] = clsHelper.operatorEmail;
                this.SystemVariables[03] = clsHelper.operatorLocation;
                this.SystemVariables[04] = clsHelper.operatorCode;
                this.SystemVariables[05] = clsHelper.operatorGroup;
                this.SystemVariables[06] = clsHelper.languageCode;
                this.SystemVariables[07] = clsHelper.companyId;
                this.SystemVariables[08] = clsHelper.companyName;
                this.SystemVariables[09] = SRS_COMPRF.AR.General.InvoiceAgeingMethod;
                this.SystemVariables[10] = SRS_COMPRF.AR.General.ForeignCurrencySalesRequired;
                this.SystemVariables[11] = SRS_COMPRF.INV.General.FIFOValuation;
                this.SystemVariables[12] = SRS_COMPRF.INV.General.CostingPerWarehouse;
                this.SystemVariables[13] = SRS_COMPRF.ASS.General.CurrentFinancialYear;
                this.SystemVariables[14] = SRS_COMPRF.ASS.General.CurrentFinancialMonth;
                this.SystemVariables[15] = clsHelper.operatorDefaultWh;
                this.SystemVariables[16] = clsHelper.operatorDefaultWhDesc;
                this.SystemVariables[17] = SRS_COMPRF.GEN.General.CurrentLedgerYear;
                this.SystemVariables[18] = SRS_COMPRF.GEN.General.CurrentLedgerMonth;
                this.SystemVariables[19] = clsHelper.localCurrencyCode;
                this.SystemVariables[20] = clsHelper.localCurrencyDescription;
                this.SystemVariables[21] = SRS_COMPRF.ASS.Options.SubAssetsAllowed;
                this.SystemVariables[22] = SRS_COMPRF.INV.General.ApplyWhBOMCosts;
                this.SystemVariables[23] = SRS_COMPRF.CB.General.CbCurrentFinYear;
                this.SystemVariables[24] = SRS_COMPRF.CB.General.CbCurrentFinMonth;
                this.SystemVariables[25] = SRS_COMPRF.AP.General.APCurrentFinYear;
                this.SystemVariables[26] = SRS_COMPRF.AP.General.APCurrentFinMonth;
                this.SystemVariables[27] = SRS_COMPRF.AR.General.ARCurrentFinYear;
                this.SystemVariables[28] = SRS_COMPRF.AR.General.ARCurrentFinMonth;
                this.SystemVariables[29] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.StockControlLevel;
                this.SystemVariables[30] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ECCInstalled;
                this.SystemVariables[31] = SRS_COMPRF.GEN.BudgetDescriptions.Budget1;
                this.SystemVariables[32] = SRS_COMPRF.GEN.BudgetDescriptions.Budget2;
                this.SystemVariables[33] = SRS_COMPRF.GEN.BudgetDescriptions.Budget3;
                this.SystemVariables[34] = SRS_COMPRF.GEN.BudgetDescriptions.Budget4;
                this.SystemVariables[35] = SRS_COMPRF.GEN.BudgetDescriptions.Budget5;
                this.SystemVariables[36] = SRS_COMPRF.GEN.BudgetDescriptions.Budget6;
                this.SystemVariables[37] = SRS_COMPRF.GEN.BudgetDescriptions.Budget7;
                this.SystemVariables[38] = SRS_COMPRF.GEN.BudgetDescriptions.Budget8;
                this.SystemVariables[39] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ReleasePrompt;
                this.SystemVariables[40] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.RevisionPrompt;
                this.SystemVariables[41] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ShortRevisionPrompt;
                this.SystemVariables[42] = SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ShortReleasePrompt;
                this.SystemVariables[43] = SRS_COMPRF.RQP.General.DefaultPeriodSize;
                this.SystemVariables[44] = SRS_COMPRF.RQP.General.FirstDayOfWeek;
                this.SystemVariables[45] = SRS_COMPRF.RQP.General.NoDaysInPeriod;
                // Slots 46 and 47 hold translated caption text rather than company settings.
                this.SystemVariables[46] = clsHelper.Translation.General.SelectAll;
                this.SystemVariables[47] = clsHelper.Translation.General.DeSelectAll;
                this.SystemVariables[48] = SRS_COMPRF.RMA.UserDefined.UserDefHeaderDetail;
                this.SystemVariables[49] = SRS_COMPRF.RMA.UserDefined.UserDefDetail1;
                this.SystemVariables[50] = SRS_COMPRF.RMA.UserDefined.UserDefDetail2;
                this.SystemVariables[51] = SRS_COMPRF.INV.General.CostingMethod;
                this.SystemVariables[52] = SRS_COMPRF.WIP.General.WIPCurrentFinYear;
                this.SystemVariables[53] = SRS_COMPRF.WIP.General.WIPCurrentFinMonth;
                this.SystemVariables[54] = SRS_COMPRF.INV.General.INVCurrentFinYear;
                this.SystemVariables[55] = SRS_COMPRF.INV.General.INVCurrentFinMonth;
                this.SystemVariables[56] = SRS_COMPRF.CB.General.DefaultBank;
                this.SystemVariables[57] = SRS_COMPRF.BOM.General.ActivityBasedCostingRequired;
                this.SystemVariables[58] = SRS_COMPRF.WIP.General.UseManufacturingUM;
                this.SystemVariables[59] = SRS_COMPRF.RQP.General.ConsolidateSelectedWH;
                this.SystemVariables[60] = SRS_COMPRF.AP.General.APCheckPrintRequirements;
                this.SystemVariables[61] = SRS_COMPRF.SO.General.OrderTypeDescription;
                this.SystemVariables[62] = SRS_COMPRF.SO.General.AlternateKeyDescription;
                this.SystemVariables[63] = SRS_COMPRF.SO.Details.ShippingInstructions;
                this.SystemVariables[64] = SRS_COMPRF.SO.Details.SpecialInstructions;
                this.SystemVariables[65] = SRS_COMPRF.SO.Details.UserDefined;
                this.SystemVariables[66] = SRS_COMPRF.INV.General.YearEndDate1;
                this.SystemVariables[67] = SRS_COMPRF.INV.General.YearEndDate2;
                this.SystemVariables[68] = SRS_COMPRF.INV.General.YearEndDate3;
                this.SystemVariables[69] = SRS_COMPRF.INV.General.YearEndDate4;
                this.SystemVariables[70] = SRS_COMPRF.INV.General.YearEndDate5;
                this.SystemVariables[71] = SRS_COMPRF.INV.General.DefaultForecastCalendar;
                this.SystemVariables[72] = SRS_COMPRF.INV.General.UserDefinedField1;
                this.SystemVariables[73] = SRS_COMPRF.INV.General.UserDefinedField2;
                this.SystemVariables[74] = SRS_COMPRF.POSetup.General.CurrentFinancialYear;
                this.SystemVariables[75] = SRS_COMPRF.POSetup.General.CurrentFinancialMonth;
                this.SystemVariables[76] = SRS_COMPRF.INV.General.InventoryIntegratedFlag;
                this.SystemVariables[77] = SRS_COMPRF.INV.General.MovementGlCodesPrompt;
                this.SystemVariables[78] = SRS_COMPRF.INV.General.MovCreditGlCodesPrompt;
                this.SystemVariables[79] = SRS_COMPRF.INV.General.MultipleBins;
                this.SystemVariables[80] = SRS_COMPRF.CMS.UserDefinedPrompts.ActField1;
                this.SystemVariables[81] = SRS_COMPRF.CMS.UserDefinedPrompts.ActField2;
                this.SystemVariables[82] = SRS_COMPRF.CMS.UserDefinedPrompts.ActField3;
                this.SystemVariables[83] = SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ForecastToUseInDemand;
                this.SystemVariables[84] = SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ApplyGrossReqRuleForDemand;
                this.SystemVariables[85] = SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.IncludeDependantDemand;
                this.SystemVariables[86] = SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ApplyBatchingRuleToCalcMaximum;
                this.SystemVariables[87] = SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.PeriodToUse;
                this.SystemVariables[88] = SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.ComparisonType;
                this.SystemVariables[89] = SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.ForecastToUse;
                this.SystemVariables[90] = SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.MonthsToCompare;
                this.SystemVariables[91] = SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.MovingAverageMonths;
                this.SystemVariables[92] = SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.SnapshotMonths;
                this.SystemVariables[93] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation1;
                this.SystemVariables[94] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation2;
                this.SystemVariables[95] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation3;
                this.SystemVariables[96] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation4;
                this.SystemVariables[97] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation5;
                this.SystemVariables[98] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation6;
                this.SystemVariables[99] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation7;
                this.SystemVariables[100] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation8;
                this.SystemVariables[101] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation9;
                this.SystemVariables[102] = SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation10;
                this.SystemVariables[103] = clsHelper.NationalityCode;
                this.SystemVariables[104] = SRS_COMPRF.AR.ARSetup.PrevPeriod1MonthEndDate;
                this.SystemVariables[105] = SRS_COMPRF.AR.ARSetup.PrevPeriod2MonthEndDate;
                this.SystemVariables[106] = clsHelper.shortDateFormat;
                this.SystemVariables[107] = SRS_COMPRF.BOM.General.AlternateRoutingsRequired;
                this.SystemVariables[108] = SRS_COMPRF.INV.General.ActualCosting;
                this.SystemVariables[109] = SRS_COMPRF.GEN.GlIntegration.APIntegrationLevel;
                this.SystemVariables[110] = SRS_COMPRF.GEN.GlIntegration.ARIntegrationLevel;
                this.SystemVariables[111] = SRS_COMPRF.GEN.GlIntegration.AssetsIntegrationLevel;
                this.SystemVariables[112] = SRS_COMPRF.GEN.GlIntegration.CashBookIntegrationLevel;
                this.SystemVariables[113] = SRS_COMPRF.GEN.GlIntegration.InventoryIntegrationLevel;
                this.SystemVariables[114] = SRS_COMPRF.GEN.GlIntegration.WIPIntegrationLevel;
                this.SystemVariables[115] = SRS_COMPRF.TaxOptions.General.TaxSystem;
                this.SystemVariables[116] = SRS_COMPRF.TaxOptions.General.ECVatSystem;
                this.SystemVariables[117] = SRS_COMPRF.TaxOptions.General.CanadianGst;
                this.SystemVariables[118] = clsHelper.CompanyDate;
                // This is the highest slot. A new variable appended after it takes index 120 and
                // needs a SystemVariables table of at least 121 entries.
                this.SystemVariables[119] = SRS_COMPRF.GEN.General.NoGLPeriods;

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Walks ReportForm/Events/Controls/Form/Load in xmlForm. When the Load node has an
        /// EventName attribute, its trimmed value is handed to ep and run. A missing node at any
        /// level returns quietly. Unlike ExecuteExternalEvent, exceptions from RunCodeAllOnly are
        /// not swallowed here and propagate to the caller.
        /// </summary>
        private void CheckExternalFormLoad()
        {
            try
            {
                // In this file FormHasEvents is set only by CheckExternalEvent. At least one
                // successful control-event check must come first, or the form's Load event is
                // never looked up.
                if (FormHasEvents == false) return;

                XmlNode EventsNode = null;
                // The leading '//' finds ReportForm at any depth. Each node is tested for null
                // before it is kept, so a form without an Events section simply has no load event.
                if (xmlForm.SelectSingleNode("//ReportForm/Events/Controls") == null) return;
                EventsNode = xmlForm.SelectSingleNode("//ReportForm/Events/Controls");

                XmlNode FormNameNode = null;
                if (EventsNode.SelectSingleNode("Form") == null) return;
                FormNameNode = EventsNode.SelectSingleNode("Form");

                XmlNode MethodName = null;
                if (FormNameNode.SelectSingleNode("Load") == null) return;
                MethodName = FormNameNode.SelectSingleNode("Load");

                if (MethodName.Attributes.GetNamedItem("EventName") != null)
                {
                    // The name is trimmed so surrounding whitespace in the XML attribute does not
                    // become part of the event name passed to ep.
                    ep.EventName = MethodName.Attributes.GetNamedItem("EventName").Value.Trim();
                    ep.RunCodeAllOnly();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns true only when Events/Controls/&lt;ControlName&gt;/&lt;ControlEventName&gt;
        /// exists and carries an EventName attribute. The two names are used directly as relative
        /// XPath steps. A true result also sets FormHasEvents, which nothing here resets to false.
        /// A null ControlName throws from Contains, and the catch rethrows it.
        /// </summary>
        private bool CheckExternalEvent(string ControlName, string ControlEventName)
        {
            try
            {
                // '*' is not legal in an XML element name and is the XPath wildcard. So a control
                // named "Rate*" is looked up as "RateAsterix", the spelling the node must have in
                // the form XML.
                if (ControlName.Contains("*"))
                    ControlName = ControlName.Replace("*", "Asterix");

                XmlNode EventsNode = null;
                if (xmlForm.SelectSingleNode("//ReportForm/Events/Controls") == null) return false;
                EventsNode = xmlForm.SelectSingleNode("//ReportForm/Events/Controls");

                XmlNode ControlNameNode = null;
                if (EventsNode.SelectSingleNode(ControlName) == null) return false;
                ControlNameNode = EventsNode.SelectSingleNode(ControlName);

                XmlNode MethodName = null;
                if (ControlNameNode.SelectSingleNode(ControlEventName) == null) return false;

                MethodName = ControlNameNode.SelectSingleNode(ControlEventName);
                if (MethodName.Attributes.GetNamedItem("EventName") == null) return false;
                // Setting this flag as a side effect is what later lets CheckExternalFormLoad run
                // the form's Load event.
                FormHasEvents = true;
                return true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Runs the named event through ep. It does nothing when ep is null. ep.EventName keeps
        /// this name afterwards.
        /// </summary>
        private void ExecuteExternalEvent(string EventName)
        {
            try
            {
                if (ep != null)
                {
                    ep.EventName = EventName;
                    try
                    {
                        // Exceptions wrapped in TargetInvocationException are discarded, so a
                        // failure inside the invoked event code does not reach the caller. Any
                        // other exception goes to the outer catch and is rethrown.
                        ep.RunCodeAllOnly();
                    }
                    catch (TargetInvocationException) { }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Reports whether MaskDoc contains a Mask element under GLReportReader/QueryOptions,
        /// matched at any depth. MaskDoc is assigned in CallGenQrr, so that call must come first.
        /// After a failed load there, MaskDoc is an empty document and this returns false.
        /// </summary>
        private bool HasMask()
        {
            try
            {
                if (MaskDoc.SelectSingleNode("//GLReportReader/QueryOptions/Mask") != null) return true;
                else return false;
            }
            catch (Exception ex) { throw ex; }
        }

        ///GL REPORT LIST
        ///
        private void CallGenQrr()
        {
            // Builds a Query request for the GENQRR business object and sends it through
            // clsHelper.callBOQuery. The reply is loaded into MaskDoc. From the reply it takes the
            // company and currency lists. It also collects the names of QueryOptions children that
            // ValidateXmlElement does not reject into ListOfReportCodes. If the reply cannot be
            // loaded, it shows the error, sets GLReportCodeNotExist and returns before
            // ListOfReportCodes is rebuilt.
            try
            {

                StringBuilder sbGenQrr = new StringBuilder();
                sbGenQrr.Append("<Report>");
                sbGenQrr.Append("<FunctionInformation>");
                sbGenQrr.Append("<FunctionMethod>Query</FunctionMethod>");
                sbGenQrr.Append("<FunctionObject>GENQRR</FunctionObject>");
                sbGenQrr.Append("</FunctionInformation>");
                sbGenQrr.Append("<FunctionCredentials>");
                // Operator code and company id are wrapped in CDATA, so characters such as '&' or
                // '<' in them do not produce malformed XML. The language code is inserted as-is.
                sbGenQrr.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                sbGenQrr.Append("<Password/>");
                sbGenQrr.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                sbGenQrr.Append("<CompanyPassword/>");
                sbGenQrr.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                sbGenQrr.Append("<LogLevel/>");
                sbGenQrr.Append("<ServiceAccount/>");

                sbGenQrr.Append("<ExtendedData>");
                sbGenQrr.Append("<Logon>");
                sbGenQrr.Append("<reporting>Y</reporting>");
                sbGenQrr.Append("</Logon>");
                sbGenQrr.Append("</ExtendedData>");
                sbGenQrr.Append("</FunctionCredentials>");
                sbGenQrr.Append("<FunctionRequest>");
                sbGenQrr.Append("<Printer/>");
                sbGenQrr.Append("<Schema/>");
                sbGenQrr.Append("<RouteTo>");
                sbGenQrr.Append("<Person>ADMIN</Person>");
                sbGenQrr.Append("</RouteTo>");
                sbGenQrr.Append("<ReportName>Customer Query</ReportName>");
                sbGenQrr.Append("<ReportExtractType/>");
                sbGenQrr.Append("</FunctionRequest>");
                sbGenQrr.Append("<FunctionData>");
                sbGenQrr.Append("<FunctionParameterXmlIn>");
                sbGenQrr.Append("<D>try</D>");
                sbGenQrr.Append("</FunctionParameterXmlIn>");
                sbGenQrr.Append("<FunctionXMLIn>");

                sbGenQrr.Append("<Query>");

                sbGenQrr.Append("<ReportCode>");
                // The report code is the Code attribute of ReportControl/Control in xmlControl. If
                // that node or attribute is missing, a NullReferenceException is thrown and
                // rethrown by the outer catch.
                sbGenQrr.Append(xmlControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Code").Value);
                sbGenQrr.Append("</ReportCode>");

                sbGenQrr.Append("<Option>");
                sbGenQrr.Append("<ReportCurrency>$</ReportCurrency>");
                sbGenQrr.Append("<RequestPrompts>Y</RequestPrompts>");
                sbGenQrr.Append("</Option>");

                sbGenQrr.Append("</Query>");
                sbGenQrr.Append("</FunctionXMLIn>");
                sbGenQrr.Append("</FunctionData>");
                sbGenQrr.Append("</Report>");

                // A fresh document is created before loading. A failed load therefore leaves an
                // empty MaskDoc rather than the previous reply, and HasMask then returns false.
                MaskDoc = new XmlDocument();
                // LoadXml throws when the reply is not well-formed XML, which is what sends
                // control into the error branch below.
                try { MaskDoc.LoadXml(clsHelper.callBOQuery(sbGenQrr.ToString())); }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "BELMEVEL Reporting Services", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GLReportCodeNotExist = true;
                    return;
                }
                // These paths have no leading '//', so they only match when GLReportReader is the
                // root element. SelectNodes keeps every AvailableCompanies element, not just the
                // first. When the element is absent, the field keeps whatever value it already
                // had.
                if (MaskDoc.SelectSingleNode(@"GLReportReader/QueryOptions/AvailableCompanies") != null)
                    xnGLCompanyList = MaskDoc.SelectNodes(@"GLReportReader/QueryOptions/AvailableCompanies");

                if (MaskDoc.SelectSingleNode(@"GLReportReader/QueryOptions/AvailableCurrencies") != null)
                    xnCurrencyList = MaskDoc.SelectNodes(@"GLReportReader/QueryOptions/AvailableCurrencies");

                // The list is rebuilt on each successful call, so codes from an earlier reply do
                // not accumulate.
                this.ListOfReportCodes = new ArrayList();
                XmlNode MyNode = null;

                if (MaskDoc.SelectSingleNode("GLReportReader/QueryOptions") != null)
                    MyNode = MaskDoc.SelectSingleNode("GLReportReader/QueryOptions");

                if (MyNode != null)
                foreach (XmlNode node in MyNode)
                {
                    if (this.ValidateXmlElement(node.Name))
                    {
                        this.ListOfReportCodes.Add(node.Name.ToUpper());
                    }
                }

                // Copies the company list and ReportType into clsHelper's shared fields, where
                // other code can read them without this form.
                clsHelper.xnGLCompanyList = xnGLCompanyList;
                clsHelper.ReportType = ReportType;

                MyNode = null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// A case-insensitive deny list. It returns false for the nine option element names of the
        /// GL query reply and true for every other name, including an empty string. For example,
        /// "MaskValue" lowers to "maskvalue" and is rejected, while "Ledger" is accepted. A null
        /// name throws from ToLower.
        /// </summary>
        private bool ValidateXmlElement(string ElementName)
        {
            try
            {
                bool isValid = true;

                switch (ElementName.ToLower())
                {
                    case "reportcode":
                        isValid = false;
                        break;
                    case "reportcurrency":
                        isValid = false;
                        break;
                    case "reporttotalonly":
                        isValid = false;
                        break;
                    case "reportzeroonly":
                        isValid = false;
                        break;
                    case "availablecompanies":
                        isValid = false;
                        break;
                    case "availablecurrencies":
                        isValid = false;
                        break;
                    case "filter":
                        isValid = false;
                        break;
                    case "maskvalue":
                        isValid = false;
                        break;
                    case "mask":
                        isValid = false;
                        break;
                }
                return isValid;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Creates a new service client and initializes it against the configured reporting service
        /// address. It then sends the form's parameter XML, template name and database settings to
        /// CheckReportCrystalParameters. An initialization error, a null result or a returned error
        /// message each disable Run, show a message and close the form. If the report can continue
        /// and has parameters, a parameter tab is built and inserted. If it cannot continue, Run is
        /// disabled but the form stays open.
        /// </summary>
        private void CheckReportStatus()
        {
            try
            {
                // Read before the client is created. A missing control node fails before any
                // service call is made.
                var controlNode = this.GetControlNode();

                client = new SYSPROSRSServer_Class();
                var resultFromServer = client.InitializeService(clsSRSPerformance.SRSServiceAddress, "");

                // Initialization reports failure in its returned text rather than by throwing. Any
                // reply containing "ERROR" is treated as failure.
                if (resultFromServer.Contains("ERROR"))
                {
                    runButton.Enabled = false;
                    // The first seven characters of the reply are dropped before the rest is
                    // translated and shown with the fixed hint text.
                    MessageBox.Show(clsHelper.getTranslation(resultFromServer.Substring(7) + Environment.NewLine + "This is often an indication that either :" + Environment.NewLine + Environment.NewLine + "1. The BELMEVEL Reporting Host Service is not running on the server, or" + Environment.NewLine + "2. The Reporting Service address in the System Setup has not been correctly defined.", false), clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    // Return right after Close so no later step runs with a client that failed to
                    // initialize.
                    this.Close();
                    return;
                }

                var xnFormXml = this.GetDynamicXmlNode();
                // A missing node or empty markup is sent as null rather than an empty string.
                string formXml = (xnFormXml != null) && (!string.IsNullOrEmpty(xnFormXml.OuterXml)) ? xnFormXml.OuterXml : null;

                // The control node must carry a Template attribute, or a NullReferenceException
                // reaches the outer catch.
                var templateFile = controlNode.Attributes.GetNamedItem("Template").Value;

                var serverClientParameterList = client.CheckReportCrystalParameters(clsHelper.OperatorCodeToUse,
                            clsHelper.operatorCode,
                            clsHelper.companyId, formXml, templateFile, 
                            clsSRSPerformance.DBName, 
                            clsSRSPerformance.DBSchema);

                if (serverClientParameterList == null)
                {
                    runButton.Enabled = false;
                    MessageBox.Show(clsHelper.getTranslation("Unable to determine the Crystal report parameters. This is often an indication that the report could not be found.", false), clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }

                if(!string.IsNullOrEmpty(serverClientParameterList.ExceptionErrorMessage))
                {
                    runButton.Enabled = false;
                    MessageBox.Show(serverClientParameterList.ExceptionErrorMessage, clsHelper.getTranslation("Contact Administrator", false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }

                // When ReportCanContinue is true but the parameter list is empty, no tab is added
                // and Run stays as it was.
                if (serverClientParameterList.ReportCanContinue)
                {
                    if (serverClientParameterList.ClientParameterList.Count > 0)
                    {
                        // LoadUserInterface returns a group box of generated controls.
                        // SetCompanyIdForParameters then passes the company id and c_QueryEvent to
                        // the parameters, which is how parameter lookups reach this form.
                        var groupBox = GuiGeneratorHelper.LoadUserInterface(
                                        serverClientParameterList.ClientParameterList,
                                        false);

                        GuiGeneratorHelper.SetCompanyIdForParameters(serverClientParameterList.ClientParameterList, 
                                        clsHelper.companyId, 
                                        new QueryEventHandler(c_QueryEvent));

                        groupBox.Name = "panelCrystalParameters";

                        var tabPageCrystalParameters = new TabPage(clsHelper.getTranslation("Crystal Parameters", false));
                        tabPageCrystalParameters.Name = "tabPageCrystalParameters";

                        // Translation happens after the controls are generated and before the box
                        // is shown, so generated captions appear in the operator's language.
                        TranslateControl(groupBox);

                        tabPageCrystalParameters.Controls.Add(groupBox);
                        // When an output options page exists, its TabIndex value is used as the
                        // insert position in TabPages, placing the new page there. Otherwise the
                        // page is appended at the end.
                        if (outputOptionsTabPage != null)
                        {
                            tabControl.TabPages.Insert(outputOptionsTabPage.TabIndex, tabPageCrystalParameters);
                        }
                        else
                        {
                            tabControl.TabPages.Add(tabPageCrystalParameters);
                        }

                        // The new page is selected during the width adjustment. The first page is
                        // then re-selected, so the form still opens on page 0.
                        tabControl.SelectTab(tabPageCrystalParameters);

                        AdjustUiControlsForCrystalTabPage(serverClientParameterList.ClientParameterList);
                        
                        tabControl.SelectedTab = tabControl.TabPages[0];
                    }
                }
                else
                {
                    runButton.Enabled = false;
                    MessageBox.Show(clsHelper.getTranslation(string.Format("The report '{0}' has dynamic parameters that have not been configured." + Environment.NewLine + "You will not be allowed to run the report until these parameters have been configured." + Environment.NewLine + "Use the Form Designer to configure the parameters.", NodeName), false), 
                        clsHelper.getTranslation("Parameters not configured", false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Widens the form when the generated parameter UI needs more width than the form currently
        /// has. Height is kept. For example, with a 800x600 form and a needed width of 1000,
        /// MaximumSize becomes 1000x600 and tabControl becomes 1000 wide. The form is then set to
        /// 1040x600, Run moves to (850, 530) and Close to (940, 530). When the form is already wide
        /// enough, nothing changes, including MaximumSize.
        /// </summary>
        private void AdjustUiControlsForCrystalTabPage(List<ClientParameterField> clientParameterList)
        {
            if (clientParameterList == null)
                return;
               
            var totalHorizontalSpaceNeededOnTabPageCrystalParameters = GuiGeneratorHelper.GetUserInterfaceWidth(clientParameterList);
            
            if (totalHorizontalSpaceNeededOnTabPageCrystalParameters > this.Size.Width)
            {                    
                //adjust client query tab width (keeping its height)
                this.MaximumSize = this.Size;
                // MaximumSize was first set to the current size so its Height carries the current
                // height into this new width.
                this.MaximumSize = new Size(totalHorizontalSpaceNeededOnTabPageCrystalParameters, this.MaximumSize.Height);
                this.tabControl.Size = new Size (this.MaximumSize.Width, this.tabControl.Height);

                // Adds 40 pixels beyond the tab control so the form has room around it. Size is
                // then set to this maximum, which also keeps the user from widening the form
                // further.
                this.MaximumSize = new Size(this.MaximumSize.Width + 40, this.MaximumSize.Height);

                this.Size = this.MaximumSize;

                //adjust 'Run Now' button: 
                if (this.runButton != null)
                    this.runButton.Location = new Point(this.Size.Width - 190, this.Size.Height - 70);

                //adjust close button.
                if (this.closeButton != null)
                    this.closeButton.Location = new Point(this.Size.Width - 100, this.Size.Height - 70);
            }
        }

        ///MORE TRANSLATION!
        private static void TranslateControl(Control control)
        {
            // Recursively translates captions. Panels are descended without translating their own
            // text. Group boxes translate their text and then their children. Labels, Buttons and
            // CheckBoxes translate their Text. Any other control is left untouched and its
            // children are not visited. CheckBox does not derive from Button, which is why it
            // needs its own branch.
            if (control == null)
                return;

            var panel = control as Panel;
            var groupBox = control as GroupBox;
            if (panel != null)
            {
                foreach (Control c in panel.Controls)
                {
                    TranslateControl(c);
                }
            }
            else if (groupBox != null)
            {
                groupBox.Text = clsHelper.getTranslation(groupBox.Text, false);
                foreach (Control c in groupBox.Controls)
                {
                    TranslateControl(c);
                }
            }
            else
            {
                var label = control as Label;

                if (label != null)
                {
                    label.Text = clsHelper.getTranslation(label.Text, false);
                }
                else
                {
                    var button = control as Button;
                    if (button != null)
                    {
                        button.Text = clsHelper.getTranslation(button.Text, false);
                    }
                    else
                    {
                        var checkBox = control as CheckBox;
                        if (checkBox != null)
                        {
                            checkBox.Text = clsHelper.getTranslation(checkBox.Text, false);
                        }
                    }
                }
            }
        }

        ///Get crystal parameters from xmlform
        private XmlNode GetDynamicXmlNode()
        {
            // Returns the ArrayOfParameterQueryInfo node under the form XML's ReportForm element,
            // or null when absent. Any exception, such as a null xmlForm, is also turned into
            // null. CheckReportStatus then sends null form XML.
            try
            {

                XmlNode xnXml = null;

                if (xmlForm.SelectSingleNode("//ReportForm/ArrayOfParameterQueryInfo") != null)
                    xnXml = xmlForm.SelectSingleNode("//ReportForm/ArrayOfParameterQueryInfo");

                return xnXml;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Handles a lookup request from a generated parameter field. A sender that is not a
        /// ClientParameterField is ignored. Results come from the service client created in
        /// CheckReportStatus. Service errors are shown and end the lookup. Otherwise the browse
        /// form is built or reused and shown modally when not already visible.
        /// </summary>
        private void c_QueryEvent(object sender, EventArgs e)
        {
            var clientParameterField = sender as ClientParameterField;
            if (clientParameterField == null)
                return;

            // A null where clause is normalized to empty, so the condition below holds and the
            // service is always queried with the operator code and field.
            if (clientParameterField.QueryInfo.WhereClause == null)
                clientParameterField.QueryInfo.WhereClause = string.Empty;
            var parameterQueryResultList = clientParameterField.QueryInfo.WhereClause != null
                                               ? client.GetParameterQueryResults(clsHelper.OperatorCodeToUse,
                                                                                 clientParameterField)
                                               : null;
            if (parameterQueryResultList == null)
                return;

            if (!string.IsNullOrEmpty(parameterQueryResultList.ExceptionErrorMessage))
            {
                MessageBox.Show(parameterQueryResultList.ExceptionErrorMessage,
                                clsHelper.getTranslation("Unable to Query Parameter Data", false),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            bool reloadAndSelect;
            // The current browseForm is passed in so GetBrowseForm can reuse it. Whatever it
            // returns replaces the field.
            this.browseForm = GuiGeneratorHelper.GetBrowseForm(
                clientParameterField, parameterQueryResultList, this.browseForm, out reloadAndSelect);
            this.browseForm.Owner = this;

            // When the browse form is already visible, no second dialog is opened.
            if (!this.browseForm.Visible)
            {
                // Order matters: items are marked first, TranslateDictionaryItems then fills their
                // translations, and PerformTranslation applies them.
                this.browseForm.SetItemsToBeTranslated();
                this.TranslateDictionaryItems();
                this.browseForm.PerformTranslation();

                // Only an OK result closes and discards the form, so the next lookup builds a new
                // one. Any other result keeps it for reuse.
                if (this.browseForm.ShowDialog() == DialogResult.OK)
                {
                    this.browseForm.Close();
                    this.browseForm = null;
                }
            }
        }

        /// <summary>
        /// Fills TranslatedText for every non-null entry in the browse form's translation
        /// dictionary, passing each entry's IsAmpersand flag to getTranslation. It does nothing
        /// when there is no browse form or no dictionary.
        /// </summary>
        private void TranslateDictionaryItems()
        {
            if (this.browseForm == null || this.browseForm.TextTranslationDictionary == null)
                return;

            foreach (var translationDictionaryItem in this.browseForm.TextTranslationDictionary.TranslationDictionaryItems)
            {
                        var item = translationDictionaryItem.Value;
                if (item != null)
                {
                    item.TranslatedText = clsHelper.getTranslation(item.TextToTranslate, item.IsAmpersand);
                }
            }
        }




        #endregion
        #region Miscellaneous
        /// <summary>
        /// Reads the control node's Type attribute into ReportType, then has
        /// SetupStandardReportServerScheduleObject work from the same node. ReportType is assigned
        /// first, so it is current during that call. Returns whatever srsReportSchedule holds
        /// afterwards. A missing Type attribute throws and is rethrown.
        /// </summary>
        public SRSReportSchedule SetupServerScheduleObject()
        {
            try
            {
                var controlNode = this.GetControlNode();
                this.ReportType = controlNode.Attributes.GetNamedItem("Type").Value;
                this.SetupStandardReportServerScheduleObject(controlNode);

                return this.srsReportSchedule;
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion
    }

}
