/*
 * Splits a tracker item description into its plain text and the attachment tags appended after it,
 * and joins them back together. Parse treats everything from the first tag onward as tag text. It
 * turns the line-break markers in that text into real line breaks so that each tag is matched on
 * its own line, then hands each match to AttachmentMarkup.FromString. ConvertToCodeBeamerWiki
 * writes the text, then each tag after a line-break marker.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Components.CodeBeamer.OpenApi.ManualConstants
{
    public class DescriptionParser
    {
        public static readonly String NEW_LINE_MARKUP = @"\\";
        private const string ATTACHMENT_MARKUP_REGEX = @"\[\{EAAttachment.*\}\]";
        private const string ATTACHMENT_MARKUP = "[{EAAttachment";

        public string Description { get; set; }
        public List<AttachmentMarkup> Attachments { get; set; }

        public DescriptionParser()
        {
            Description = String.Empty;
            Attachments = new List<AttachmentMarkup>();
        }

        public DescriptionParser(string descriptionFromTrackerItem)
        {
            Description = String.Empty;
            Attachments = new List<AttachmentMarkup>();

            this.Parse(descriptionFromTrackerItem);
        }

        /// <summary>
        /// Adds to Attachments rather than replacing them, so parsing twice keeps the earlier tags;
        /// null or empty input changes nothing.
        /// </summary>
        public void Parse(string description)
        {
            if (String.IsNullOrEmpty(description))
            {
                return;
            }
            
            int markupStart = description.IndexOf(ATTACHMENT_MARKUP, StringComparison.CurrentCultureIgnoreCase);
            if (markupStart < 0)
            {
                Description = description;
                return;
            }

            string attachmentMarkup = description.Substring(markupStart);
            // When the tag starts at index 0 or 1, Description is left as it was and only the tags
            // are read.
            if (markupStart > 1)
            {
                Description = description.Replace(attachmentMarkup, "");

                // remove any end of lines that refer to the attachment markup
                if (Description.EndsWith(NEW_LINE_MARKUP))
                {
                    // Drops the marker that separated the text from the first tag;
                    // ConvertToCodeBeamerWiki puts it back.
                    Description = Description.Remove(Description.Length - NEW_LINE_MARKUP.Length, NEW_LINE_MARKUP.Length);
                }
            }

            if (attachmentMarkup.Contains(NEW_LINE_MARKUP))
            {
                // As a regex, the two-character marker matches a single backslash, so every
                // backslash becomes a line break and each marker gives two.
                attachmentMarkup = Regex.Replace(attachmentMarkup, NEW_LINE_MARKUP, Environment.NewLine);
            }

            Attachments.AddRange(SplitAttachmentMarkupsToList(attachmentMarkup));
        }

        public static List<AttachmentMarkup> SplitAttachmentMarkupsToList(string description) 
        {
            var result = new List<AttachmentMarkup>();

            // The greedy .* in the pattern does not cross line breaks, so each line yields one
            // match running from its first tag start to its last closing "}]".
            var regexMatches = Regex.Matches(description, ATTACHMENT_MARKUP_REGEX, RegexOptions.Multiline);
            foreach (Match m in regexMatches)
            {
                if (m.Value.Length > 0)
                {
                    var markup = AttachmentMarkup.FromString(m.Value);
                    if (markup != null)
                    {
                        result.Add(markup);
                    }
                }
            }

            return result;
        }

        public string ConvertToCodeBeamerWiki()
        {
            var sb = new StringBuilder();
            sb.Append(this.Description);

            foreach(var markup in this.Attachments)
            {
                sb.Append(NEW_LINE_MARKUP + markup.ToString());
            }

            return sb.ToString();
        }
    }
}
