/*
 * Builds and parses the one-line attachment tag written as [{EAAttachment key='value' ...}],
 * holding each attribute as a string. An instance is made either from a local file or by
 * FromString. From a file, the name, extension, creation date and MD5 hash are read from disk.
 * FromString finds the first tag in a text and pulls out each attribute by searching for its key.
 * ToString writes the attributes back in a fixed order and skips empty ones, so its output can be
 * read again by FromString.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Components.CodeBeamer.OpenApi.ManualConstants
{
    public class AttachmentMarkup
    {
        public string MD5Hash { get; set; }
        public string Extension { get; set; }
        public string Name { get; set; }
        public string Created { get; set; }
        public string Modified { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// When false, ToString writes no name attribute at all, because AddAttribute drops empty
        /// values; instances made by FromString always use true.
        /// </summary>
        private readonly bool _displayName;

        private const string MARKUP_START = "[{EAAttachment";
        private const string MARKUP_END = "}]";
        private const string NAME_ATTRIBUTE = "name=";
        private const string CREATED_ATTRIBUTE = "created=";
        private const string MODIFIED_ATTRIBUTE = "modified=";
        private const string GUID_ATTRIBUTE = "guid=";
        private const string MD5_HASH_ATTRIBUTE = "md5Hash=";
        private const string EXTENSION_ATTRIBUTE = "extension=";


        public AttachmentMarkup(bool displayName = true)
        {
            _displayName = displayName;
        }

        /// <summary>
        /// Everything is read from the file at construction: for "abc.pdf", Name is "abc.pdf",
        /// Extension is "pdf" and Guid is "abc". MD5Hash is null when the file does not exist, and
        /// Modified is the current time rather than the file's write time.
        /// </summary>
        public AttachmentMarkup(string fileName, bool displayName = true)
        {
            if (String.IsNullOrEmpty(fileName)) throw new ArgumentException("empty string", fileName);

            _displayName = displayName;
            Name = Path.GetFileName(fileName);
            Extension = Path.GetExtension(fileName);
            if (Extension.StartsWith(".")) Extension = Extension.Replace(".","");
            MD5Hash = ComputeMd5Hash(fileName);
            // Dates are written day-first with dots, which is one of the formats StringToDateTime
            // accepts.
            Created = File.GetCreationTime(fileName).ToString("dd.MM.yyyy");
            Modified = DateTime.Now.ToString("dd.MM.yyyy");
            Guid = Path.GetFileNameWithoutExtension(fileName);
        }
        /// <summary>
        /// Produces a tag such as [{EAAttachment name='abc.pdf' created='..' guid='abc'
        /// md5Hash='..' extension='pdf'}], leaving out unset properties; the order does not matter
        /// to ParseAttribute, which finds each key by search.
        /// </summary>
        public override string ToString()
        {
            var b = new StringBuilder();
            b.Append(MARKUP_START);

            if (_displayName)
                AddAttribute(b, Name, NAME_ATTRIBUTE);
            else
                AddAttribute(b, string.Empty, NAME_ATTRIBUTE);

            AddAttribute(b, Created, CREATED_ATTRIBUTE);
            AddAttribute(b, Modified, MODIFIED_ATTRIBUTE);
            AddAttribute(b, Guid, GUID_ATTRIBUTE);
            AddAttribute(b, MD5Hash, MD5_HASH_ATTRIBUTE);
            AddAttribute(b, Extension, EXTENSION_ATTRIBUTE);

            b.Append(MARKUP_END);
            return b.ToString();
        }

        /// <summary>
        /// Each attribute is a leading space, the key with its equals sign, and the value in single
        /// quotes. ParseAttribute uses the quote and the following space or brace as delimiters, so
        /// a value containing a quote followed by a space or brace is cut short when read back.
        /// </summary>
        private void AddAttribute(StringBuilder builder, string value, string attributeName)
        {
            if (!String.IsNullOrEmpty(value))
            {
                builder.Append(" ");
                builder.Append(attributeName);
                builder.Append("'");
                builder.Append(value);
                builder.Append("'");
            }
        }

        /// <summary>
        /// Returns the hash as 32 uppercase hex characters, or null for an empty path or a file
        /// that does not exist.
        /// </summary>
        public string ComputeMd5Hash(string filePath)
        {
            if (!String.IsNullOrEmpty(filePath))
            {
                if (File.Exists(filePath))
                {
                    using (var md5 = MD5.Create())
                    {
                        using (var stream = File.OpenRead(filePath))
                        {
                            var hashValue = md5.ComputeHash(stream);
                            return ToHexaString(hashValue);
                        }
                    }
                }
            }
            return null;
        }

        private string ToHexaString(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                // Each byte gives two lowercase hex digits (0x0A gives "0a"), and the whole string
                // is uppercased at the end.
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// Returns null for empty text or text without a tag start; only the first tag in the text
        /// is read.
        /// </summary>
        public static AttachmentMarkup FromString(string markup)
        {
            AttachmentMarkup a = null;
            if (!String.IsNullOrEmpty(markup))
            {
                int startIndex = markup.IndexOf(MARKUP_START);

                if (startIndex > -1)
                {
                    // The value computed here is a length, not an end index. For "xx[{EAAttachment
                    // name='a'}]" the start is 2 and "}]" is at 25, so the length 25 + 2 - 2 = 25
                    // takes the tag through its closing brace.
                    int endIndex = markup.IndexOf(MARKUP_END, startIndex) + MARKUP_END.Length - startIndex;
                    a = ParseCleanedTag(markup.Substring(startIndex, endIndex));
                }
            }
            return a;
        }

        /// <summary>
        /// Every attribute is optional: a missing or empty one leaves its property null, so a tag
        /// written without a name gives Name null.
        /// </summary>
        private static AttachmentMarkup ParseCleanedTag(string markup)
        {
            var a = new AttachmentMarkup();
            var modified = ParseAttribute(markup, MODIFIED_ATTRIBUTE);
            if (!String.IsNullOrEmpty(modified))
            {
                a.Modified = modified;
            }
            var guid = ParseAttribute(markup, GUID_ATTRIBUTE);
            if (!String.IsNullOrEmpty(guid))
            {
                a.Guid = guid;
            }
            var name = ParseAttribute(markup, NAME_ATTRIBUTE);
            if (!String.IsNullOrEmpty(name))
            {
                a.Name = name;
            }
            var extension = ParseAttribute(markup, EXTENSION_ATTRIBUTE);
            if (!String.IsNullOrEmpty(extension))
            {
                a.Extension = extension;
            }
            var created = ParseAttribute(markup, CREATED_ATTRIBUTE);
            if (!String.IsNullOrEmpty(created))
            {
                a.Created = created;
            }
            var md5Hash = ParseAttribute(markup, MD5_HASH_ATTRIBUTE);
            if (!String.IsNullOrEmpty(md5Hash))
            {
                a.MD5Hash = md5Hash;
            }
            return a;
        }

        private static string ParseAttribute(string markup, string tagToScan)
        {
            int startIndex = markup.IndexOf(tagToScan);
            if (startIndex > -1)
            {
                // Skips the key and the opening quote, so for "name='a'" the value starts right
                // after the quote.
                startIndex = startIndex + tagToScan.Length + 1;
                // A value normally ends at a quote followed by a space, meaning another attribute
                // follows; the last attribute ends at a quote followed by the closing brace. Null
                // is returned when neither is found.
                var endIndex = markup.IndexOf("\' ", startIndex);
                if (endIndex < 0)
                {
                    endIndex = markup.IndexOf("\'}", startIndex);
                }
                if (endIndex > -1)
                {
                    var length = endIndex - startIndex;
                    return markup.Substring(startIndex, length);
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts day-first dates with dots or colons, optionally with hours and minutes.
        /// TryParseExact leaves DateTime.MinValue on any failure, including null input.
        /// </summary>
        public static DateTime StringToDateTime(string value)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                string[] CodeBeamerDateFormat = { "dd.MM.yyyy", "dd:MM:yyyy", "dd.MM.yyyy HH:mm"};
                DateTime.TryParseExact(value, CodeBeamerDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Writes hours and minutes unless dateOnly is set; StringToDateTime parses both shapes
        /// back.
        /// </summary>
        public void UpdateModifiedDate(DateTime dt, bool dateOnly = false)
        {
            Modified = dateOnly ? dt.ToString("dd.MM.yyyy") : dt.ToString("dd.MM.yyyy HH:mm");
        }
    }
}
