using System.Drawing;

namespace SRS_Reporting_Services_Server.Controls.SyntaxHighlight
{
    /// <summary>
    /// One thing SyntaxHighlightRichTextBox colours: a token recognised in a word (see
    /// DescriptorRecognition), coloured as that word (Word), to the end of its line (ToEOL) or up to and
    /// including CloseToken (ToCloseToken). A null Font keeps the text box's font.
    /// </summary>
    public class HighlightDescriptor
    {
        public readonly string Token;
        public readonly string CloseToken;
        public readonly Color Color;
        public readonly Font Font;
        public readonly DescriptorType DescriptorType;
        public readonly DescriptorRecognition DescriptorRecognition;
        public readonly bool UseForAutoComplete;

        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType,
            DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
            : this(token, null, color, font, descriptorType, descriptorRecognition, useForAutoComplete)
        {
        }

        public HighlightDescriptor(string token, string closeToken, Color color, Font font, DescriptorType descriptorType,
            DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
        {
            Token = token;
            CloseToken = closeToken;
            Color = color;
            Font = font;
            DescriptorType = descriptorType;
            DescriptorRecognition = descriptorRecognition;
            UseForAutoComplete = useForAutoComplete;
        }
    }
}
