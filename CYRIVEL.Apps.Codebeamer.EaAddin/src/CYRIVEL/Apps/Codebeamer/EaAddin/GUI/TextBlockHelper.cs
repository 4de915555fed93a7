/*
 * Turns text with <bold>, <italics>, <underline> and <br> tags into WPF inlines on a TextBlock
 * through the FormattedText attached property. A change calls OnFormattedTextChanged, which passes
 * the text to FormatLine. FormatLine uses SplitLineIntoTextBlocks to cut the text into plain
 * pieces and whole tagged blocks, and recurses into each. NextFormattingCodeFound finds the first
 * tag and, by counting nested pairs, the end of its closing tag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// enables simple text formatting through a tag syntax also for multi line.
    /// </summary>
    public static class TextBlockHelper
    {
        public static readonly DependencyProperty FormattedTextProperty = DependencyProperty.RegisterAttached
        (
            "FormattedText",
            typeof(string),
            typeof(TextBlockHelper),
            new UIPropertyMetadata(string.Empty, OnFormattedTextChanged)
        );

        public static string GetFormattedText(DependencyObject obj)
        {
            return (string)obj.GetValue(FormattedTextProperty);
        }

        public static void SetFormattedText(DependencyObject obj, string value)
        {
            obj.SetValue(FormattedTextProperty, value);
        }

        /// <summary>
        /// A single piece starting with a known tag becomes Bold, Italic or Underline around its
        /// formatted inner text, or a LineBreak for &lt;br&gt;. An unknown tag stays visible as
        /// plain text in a Run. Several pieces, or none for null input, become a Span.
        /// </summary>
        private static Inline FormatLine(string line)
        {
            var allTextParts = SplitLineIntoTextBlocks(line);
            var count = allTextParts.Length;
            if (count.Equals(1))
            {
                var textPart = allTextParts[0];
                if (NextFormattingCodeFound(textPart, out var openTag, out var openTagPos, out var closeTagPos))
                {
                    count = openTag.Length;
                    // For "<bold>hi</bold>", the tag length is 6 and the block end is 15, so the
                    // inner text is Substring(6, 15 - 1 - 12) = "hi". When the block is the tag
                    // alone, as with <br>, there is no inner text.
                    var innerTextContent = count.Equals(closeTagPos - openTagPos) ? null : textPart.Substring(openTag.Length, textPart.Length - 1 - openTag.Length * 2);

                    switch (openTag)
                    {
                        case TextFormat.Bold:
                            return new Bold(FormatLine(innerTextContent));
                        case TextFormat.Italics:
                            return new Italic(FormatLine(innerTextContent));
                        case TextFormat.Underline:
                            return new Underline(FormatLine(innerTextContent));
                        case TextFormat.Break:
                            return new LineBreak();
                        default:
                            return new Run(textPart);
                    }
                }

                return new Run(textPart);
            }

            var result = new Span();
            foreach (var t in allTextParts)
            {
                result.Inlines.Add(FormatLine(t));
            }
            return result;
        }

        /// <summary>
        /// The tag runs from the first '&lt;' to the first '&gt;'. The method fails if either is
        /// missing or '&gt;' comes first. length is the index just past the matching closing tag,
        /// and a tag ending in &lt;br&gt; ends right after itself. For
        /// "&lt;bold&gt;a&lt;bold&gt;b&lt;/bold&gt;&lt;/bold&gt;", two openings and two closings
        /// put length after the outer &lt;/bold&gt;. A missing closing tag returns false.
        /// </summary>
        private static bool NextFormattingCodeFound(string input, out string tag, out int start, out int length)
        {
            tag = null;
            length = -1;
            start = input.IndexOf(TextFormat.TagBracketOpen);
            var closeTagPos = input.IndexOf(TextFormat.TagBracketClose);

            if (start < 0) return false;
            if (closeTagPos < 0) return false;
            if (start > closeTagPos) return false;

            tag = input.Substring(start, closeTagPos - start + 1);

            if (tag.EndsWith(TextFormat.Break))
            {
                length = start + tag.Length;
                return true;
            }

            var closingTag = tag.Insert(1, TextFormat.CloseTagSymbol);

            int openTagCount = 0, position = 0, openPosition, closePosition;
            do
            {
                openPosition = input.IndexOf(tag, position);
                closePosition = input.IndexOf(closingTag, position);
                if (openPosition >= 0 && openPosition < closePosition)
                {
                    openTagCount++;
                    position = openPosition + tag.Length;
                }
                else if (closePosition >= 0 && openTagCount > 0)
                {
                    openTagCount--;
                    position = closePosition + closingTag.Length;
                }
                else return false;
            } while (openTagCount > 0);

            length = position;
            return true;
        }

        /// <summary>
        /// For "x&lt;bold&gt;a&lt;/bold&gt;y" this yields "x", "&lt;bold&gt;a&lt;/bold&gt;" and
        /// "y". Text without a complete tag becomes one last piece, and null or empty input yields
        /// none.
        /// </summary>
        private static string[] SplitLineIntoTextBlocks(string line)
        {
            var list = new List<string>();
            while (!string.IsNullOrEmpty(line))
            {
                if (NextFormattingCodeFound(line, out var code, out var start, out var length))
                {
                    if (start > 0)
                        list.Add(line.Substring(0, start));
                    list.Add(line.Substring(start, length - start));
                    line = line.Substring(length);
                }
                else
                {
                    list.Add(line);
                    line = null;
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Inlines are replaced, so setting the text again shows only the new value.
        /// </summary>
        private static void OnFormattedTextChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs e)
        {
            // Only TextBlock targets are changed; on other objects the value is stored with no
            // visible effect.
            var newValue = e.NewValue as string;
            if (dependencyObj is TextBlock textBlock)
            {
                textBlock.Inlines.Clear();
                textBlock.Inlines.Add(FormatLine(newValue));
            }
        }

        /// <summary>
        /// The switch in FormatLine compares these strings exactly, so tags are case-sensitive and
        /// cannot carry attributes.
        /// </summary>
        private struct TextFormat
        {
            public const string TagBracketOpen = "<";
            public const string TagBracketClose = ">";
            public const string CloseTagSymbol = "/";

            public const string Bold = "<bold>";
            public const string Italics = "<italics>";
            public const string Underline = "<underline>";
            public const string Break = "<br>";
        }
    }
}
