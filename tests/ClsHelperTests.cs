using System;
using System.Drawing;
using Xunit;

namespace SRS_Reporting_Services_Server.Tests
{
    public class ClsHelperTests
    {
        // Program.Main's steps from getOperatorPreferences to LoadExceptionList, after getCommandLine.
        [Fact]
        public void StartUpFillsCompanyAndPreferences()
        {
            TestSession.LogOnToSampleCompany();
            clsHelper.companyName = null;
            TestSession.StartUp();

            Assert.Equal("Education Company One", clsHelper.companyName);
            Assert.Equal("OperatorPreferences", clsHelper.xmlPreference.DocumentElement.Name);
            Assert.Equal("ReportingServicesOptions", clsHelper.xmlCompPreference.DocumentElement.Name);
            Assert.Equal(clsHelper.archiveType, clsHelper.xmlCompPreference.SelectSingleNode("//ReportingServicesOptions/Archive/@Type").Value);
            Assert.NotNull(clsHelper.xmlSystemWideSearch.DocumentElement.SelectSingleNode("SearchWindows"));
            Assert.False(clsHelper.IsSWSLicensed);
            Assert.Empty(clsHelper.WFReportTypeList);
            Assert.Null(clsHelper.SWSDBConnSettings);
        }

        [Theory]
        [InlineData("Sales", "Sales")]
        [InlineData("Sales_system", "Sales")]
        [InlineData("Sales_comp_EDU1", "Sales")]
        [InlineData("Sales_group_ACC", "Sales")]
        [InlineData("Sales_oper_ADMIN", "Sales")]
        [InlineData("Sales_role_CLERK", "Sales")]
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
            Assert.Equal("", clsHelper.callBOQueryNOExceptions(request));
        }

        [Fact]
        public void LocationAndSizeReadBackFromSavedText()
        {
            Assert.Equal(new Point(143, -25), clsHelper.getLocation(new Point(143, -25).ToString()));
            Assert.Equal(new Size(737, 517), clsHelper.getSize(new Size(737, 517).ToString()));
        }
    }
}
