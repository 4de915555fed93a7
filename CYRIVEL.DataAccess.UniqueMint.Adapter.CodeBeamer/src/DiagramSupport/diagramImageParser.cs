/*
 * Reads a semicolon-separated control file in a pages directory into two lists. Lines with ten
 * fields become diagram records, with a parsed date and a Base64-decoded description. Lines with
 * two fields put a parent and diagram GUID into DeletedDiagrams. Any other field count is logged
 * and skipped. LoadDiagramRecords clears both lists first, so a missing file leaves them empty.
 */
using Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DiagramSupport
{
    internal class DiagramControlReader
    {
        private const string CONTROL_FILE_NAME = "diagramImageParser.txt";

        public List<DiagramRecord> DiagramImages = new List<DiagramRecord>();
        public List<DiagramRecord> DeletedDiagrams = new List<DiagramRecord>();

        public void LoadDiagramRecords(string pagesFilesDirectory)
        {
            DiagramImages.Clear();
            DeletedDiagrams.Clear();

            var path = Path.Combine(pagesFilesDirectory, MessageStrings.bt());

            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }

                    // A plain split, so a semicolon inside any field changes the count and the
                    // line is logged and skipped. Base64 descriptions contain no semicolons.
                    var parts = line.Split(new[] { ';' });

                    if (parts.Length == 10)
                    {
                        // The date must match the exact MessageStrings format. A mismatch throws
                        // FormatException out of LoadDiagramRecords, and the lists keep only the
                        // records from earlier lines.
                        var diagramImage = new DiagramRecord
                        {
                            ParentGuid = parts[0],
                            ParentType = parts[1],
                            DiagramGuid = parts[2],
                            DiagramName = parts[3],
                            DiagramType = parts[4],
                            ModifiedDate = DateTime.ParseExact(parts[5], MessageStrings.bU(), CultureInfo.CurrentCulture),
                            FileName = parts[6],
                            CompositeParentGuid = parts[7],
                            Hash = parts[8],
                            Description = BeautifyDescription(parts[9])
                        };

                        DiagramImages.Add(diagramImage);
                    }
                    else if (parts.Length == 2)
                    {
                        // Only the two GUIDs are set. The other properties stay null, and
                        // ModifiedDate stays at its default.
                        var diagramImage = new DiagramRecord
                        {
                            ParentGuid = parts[0],
                            DiagramGuid = parts[1]
                        };

                        DeletedDiagrams.Add(diagramImage);
                    }
                    else
                    {
                        NLog.LogManager.GetCurrentClassLogger().Warn(string.Format(MessageStrings.bu(), path, parts.Length, line));
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty input gives the MessageStrings.b() text. Otherwise the Base64 text is
        /// decoded as UTF-8, and invalid Base64 throws FormatException.
        /// </summary>
        private string BeautifyDescription(string input)
        {
            string text = MessageStrings.b();
            if (!string.IsNullOrEmpty(input))
            {
                byte[] bytes = Convert.FromBase64String(input);
                text = System.Text.Encoding.UTF8.GetString(bytes);
            }

            return text;
        }
    }

    /// <summary>
    /// One line of the control file. For deleted entries only ParentGuid and DiagramGuid are
    /// filled.
    /// </summary>
    internal class DiagramRecord
    {
        public string ParentGuid { get; set; }
        public string ParentType { get; set; }
        public string DiagramGuid { get; set; }
        public string DiagramName { get; set; }
        public string DiagramType { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string FileName { get; set; }
        public string CompositeParentGuid { get; set; }
        public string Hash { get; set; }
        public string Description { get; set; }
    }
}
