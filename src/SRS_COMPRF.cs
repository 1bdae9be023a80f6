/*
 * Holds company-profile settings taken from a COMPRF XML message, as process-wide public static
 * strings grouped by ledger or module in nested static classes. InitializeObject runs a fixed
 * sequence of XPath queries against the supplied XmlDocument and copies the InnerText of each
 * matched element into one field. A field whose element is absent keeps its current value: the
 * empty initializer before any call, or whatever an earlier message or other code wrote. No value
 * is parsed or validated, so periods, dates, counts and flags stay as text. An exception part way
 * through leaves the groups handled before it updated and the rest unchanged.
 */
using System;
using System.Xml;

/*****************************************************
 * Static class that is initialized from COMPRF messages
 * 
 * Rules : 
 * 1. When a data member is added to the class
 *    SRS_COMPRF method InitializeObject has to be changed to 
 *    Initialize the new data membe from the COMPRF Message.
 *  **************************************************/

namespace SRS_Reporting_Services_Server
{
    /// <summary>
    /// Has no instance state and cannot be instantiated. Every setting is a public static field, so
    /// all callers in the process share one copy, and any code can read or overwrite it between
    /// calls to InitializeObject.
    /// </summary>
    public static class SRS_COMPRF
    {
        /// <summary>
        /// Initializes all variables with data from a COMRPF XML Message
        /// </summary>
        /// <param name="xmlCOMPRF">The COMPRF XML method</param>
        public static void InitializeObject(XmlDocument xmlCOMPRF)
        {
            // Each query runs in order from top to bottom and nothing is rolled back. If a call
            // throws, every field assigned before that point keeps its new value and every later
            // field keeps its old one. A null document fails on the first SelectSingleNode call
            // with a NullReferenceException, which the catch passes on.
            try
            {
                // Every setting uses the same two steps: query a path to test for the element,
                // then query the same path again and copy its InnerText. Keep the two path strings
                // identical when editing. A present but empty element yields an empty string and
                // overwrites any earlier value, while a missing element leaves the field
                // untouched. The leading // lets Query sit at any depth, and SelectSingleNode
                // takes the first match in document order.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/UserDefinedPrompts/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.UserDefinedPrompts.Field1 = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/UserDefinedPrompts/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/UserDefinedPrompts/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.UserDefinedPrompts.Field2 = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/UserDefinedPrompts/Field2").InnerText;
                // The AR general options are stored exactly as the message spells them. Callers
                // that treat ForeignCurrencySalesRequired as a flag, or InvoiceAgeingMethod as a
                // choice, must interpret the text themselves.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/ForeignCurrencySalesRequired") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.General.ForeignCurrencySalesRequired = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/ForeignCurrencySalesRequired").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/InvoiceAgeingMethod") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.General.InvoiceAgeingMethod = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/InvoiceAgeingMethod").InnerText;
                // The same CurrentFinancialMonth and CurrentFinancialYear element names occur
                // under several setup sections further down, for AP, assets, cash book, WIP,
                // inventory and purchase orders. Only the section name in the path decides which
                // module's field receives the value, so copying one of these lines to another
                // module means changing both the path and the target.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.General.ARCurrentFinMonth = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/CurrentFinancialMonth").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.General.ARCurrentFinYear = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/CurrentFinancialYear").InnerText;
                
                // AP prompts and period follow the AR pattern. They are written to AP-prefixed
                // fields, so AR and AP periods can differ when the message gives them different
                // values.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/UserDefinedPrompts/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AP.UserDefinedPrompts.Field1 = xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/UserDefinedPrompts/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/UserDefinedPrompts/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AP.UserDefinedPrompts.Field2 = xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/UserDefinedPrompts/Field2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AP.General.APCurrentFinMonth = xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CurrentFinancialMonth").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AP.General.APCurrentFinYear = xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CurrentFinancialYear").InnerText;
                
                // The ten alternate valuation prompts map by number: element AltValuationN fills
                // ASS.UserDefinedPrompts.AltValuationN, for N from 1 to 10. Any subset may be
                // present, and each element is tested on its own.
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation1 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation2 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation3") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation3 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation3").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation4") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation4 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation4").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation5") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation5 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation5").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation6") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation6 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation6").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation7") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation7 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation7").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation8") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation8 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation8").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation9") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation9 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation9").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation10") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.UserDefinedPrompts.AltValuation10 = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/UserDefinedPrompts/AltValuation10").InnerText;
                // For the asset register the year is read before the month. The two assignments
                // are independent, so the order has no effect on the result.
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.General.CurrentFinancialYear = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/General/CurrentFinancialYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.General.CurrentFinancialMonth = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/General/CurrentFinancialMonth").InnerText;
                // SubAssetsAllowed comes from the Options element rather than General, and is
                // stored in ASS.Options to match.
                if (xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/Options/SubAssetsAllowed") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.ASS.Options.SubAssetsAllowed = xmlCOMPRF.SelectSingleNode("//Query/AssetRegisterSetup/Options/SubAssetsAllowed").InnerText;
                
                // EFT prompts sit two levels deep. ApSupplierEFT and CashBookEFT each have their
                // own Field1 and Field2, which are separate static fields told apart only by the
                // enclosing class name.
                if (xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/ApSupplierEFT/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.EFT.UserDefinedPrompts.ApSupplierEFT.Field1 = xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/ApSupplierEFT/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/ApSupplierEFT/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.EFT.UserDefinedPrompts.ApSupplierEFT.Field2 = xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/ApSupplierEFT/Field2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/CashBookEFT/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.EFT.UserDefinedPrompts.CashBookEFT.Field1 = xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/CashBookEFT/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/CashBookEFT/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.EFT.UserDefinedPrompts.CashBookEFT.Field2 = xmlCOMPRF.SelectSingleNode("//Query/EFTSetup/UserDefinedPrompts/CashBookEFT/Field2").InnerText;
                
                // The engineering change control prompt elements all live under
                // EngineeringChangeControlOptions and are written to BOM.ECC.UserDefinedPrompts.
                // StockControlLevel and ECCInstalled, from the same parent, are read further down
                // in the method rather than here.
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/RevisionPrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ReleasePrompt = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/RevisionPrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ReleasePrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.RevisionPrompt = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ReleasePrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ShortReleasePrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ShortReleasePrompt = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ShortReleasePrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ShortRevisionPrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ShortRevisionPrompt = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ShortRevisionPrompt").InnerText;
                
                // These inventory costing options are only the first of several INV.General
                // assignments. CostingMethod, the financial period, year-end dates, integration
                // flags and other settings are read later in the method into the same nested
                // class.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/FIFOValuation") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.FIFOValuation = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/FIFOValuation").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CostingPerWarehouse") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.CostingPerWarehouse = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CostingPerWarehouse").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/ApplyWhBOMCosts") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.ApplyWhBOMCosts = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/ApplyWhBOMCosts").InnerText;
                
                // Inventory user prompts map by section and number. StockCodes supplies Field1 to
                // Field5, Warehouses supplies Field1 to Field3, and AlternateKeys supplies Field1
                // and Field2, each going to the same-numbered field of the matching nested class
                // under INV.UserDefinedPrompts.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.StockCodes.Field1 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.StockCodes.Field2 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field3") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.StockCodes.Field3 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field3").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field4") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.StockCodes.Field4 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field4").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field5") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.StockCodes.Field5 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/StockCodes/Field5").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.Warehouses.Field1 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.Warehouses.Field2 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field3") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.Warehouses.Field3 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/Warehouses/Field3").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/AlternateKeys/Field1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.AlternateKeys.Field1 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/AlternateKeys/Field1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/AlternateKeys/Field2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.UserDefinedPrompts.AlternateKeys.Field2 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/UserDefinedPrompts/AlternateKeys/Field2").InnerText;
                
                // General ledger values are read directly under GeneralLedgerSetup, without a
                // General level. The CurrentLedgerPeriod element is stored in CurrentLedgerMonth.
                // NoGLPeriods stays a string, so numeric use needs a parse by the reader.
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/CurrentLedgerYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.General.CurrentLedgerYear = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/CurrentLedgerYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/CurrentLedgerPeriod") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.General.CurrentLedgerMonth = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/CurrentLedgerPeriod").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/NoGLPeriods") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.General.NoGLPeriods = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/NoGLPeriods").InnerText;
                // The eight budget descriptions map by number: element BudgetN fills
                // GEN.BudgetDescriptions.BudgetN.
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget1 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget2 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget3") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget3 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget3").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget4") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget4 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget4").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget5") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget5 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget5").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget6") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget6 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget6").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget7") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget7 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget7").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget8") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.BudgetDescriptions.Budget8 = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/BudgetDescriptions/Budget8").InnerText;
                // Only the IntegrationMethods container is really tested here, since its presence
                // implies GlIntegration. Once it exists, all six integration levels are read with
                // no test of their own.
                if (xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration") != null && xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods") != null)
                {
                    // Each of these six reads needs its element. If one is absent,
                    // SelectSingleNode returns null and reading InnerText raises a
                    // NullReferenceException. The catch then passes it on, so the integration
                    // levels after it and every group below are left unread.
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.APIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/APIntegrationLevel").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.ARIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/ARIntegrationLevel").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.AssetsIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/AssetsIntegrationLevel").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.CashBookIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/CashBookIntegrationLevel").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.InventoryIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/InventoryIntegrationLevel").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.GEN.GlIntegration.WIPIntegrationLevel = xmlCOMPRF.SelectSingleNode("//Query/GeneralLedgerSetup/GlIntegration/IntegrationMethods/WIPIntegrationLevel").InnerText;
                }

                // The cash book period goes to Cb-prefixed fields. DefaultBank, in the same
                // CB.General class, comes from a different element further down.
                if (xmlCOMPRF.SelectSingleNode("//Query/CashBookSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.CB.General.CbCurrentFinYear = xmlCOMPRF.SelectSingleNode("//Query/CashBookSetup/General/CurrentFinancialYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/CashBookSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.CB.General.CbCurrentFinMonth = xmlCOMPRF.SelectSingleNode("//Query/CashBookSetup/General/CurrentFinancialMonth").InnerText;

                // These two values come from the same ECC options element as the prompts read
                // earlier, and are stored in the same BOM.ECC.UserDefinedPrompts class even though
                // they are not prompt texts.
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/StockControlLevel") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.StockControlLevel = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/StockControlLevel").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ECCInstalled") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ECC.UserDefinedPrompts.ECCInstalled = xmlCOMPRF.SelectSingleNode("//Query/BillOfMaterialsSetup/EngineeringChangeControlOptions/ECCInstalled").InnerText;

                // The requirements planning values come from an element named General1, not
                // General. They fill RQP.General, as ConsolidateSelectedWH does later from
                // MRPWarehouses.
                if (xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/DefaultPeriodSize") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RQP.General.DefaultPeriodSize = xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/DefaultPeriodSize").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/FirstDayOfWeek") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RQP.General.FirstDayOfWeek = xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/FirstDayOfWeek").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/NoDaysInPeriod") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RQP.General.NoDaysInPeriod = xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/General1/NoDaysInPeriod").InnerText;

                // The block runs only when UserDefinedPrompts exists and has at least one child
                // node. ChildNodes counts any child node, such as a text node, not only the Field
                // elements read below.
                if (xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts") != null && xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts").ChildNodes.Count > 0)
                {
                    // Field1 to Field5 are read without individual tests. Once the gate passes,
                    // each of the five elements must exist, or a NullReferenceException ends the
                    // method and leaves every later group unread.
                    SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.Field1 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/Field1").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.Field2 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/Field2").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.Field3 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/Field3").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.Field4 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/Field4").InnerText;
                    SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.Field5 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/Field5").InnerText;
                    // Unlike Field1 to Field5, the three activity prompts are optional inside the
                    // block. Each is copied only if its element exists.
                    if (xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField1") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.ActField1 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField1").InnerText;
                    if (xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField2") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.ActField2 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField2").InnerText;
                    if (xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField3") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.CMS.UserDefinedPrompts.ActField3 = xmlCOMPRF.SelectSingleNode("//Query/ContactManagementSetup/UserDefinedPrompts/ActField3").InnerText;
                }

                // RMA values come from a UserDefined element, not UserDefinedPrompts. The three
                // values map one-to-one onto the RMA.UserDefined fields of the same names.
                if (xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefHeaderDetail") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RMA.UserDefined.UserDefHeaderDetail = xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefHeaderDetail").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefDetail1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RMA.UserDefined.UserDefDetail1 = xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefDetail1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefDetail2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RMA.UserDefined.UserDefDetail2 = xmlCOMPRF.SelectSingleNode("//Query/RMASetup/UserDefined/UserDefDetail2").InnerText;

                // CostingMethod sits with the inventory options read near the top of the method,
                // in INV.General, even though it is read after several other modules.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CostingMethod") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.CostingMethod = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CostingMethod").InnerText;

                // The WIP period fills the WIP-prefixed fields. UseManufacturingUM in the same
                // class is read later, through a path without the leading //.
                if (xmlCOMPRF.SelectSingleNode("//Query/WorkInProgressSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.WIP.General.WIPCurrentFinYear = xmlCOMPRF.SelectSingleNode("//Query/WorkInProgressSetup/General/CurrentFinancialYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/WorkInProgressSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.WIP.General.WIPCurrentFinMonth = xmlCOMPRF.SelectSingleNode("//Query/WorkInProgressSetup/General/CurrentFinancialMonth").InnerText;

                // The inventory period goes to INV-prefixed fields of INV.General. Other
                // INV.General fields also hold CurrentFinancialYear-style names for other modules,
                // so the prefix is what identifies these.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.INVCurrentFinYear = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CurrentFinancialYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.INVCurrentFinMonth = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/CurrentFinancialMonth").InnerText;

                // DefaultBank is a direct child of Query, not of CashBookSetup. It is still stored
                // with the cash book settings in CB.General.
                if (xmlCOMPRF.SelectSingleNode("//Query/DefaultBank") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.CB.General.DefaultBank = xmlCOMPRF.SelectSingleNode("//Query/DefaultBank").InnerText;

                // These paths lack the leading //. Evaluated from the document node, they match
                // only when Query is the root element of the message, whereas the // paths
                // elsewhere match it at any depth. The container test guards the three fields,
                // each of which is also tested. XPath is case-sensitive, so the element names must
                // match exactly as written.
                if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting") != null)
                {
                    if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField1") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ABCosting.UserDefinedPrompts.abCostingField1 = xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField1").InnerText;
                    if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField2") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ABCosting.UserDefinedPrompts.abCostingField2 = xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField2").InnerText;
                    if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField3") != null)
                        SRS_Reporting_Services_Server.SRS_COMPRF.BOM.ABCosting.UserDefinedPrompts.abCostingField3 = xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/ABCosting/AbCostingField3").InnerText;
                }

                // Also root-relative, so these two BOM flags are set only when Query is the
                // document element. They go to BOM.General, separate from the ECC and ABCosting
                // classes.
                if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/General/ActivityBasedCostingRequired") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.General.ActivityBasedCostingRequired = xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/General/ActivityBasedCostingRequired").InnerText;
                if (xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/General/AlternateRoutingsRequired") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.BOM.General.AlternateRoutingsRequired = xmlCOMPRF.SelectSingleNode("Query/BillOfMaterialsSetup/General/AlternateRoutingsRequired").InnerText;

                // Root-relative like the BOM paths above. The next line returns to the // form, so
                // the two styles are mixed within this part of the method.
                if (xmlCOMPRF.SelectSingleNode("Query/WorkInProgressSetup/General/UseManufacturingUM") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.WIP.General.UseManufacturingUM = xmlCOMPRF.SelectSingleNode("Query/WorkInProgressSetup/General/UseManufacturingUM").InnerText;
                // ConsolidateSelectedWH comes from MRPWarehouses, not General1, but is stored in
                // RQP.General beside the other planning values.
                if (xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/MRPWarehouses/ConsolidateSelectedWH") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.RQP.General.ConsolidateSelectedWH = xmlCOMPRF.SelectSingleNode("//Query/RequirementsPlanning/MRPWarehouses/ConsolidateSelectedWH").InnerText;

                // The AP check print setting is read here, well after the other AP values, into
                // AP.General.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CheckPrintRequirements") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AP.General.APCheckPrintRequirements = xmlCOMPRF.SelectSingleNode("//Query/AccountPayableSetup/General/CheckPrintRequirements").InnerText;
                
                // Sales order element names differ from field names. OrderTypePrompt fills
                // OrderTypeDescription, and the three instruction and line prompts under General
                // are written to SO.Details rather than SO.General.
                if (xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/OrderTypePrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.SO.General.OrderTypeDescription = xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/OrderTypePrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/AlternateKeyDescription") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.SO.General.AlternateKeyDescription = xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/AlternateKeyDescription").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/ShippingInstructionsMessage") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.SO.Details.ShippingInstructions = xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/ShippingInstructionsMessage").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/SpecialInstructionsPrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.SO.Details.SpecialInstructions = xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/SpecialInstructionsPrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/UserDefinedLinePrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.SO.Details.UserDefined = xmlCOMPRF.SelectSingleNode("//Query/SalesOrderSetup/General/UserDefinedLinePrompt").InnerText;

                // The five inventory year-end dates are copied as text in whatever format the
                // message uses, with no date parsing. Element YearEndDateN fills
                // INV.General.YearEndDateN.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.YearEndDate1 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.YearEndDate2 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate2").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate3") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.YearEndDate3 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate3").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate4") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.YearEndDate4 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate4").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate5") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.YearEndDate5 = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/YearEndDate5").InnerText;
                // This value is read from InventoryOptimizationSetup, not InventorySetup, yet is
                // stored in INV.General.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/General/DefaultForecastCalendar") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.DefaultForecastCalendar = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/General/DefaultForecastCalendar").InnerText;
                // The dispatch notes description fields are stored as
                // INV.General.UserDefinedField1 and UserDefinedField2, so the field names do not
                // reveal the DispatchNotesSetup source.
                if (xmlCOMPRF.SelectSingleNode("//Query/DispatchNotesSetup/General/DescriptionField1") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.UserDefinedField1 = xmlCOMPRF.SelectSingleNode("//Query/DispatchNotesSetup/General/DescriptionField1").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/DispatchNotesSetup/General/DescriptionField2") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.UserDefinedField2 = xmlCOMPRF.SelectSingleNode("//Query/DispatchNotesSetup/General/DescriptionField2").InnerText;

                // Purchase order period fields in POSetup.General keep the element names
                // unchanged, unlike the prefixed period fields of AP, AR, CB, WIP and INV.
                if (xmlCOMPRF.SelectSingleNode("//Query/PurchaseOrderSetup/General/CurrentFinancialYear") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.POSetup.General.CurrentFinancialYear = xmlCOMPRF.SelectSingleNode("//Query/PurchaseOrderSetup/General/CurrentFinancialYear").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/PurchaseOrderSetup/General/CurrentFinancialMonth") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.POSetup.General.CurrentFinancialMonth = xmlCOMPRF.SelectSingleNode("//Query/PurchaseOrderSetup/General/CurrentFinancialMonth").InnerText;

                // The inventory integration, bin and actual costing flags are stored as raw text.
                // MovementGlCodesPrompt and MovCreditGlCodesPrompt come from
                // InventorySetup/Options but are stored in INV.General.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/InventoryIntegratedFlag") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.InventoryIntegratedFlag = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/InventoryIntegratedFlag").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/Options/MovementGlCodesPrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.MovementGlCodesPrompt = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/Options/MovementGlCodesPrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/Options/MovCreditGlCodesPrompt") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.MovCreditGlCodesPrompt = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/Options/MovCreditGlCodesPrompt").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/MultipleBins") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.MultipleBins = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/MultipleBins").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/ActualCosting") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.General.ActualCosting = xmlCOMPRF.SelectSingleNode("//Query/InventorySetup/General/ActualCosting").InnerText;

                // Modeling options are renamed on the way in: ForecastInDemand fills
                // ForecastToUseInDemand, ApplyGrossReq fills ApplyGrossReqRuleForDemand,
                // IncludeDepDemand fills IncludeDependantDemand, ApplyBatchForMax fills
                // ApplyBatchingRuleToCalcMaximum, and PeriodDaysToUse fills PeriodToUse.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ForecastInDemand") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ForecastToUseInDemand = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ForecastInDemand").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ApplyGrossReq") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ApplyGrossReqRuleForDemand = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ApplyGrossReq").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/IncludeDepDemand") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.IncludeDependantDemand = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/IncludeDepDemand").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ApplyBatchForMax") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.ApplyBatchingRuleToCalcMaximum = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/ApplyBatchForMax").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/PeriodDaysToUse") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.InvModelingOptions.PeriodToUse = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ModelingOptions/PeriodDaysToUse").InnerText;
                // ForecastAccDefault elements go to ForecastAccuracyDefaults. MovingAverageMths
                // and SnapshotMths become MovingAverageMonths and SnapshotMonths. The month counts
                // stay strings.
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/ComparisonType") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.ComparisonType = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/ComparisonType").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/ForecastToUse") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.ForecastToUse = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/ForecastToUse").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/MonthsToCompare") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.MonthsToCompare = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/MonthsToCompare").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/MovingAverageMths") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.MovingAverageMonths = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/MovingAverageMths").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/SnapshotMths") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.INV.InvOptimizationSetup.ForecastAccuracyDefaults.SnapshotMonths = xmlCOMPRF.SelectSingleNode("//Query/InventoryOptimizationSetup/Modeling/ForecastAccDefault/SnapshotMths").InnerText;

                // The AR previous period end dates come from AccountReceivableSetup/General but
                // are stored in AR.ARSetup, not AR.General. The dates are kept as text.
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/Previous1PeriodEndDate") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.ARSetup.PrevPeriod1MonthEndDate = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/Previous1PeriodEndDate").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/Previous2PeriodEndDate") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.AR.ARSetup.PrevPeriod2MonthEndDate = xmlCOMPRF.SelectSingleNode("//Query/AccountReceivableSetup/General/Previous2PeriodEndDate").InnerText;

                //Tax Options
                if (xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/Previous2PeriodEndDate") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.TaxOptions.General.PrevPeriod2MonthEndDate = xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/Previous2PeriodEndDate").InnerText;

                // Tax system settings are raw text from TaxSetup/General. They share
                // TaxOptions.General with the previous period end date read just above.
                if (xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/TaxSystem") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.TaxOptions.General.TaxSystem = xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/TaxSystem").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/ECVatSystem") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.TaxOptions.General.ECVatSystem = xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/ECVatSystem").InnerText;
                if (xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/CanadianGst") != null)
                    SRS_Reporting_Services_Server.SRS_COMPRF.TaxOptions.General.CanadianGst = xmlCOMPRF.SelectSingleNode("//Query/TaxSetup/General/CanadianGst").InnerText;
            }
            catch (Exception m)
            {
                // Passes on the same exception object that was caught, whether it came from a null
                // document, a missing node inside a gated block, or the XPath engine. The caller
                // decides how to handle a partly applied message.
                throw m;
            }
        }

        /// <summary>
        /// Accounts payable settings, split into user prompts and general options filled from
        /// AccountPayableSetup.
        /// </summary>
        public static class AP
        {
            /// <summary>
            /// The two AP prompt texts, from AccountPayableSetup/UserDefinedPrompts/Field1 and
            /// Field2.
            /// </summary>
            public static class UserDefinedPrompts
            {
                public static string Field1 = "";
                public static string Field2 = "";
            }

            /// <summary>
            /// AP financial month, year and check print setting, filled from
            /// AccountPayableSetup/General.
            /// </summary>
            public static class General
            {
                public static string APCurrentFinMonth = string.Empty;
                public static string APCurrentFinYear = string.Empty;
                public static string APCheckPrintRequirements = string.Empty;
            }
        }

        /// <summary>
        /// Accounts receivable settings, in three groups: prompts, general options and previous
        /// period end dates.
        /// </summary>
        public static class AR
        {
            /// <summary>
            /// The two AR prompt texts, from AccountReceivableSetup/UserDefinedPrompts/Field1 and
            /// Field2, kept apart from the AP prompts with the same names.
            /// </summary>
            public static class UserDefinedPrompts
            {
                public static string Field1 = "";
                public static string Field2 = "";
            }

            /// <summary>
            /// AR general options plus the current AR period. The period fields are filled from the
            /// CurrentFinancialYear and CurrentFinancialMonth elements.
            /// </summary>
            public static class General
            {
                public static string InvoiceAgeingMethod = "";
                public static string ForeignCurrencySalesRequired = "";
                public static string ARCurrentFinYear = string.Empty;
                public static string ARCurrentFinMonth = string.Empty;
            }
            /// <summary>
            /// The two AR previous period end dates, from the Previous1PeriodEndDate and
            /// Previous2PeriodEndDate elements under AccountReceivableSetup/General.
            /// </summary>
            public static class ARSetup
            {
                public static string PrevPeriod1MonthEndDate = string.Empty;
                public static string PrevPeriod2MonthEndDate = string.Empty;
            }
        }

        /// <summary>
        /// Asset register settings, filled from AssetRegisterSetup.
        /// </summary>
        public static class ASS
        {
            /// <summary>
            /// Asset register financial year and month, stored without a module prefix, unlike the
            /// AP, AR, CB, WIP and INV period fields.
            /// </summary>
            public static class General
            {
                public static string CurrentFinancialYear = "";
                public static string CurrentFinancialMonth = "";
            }
            /// <summary>
            /// Ten alternate valuation prompt texts, filled by number from
            /// AssetRegisterSetup/UserDefinedPrompts.
            /// </summary>
            public static class UserDefinedPrompts
            {
                public static string AltValuation1 = "";
                public static string AltValuation2 = "";
                public static string AltValuation3 = "";
                public static string AltValuation4 = "";
                public static string AltValuation5 = "";
                public static string AltValuation6 = "";
                public static string AltValuation7 = "";
                public static string AltValuation8 = "";
                public static string AltValuation9 = "";
                public static string AltValuation10 = "";
            }

            /// <summary>
            /// Asset options, currently only SubAssetsAllowed, from AssetRegisterSetup/Options.
            /// </summary>
            public static class Options
            {
                public static string SubAssetsAllowed = "";
            }
        }

        /// <summary>
        /// EFT prompt texts from EFTSetup/UserDefinedPrompts, split into supplier and cash book
        /// groups.
        /// </summary>
        public static class EFT
        {
            public static class UserDefinedPrompts
            {
                /// <summary>
                /// Supplier EFT prompts, from the ApSupplierEFT element.
                /// </summary>
                public static class ApSupplierEFT
                {
                    public static string Field1 = "";
                    public static string Field2 = "";
                }

                /// <summary>
                /// Cash book EFT prompts, from the CashBookEFT element. Field1 and Field2 here are
                /// separate from the supplier EFT Field1 and Field2.
                /// </summary>
                public static class CashBookEFT
                {
                    public static string Field1 = "";
                    public static string Field2 = "";
                }
            }
        }

        /// <summary>
        /// Inventory settings: general options, user prompts and inventory optimization defaults.
        /// </summary>
        public static class INV
        {
            /// <summary>
            /// General inventory values gathered from InventorySetup/General and Options,
            /// InventoryOptimizationSetup/General and DispatchNotesSetup/General, so the class name
            /// does not identify a single XML section.
            /// </summary>
            public static class General
            {
                public static string FIFOValuation = "";
                public static string CostingPerWarehouse = "";
                public static string ApplyWhBOMCosts = "";
                public static string CostingMethod = string.Empty;
                public static string INVCurrentFinYear = string.Empty;
                public static string INVCurrentFinMonth = string.Empty;
                public static string YearEndDate1 = string.Empty;
                public static string YearEndDate2 = string.Empty;
                public static string YearEndDate3 = string.Empty;
                public static string YearEndDate4 = string.Empty;
                public static string YearEndDate5 = string.Empty;
                public static string DefaultForecastCalendar = string.Empty;
                public static string UserDefinedField1 = string.Empty;
                public static string UserDefinedField2 = string.Empty;
                public static string InventoryIntegratedFlag = string.Empty;
                public static string MovementGlCodesPrompt = string.Empty;
                public static string MovCreditGlCodesPrompt = string.Empty;
                public static string MultipleBins = string.Empty;
                public static string ActualCosting = string.Empty;
            }
            /// <summary>
            /// Inventory prompt texts in three groups, each filled from the matching child of
            /// InventorySetup/UserDefinedPrompts.
            /// </summary>
            public static class UserDefinedPrompts
            {
                /// <summary>
                /// Five stock code prompts, from the StockCodes element.
                /// </summary>
                public static class StockCodes
                {
                    public static string Field1 = "";
                    public static string Field2 = "";
                    public static string Field3 = "";
                    public static string Field4 = "";
                    public static string Field5 = "";
                }

                /// <summary>
                /// Three warehouse prompts, from the Warehouses element.
                /// </summary>
                public static class Warehouses
                {
                    public static string Field1 = "";
                    public static string Field2 = "";
                    public static string Field3 = "";
                }

                /// <summary>
                /// Two alternate key prompts, from the AlternateKeys element.
                /// </summary>
                public static class AlternateKeys
                {
                    public static string Field1 = "";
                    public static string Field2 = "";
                }
            }
            /// <summary>
            /// Inventory optimization defaults, filled from InventoryOptimizationSetup/Modeling.
            /// </summary>
            public static class InvOptimizationSetup
            {
                /// <summary>
                /// Modeling options, from Modeling/ModelingOptions, whose element names are shorter
                /// than these field names.
                /// </summary>
                public static class InvModelingOptions
                {
                    public static string ForecastToUseInDemand = string.Empty;
                    public static string ApplyGrossReqRuleForDemand = string.Empty;
                    public static string IncludeDependantDemand = string.Empty;
                    public static string ApplyBatchingRuleToCalcMaximum = string.Empty;
                    public static string PeriodToUse = string.Empty;
                }
                 /// <summary>
                 /// Forecast accuracy defaults, from Modeling/ForecastAccDefault.
                 /// </summary>
                 public static class ForecastAccuracyDefaults
                 {
                     public static string ComparisonType = string.Empty;
                     public static string ForecastToUse = string.Empty;
                     public static string MonthsToCompare = string.Empty;
                     public static string MovingAverageMonths = string.Empty;
                     public static string SnapshotMonths = string.Empty;
                 }
            }
        }

        /// <summary>
        /// Bill of materials settings: general flags, engineering change control values and
        /// activity-based costing prompts.
        /// </summary>
        public static class BOM
        {
            /// <summary>
            /// Two BOM flags filled through root-relative paths, so they stay empty unless Query is
            /// the document element.
            /// </summary>
            public static class General
            {
                public static string ActivityBasedCostingRequired = string.Empty;
                public static string AlternateRoutingsRequired = string.Empty;
            }
            /// <summary>
            /// Engineering change control values, from
            /// BillOfMaterialsSetup/EngineeringChangeControlOptions.
            /// </summary>
            public static class ECC
            {
                /// <summary>
                /// Holds the four ECC prompt texts plus StockControlLevel and ECCInstalled, all
                /// read from the ECC options element. Its abCostingField members share names with
                /// the ABCosting class fields, so check which class a caller reads.
                /// </summary>
                public static class UserDefinedPrompts
                {
                    public static string RevisionPrompt = "";
                    public static string ReleasePrompt = "";
                    public static string ShortRevisionPrompt = "";
                    public static string ShortReleasePrompt = "";
                    public static string StockControlLevel = "";
                    public static string ECCInstalled = "";
                    public static string abCostingField1 = string.Empty;
                    public static string abCostingField2 = string.Empty;
                    public static string abCostingField3 = string.Empty;
                }
            }

            /// <summary>
            /// Activity-based costing prompts, from BillOfMaterialsSetup/ABCosting.
            /// </summary>
            public static class ABCosting
            {
                /// <summary>
                /// The three ABCosting prompt texts, filled from AbCostingField1 to AbCostingField3
                /// only when Query is the document element.
                /// </summary>
                public static class UserDefinedPrompts
                {
                    public static string abCostingField1 = string.Empty;
                    public static string abCostingField2 = string.Empty;
                    public static string abCostingField3 = string.Empty;
                }
            }
        }

        /// <summary>
        /// General ledger settings: the ledger period, the budget descriptions and the per-module
        /// integration levels.
        /// </summary>
        public static class GEN
        {
            /// <summary>
            /// The current ledger year and period and the period count, read directly under
            /// GeneralLedgerSetup.
            /// </summary>
            public static class General
            {
                public static string NoGLPeriods = string.Empty;
                public static string CurrentLedgerYear = "";
                public static string CurrentLedgerMonth = "";
            }
            /// <summary>
            /// Eight budget descriptions, from GeneralLedgerSetup/BudgetDescriptions.
            /// </summary>
            public static class BudgetDescriptions
            {
                public static string Budget1 = string.Empty;
                public static string Budget2 = string.Empty;
                public static string Budget3 = string.Empty;
                public static string Budget4 = string.Empty;
                public static string Budget5 = string.Empty;
                public static string Budget6 = string.Empty;
                public static string Budget7 = string.Empty;
                public static string Budget8 = string.Empty;
            }
            /// <summary>
            /// Per-module GL integration levels, all six set together from
            /// GlIntegration/IntegrationMethods, or none set if that container is absent.
            /// </summary>
            public static class GlIntegration
            {
                public static string APIntegrationLevel = string.Empty;
                public static string ARIntegrationLevel = string.Empty;
                public static string CashBookIntegrationLevel = string.Empty;
                public static string InventoryIntegrationLevel = string.Empty;
                public static string AssetsIntegrationLevel = string.Empty;
                public static string WIPIntegrationLevel = string.Empty;
            }
        }

        /// <summary>
        /// Cash book settings.
        /// </summary>
        public static class CB
        {
            /// <summary>
            /// The cash book period, from CashBookSetup/General, and DefaultBank, from
            /// Query/DefaultBank.
            /// </summary>
            public static class General
            {
                public static string CbCurrentFinMonth = "";
                public static string CbCurrentFinYear = "";
                public static string DefaultBank = string.Empty;
            }
        }

        /// <summary>
        /// Contact management prompt texts.
        /// </summary>
        public static class CMS
        {
            /// <summary>
            /// Five field prompts, all required once the UserDefinedPrompts element has children,
            /// and three optional activity prompts.
            /// </summary>
            public static class UserDefinedPrompts
            {
                public static string Field1 = string.Empty;
                public static string Field2 = string.Empty;
                public static string Field3 = string.Empty;
                public static string Field4 = string.Empty;
                public static string Field5 = string.Empty;
                public static string ActField1 = string.Empty;
                public static string ActField2 = string.Empty;
                public static string ActField3 = string.Empty;
            }
        }

        /// <summary>
        /// Requirements planning settings.
        /// </summary>
        public static class RQP
        {
            /// <summary>
            /// Period size, days per period and first day of week, from
            /// RequirementsPlanning/General1, plus ConsolidateSelectedWH from
            /// RequirementsPlanning/MRPWarehouses.
            /// </summary>
            public static class General
            {
                public static string DefaultPeriodSize = string.Empty;
                public static string NoDaysInPeriod = string.Empty ;
                public static string FirstDayOfWeek = string.Empty ;
                public static string ConsolidateSelectedWH = string.Empty;
            }
        }

        /// <summary>
        /// Return merchandise prompt texts.
        /// </summary>
        public static class RMA
        {
            /// <summary>
            /// Header and two detail prompts, from RMASetup/UserDefined.
            /// </summary>
            public static class UserDefined
            {
                public static string UserDefHeaderDetail = string.Empty;
                public static string UserDefDetail1 = string.Empty;
                public static string UserDefDetail2 = string.Empty;
            }
        }

        /// <summary>
        /// Work in progress settings.
        /// </summary>
        public static class WIP
        {
            /// <summary>
            /// The WIP period, through // paths, and UseManufacturingUM, through a root-relative
            /// path, all from WorkInProgressSetup/General.
            /// </summary>
            public static class General
            {
                public static string WIPCurrentFinYear = string.Empty;
                public static string WIPCurrentFinMonth = string.Empty;
                public static string UseManufacturingUM = string.Empty;
            }
        }

        /// <summary>
        /// Sales order prompt texts, all read from SalesOrderSetup/General but split across two
        /// nested classes.
        /// </summary>
        public static class SO
        {
            /// <summary>
            /// The order type and alternate key prompts. OrderTypeDescription is filled from the
            /// OrderTypePrompt element.
            /// </summary>
            public static class General
            {
                public static string OrderTypeDescription = string.Empty;
                public static string AlternateKeyDescription = string.Empty;
            }
            /// <summary>
            /// Shipping, special instruction and line prompts, filled from
            /// ShippingInstructionsMessage, SpecialInstructionsPrompt and UserDefinedLinePrompt.
            /// </summary>
            public static class Details
            {
                public static string ShippingInstructions = string.Empty;
                public static string SpecialInstructions = string.Empty;
                public static string UserDefined = string.Empty;
            }
        }

        /// <summary>
        /// Purchase order settings.
        /// </summary>
        public static class POSetup
        {
            /// <summary>
            /// The purchase order financial year and month, from PurchaseOrderSetup/General.
            /// </summary>
            public static class General
            {
                public static string CurrentFinancialYear = string.Empty;
                public static string CurrentFinancialMonth = string.Empty;
            }
        }

        /// <summary>
        /// Tax settings.
        /// </summary>
        public static class TaxOptions
        {
            /// <summary>
            /// Tax system selections and a previous period end date, all from TaxSetup/General.
            /// This end date is separate from the AR one with the same element name.
            /// </summary>
            public static class General
            {
                public static string TaxSystem = string.Empty;
                public static string ECVatSystem = string.Empty;
                public static string CanadianGst = string.Empty;
                public static string PrevPeriod2MonthEndDate = string.Empty;
            }
        }
    }
}
