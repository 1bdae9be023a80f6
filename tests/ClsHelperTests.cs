/*
 * Checks clsHelper against the host's sample company EDU1: the start-up steps that fill the
 * company name, the report and column exception lists and the browse list and clear a licence the
 * host refuses, the trimming of a save suffix from report names, and how the two query calls treat
 * a query the host answers with an error. These tests share the static state of clsHelper and
 * clsSRSPerformance, so the start-up test resets what it checks before it runs.
 */
using System;
using SRS_Reporting_Services_Server.SRSPerformance;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    public class ClsHelperTests
    {
        // Program.Main's steps from getOperatorPreferences to LoadExceptionList, after getCommandLine.
        [Fact]
        public void StartUpFillsTheCompanyAndClearsARefusedLicence()
        {
            TestSession.LogOnToSampleCompany();
            // Blanking the name, setting the licence flag and emptying both lists first means each
            // assertion below can pass only if StartUp itself wrote the value, not a leftover from
            // an earlier test.
            clsHelper.companyName = null;
            clsHelper.IsSWSLicensed = true;
            clsSRSPerformance.ReportExceptionList.Clear();
            clsSRSPerformance.ColumnExceptionList.Clear();
            TestSession.StartUp();

            // the sample company's profile (COMPRF) and exception list (COMGET ER, System/IMPSRE.txt)
            Assert.Equal("Education Company One", clsHelper.companyName);
            Assert.Equal(new[] { "AR_SALES_SUMMARY" }, clsSRSPerformance.ReportExceptionList);
            Assert.Equal(new[] { "SALESPERSON" }, clsSRSPerformance.ColumnExceptionList);
            // the browses beside the program (Browses/ArCustomer.xml)
            Assert.Equal("Customers", Assert.Single(clsHelper._ListOfBrowses).Description);
            // the host answers "not licensed"
            Assert.False(clsHelper.IsSWSLicensed);
        }

        /// <summary>
        /// The second case keeps only the part before "_comp_": "AR_Ageing_comp_EDU_1" gives
        /// "AR_Ageing", while a name without that suffix comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("Sales", "Sales")]
        [InlineData("AR_Ageing_comp_EDU_1", "AR_Ageing")]
        public void GetRootReportNameStripsTheSaveSuffix(string name, string root)
        {
            Assert.Equal(root, clsHelper.GetRootReportName(name));
        }

        [Fact]
        public void CallBOQueryThrowsOnAnErrorReply()
        {
            TestSession.LogOnToSampleCompany();
            string request = "<Report><FunctionInformation><FunctionMethod>Query</FunctionMethod><FunctionObject>COMGET</FunctionObject></FunctionInformation>"
                + "<FunctionCredentials><UserName><![CDATA[ADMIN]]></UserName><Password/><CompanyID><![CDATA[EDU1]]></CompanyID><CompanyPassword/><LanguageCode>EN</LanguageCode></FunctionCredentials>"
                + "<FunctionData><FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn><FunctionXMLIn><Query><Key><FileType>RC</FileType>"
                + "<FileName><![CDATA[ctl_NoSuchReportAnywhere]]></FileName></Key></Query></FunctionXMLIn></FunctionData></Report>";
            Exception error = Assert.ThrowsAny<Exception>(() => clsHelper.callBOQuery(request));
            Assert.False(error.Message.StartsWith("ERROR:"));
            // The same failing request through callBOQueryNOExceptions must give an empty string
            // instead of an exception.
            Assert.Equal("", clsHelper.callBOQueryNOExceptions(request));
        }
    }
}
