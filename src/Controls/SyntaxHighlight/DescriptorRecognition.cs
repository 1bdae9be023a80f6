/*
 * Three recognition modes; WholeWord is zero, so it is the default value.
 */
namespace SRS_Reporting_Services_Server.Controls.SyntaxHighlight
{
    public enum DescriptorRecognition
    {
        WholeWord,
        StartsWith,
        Contains,
    }
}
