/*
 * Three descriptor kinds; Word is zero, so it is the default value.
 */
namespace SRS_Reporting_Services_Server.Controls.SyntaxHighlight
{
    public enum DescriptorType
    {
        Word,
        ToEOL,
        ToCloseToken
    }
}
