using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SRS_Reporting_Services_Server.Controls.SyntaxHighlight
{
    /// <summary>
    /// A RichTextBox that colours its text by HighlightDescriptors each time the text changes. The text
    /// is cut into words at the Seperators; each word is tested against the descriptors in the order they
    /// were added, and the first one that recognises it colours it.
    /// </summary>
    public class SyntaxHighlightRichTextBox : RichTextBox
    {
        public readonly List<char> Seperators = new List<char>();
        public readonly List<HighlightDescriptor> HighlightDescriptors = new List<HighlightDescriptor>();
        private bool painting;

        /// <summary>
        /// Colours the new text, then raises TextChanged; the colouring itself raises no TextChanged.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (painting)
            {
                return;
            }
            try
            {
                painting = true;
                Highlight();
            }
            finally
            {
                painting = false;
            }
            base.OnTextChanged(e);
        }

        #region Highlight

        /// <summary>
        /// Resets the whole text to the box's colour and font, colours every recognised token and puts
        /// the caret and selection back where they were.
        /// </summary>
        private void Highlight()
        {
            try
            {
                int selectionStart = SelectionStart;
                int selectionLength = SelectionLength;
                string text = Text;

                SelectAll();
                SelectionColor = ForeColor;
                SelectionFont = Font;

                int position = 0;
                while (position < text.Length)
                {
                    if (Seperators.Contains(text[position]))
                    {
                        position++;
                        continue;
                    }
                    int wordEnd = position;
                    while (wordEnd < text.Length && !Seperators.Contains(text[wordEnd]))
                    {
                        wordEnd++;
                    }
                    position = HighlightWord(text, position, wordEnd);
                }

                Select(selectionStart, selectionLength);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Colours the word text[start..wordEnd) by the first descriptor that recognises it and returns
        /// where the scan goes on: after the word, or after the coloured comment for ToEOL/ToCloseToken.
        /// </summary>
        private int HighlightWord(string text, int start, int wordEnd)
        {
            string word = text.Substring(start, wordEnd - start);
            foreach (HighlightDescriptor descriptor in HighlightDescriptors)
            {
                int tokenIndex;
                switch (descriptor.DescriptorRecognition)
                {
                    case DescriptorRecognition.WholeWord:
                        tokenIndex = word == descriptor.Token ? 0 : -1;
                        break;
                    case DescriptorRecognition.StartsWith:
                        tokenIndex = word.StartsWith(descriptor.Token, StringComparison.Ordinal) ? 0 : -1;
                        break;
                    default:
                        tokenIndex = word.IndexOf(descriptor.Token, StringComparison.Ordinal);
                        break;
                }
                if (tokenIndex < 0)
                {
                    continue;
                }

                int from = start;
                int to = wordEnd;
                if (descriptor.DescriptorType == DescriptorType.ToEOL)
                {
                    from = start + tokenIndex;
                    to = text.IndexOf('\n', from);
                    to = to < 0 ? text.Length : to;
                }
                else if (descriptor.DescriptorType == DescriptorType.ToCloseToken)
                {
                    from = start + tokenIndex;
                    to = text.IndexOf(descriptor.CloseToken, from + descriptor.Token.Length, StringComparison.Ordinal);
                    to = to < 0 ? text.Length : to + descriptor.CloseToken.Length;
                }

                Select(from, to - from);
                SelectionColor = descriptor.Color;
                if (descriptor.Font != null)
                {
                    SelectionFont = descriptor.Font;
                }
                return Math.Max(to, wordEnd);
            }
            return wordEnd;
        }

        #endregion
    }
}
