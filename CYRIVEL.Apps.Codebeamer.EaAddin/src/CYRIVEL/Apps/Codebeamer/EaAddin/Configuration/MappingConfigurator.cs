/*
 * Finds, lists and validates XML mapping templates kept in Export and Import subfolders under two
 * base folders: a default one and an additional one. The constructor builds every folder path and
 * the schema path once, so later calls all use the same locations. Loading prefers the default
 * folder and falls back to the additional one. Listing merges the names from both folders and
 * warns, in the log and in a message box, when a name appears in both. Validation parses a
 * template string and checks it against the schema file in the default base folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using App.Resources;
using AppLocations;
using NLog;


namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    public class MappingConfigurator
    {
        public static string SchemaName => "Mapping.xsd";

        private readonly string _exportDir = "Export";
        private readonly string _importDir = "Import";

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private string _defaultExportTemplatesDir;
        private string _additionalExportTemplatesDir;

        private string _defaultImportTemplatesDir;
        private string _additionalImportTemplatesDir;

        private string _schemaFullFileName;

        public MappingConfigurator()
        {
            Initialize();
        }

        /// <summary>
        /// The base folders are read from AppPaths only here, so a later change to them does not
        /// reach an instance that already exists.
        /// </summary>
        private void Initialize()
        {
            _defaultExportTemplatesDir = Path.Combine(AppPaths.MappingBaseFolder,
                _exportDir);
            _defaultImportTemplatesDir = Path.Combine(AppPaths.MappingBaseFolder,
                _importDir);

            _schemaFullFileName = Path.Combine(AppPaths.MappingBaseFolder, SchemaName);

            _additionalExportTemplatesDir = Path.Combine(AppPaths.MappingBaseAdditionalFolder,
                _exportDir);

            _additionalImportTemplatesDir = Path.Combine(AppPaths.MappingBaseAdditionalFolder,
                _importDir);
        }

        public string LoadMappingTemplate(string templateName, bool import)
        {
            var mappingTemplatePath = string.Empty;
            // The caller passes the name without its extension, in the form the list methods
            // return. For example, "Req" with import false becomes Export/Req.xml under the
            // default base folder.
            var defaultFileNamePath = import
                ? Path.Combine(_defaultImportTemplatesDir, templateName + ".xml")
                : Path.Combine(_defaultExportTemplatesDir, templateName + ".xml");

            var additionalFileNamePath = import
                ? Path.Combine(_additionalImportTemplatesDir, templateName + ".xml")
                : Path.Combine(_additionalExportTemplatesDir, templateName + ".xml");

            // A file in the default folder takes precedence over a file with the same name in the
            // additional folder, which matches the warning that such duplicates are ignored.
            if (File.Exists(defaultFileNamePath))
            {
                mappingTemplatePath = defaultFileNamePath;
            }
            else if (File.Exists(additionalFileNamePath))
            {
                mappingTemplatePath = additionalFileNamePath;
            }
            else
            {
                _logger.Error("Mapping template '" + templateName + "' not found.");
            }

            // A missing template is only logged and gives an empty string instead of an exception,
            // so callers must check for empty.
            if (string.IsNullOrEmpty(mappingTemplatePath))
            {
                return string.Empty;
            }

            return File.ReadAllText(mappingTemplatePath);
        }

        public List<string> GetTemplateListForExport()
        {
            return GetTemplateList(_defaultExportTemplatesDir, _additionalExportTemplatesDir,
                "Export");
        }

        public List<string> GetTemplateListForImport()
        {
            return GetTemplateList(_defaultImportTemplatesDir, _additionalImportTemplatesDir,
                "Import");
        }

        private List<string> GetTemplateList(string defaultDir, string additionalDir, string templateType)
        {
            // The default folder is enumerated without an existence check, so if it is missing,
            // EnumerateFiles throws DirectoryNotFoundException.
            var defaultTemplateFiles = GetTemplateListFromDirectory(defaultDir);

            if (!string.IsNullOrEmpty(additionalDir) && Directory.Exists(additionalDir))
            {
                var additionalTemplateFiles = GetTemplateListFromDirectory(additionalDir);
                // Duplicates are collected before the union, using the default string comparison,
                // so "Req" and "req" count as different names.
                var duplicateFiles = defaultTemplateFiles.Intersect(additionalTemplateFiles).ToList();

                // Union keeps the default names first and drops repeats. For example, [A, B] and
                // [B, C] give [A, B, C], and B is reported as a duplicate.
                defaultTemplateFiles = defaultTemplateFiles.Union(additionalTemplateFiles).ToList();

                if (duplicateFiles.Any())
                {
                    var duplicateStr = string.Join(", ", duplicateFiles);
                    WarnDuplicateFiles(duplicateStr, additionalDir, templateType);
                }
            }

            return defaultTemplateFiles;
        }

        private List<string> GetTemplateListFromDirectory(string baseDir)
        {
            // Subfolders are searched too, and the extension is lowered so ".XML" also matches.
            // Only bare file names are returned.
            return Directory.EnumerateFiles(baseDir, "*.*", SearchOption.AllDirectories).Where(a => Path.GetExtension(a).ToLower() == ".xml").Select(Path.GetFileNameWithoutExtension).ToList();
        }

        private void WarnDuplicateFiles(string duplicateFiles, string templateDir, string templateType)
        {
            _logger.Warn(templateType + " templates '" + duplicateFiles + "' will be ignored.");
            // Here templateDir is the additional folder, whose same-named files lose to the
            // default ones.
            CustomMessageBox.ShowWarning(string.Format(AddinStrings.WarnMsg_DuplicateTemplateFile,
                templateType,
                templateDir,
                duplicateFiles), AddinStrings.WarnMsgTitle_DuplicateTemplateFile, StringTable.C(), string.Empty);
        }
        
        /// <summary>
        /// Validates XML for irregularity in standard format. The XML should be well formed and valid.
        /// </summary>
        /// <param name="xmlString"></param>
        public void ValidateXml(string xmlString)
        {
            try
            {
                //Create XML DOM object
                var doc = new System.Xml.XmlDocument();
                // Malformed XML makes LoadXml throw. The catch below turns that, and any other
                // non-schema failure such as an unreadable schema file, into
                // XmlSchemaValidationException, so callers handle a single exception type.
                doc.LoadXml(xmlString);

                //Create schema validation object
                doc.Schemas.Add(null, _schemaFullFileName);
                //Validate
                doc.Validate(null);
            }
            catch (XmlSchemaValidationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new XmlSchemaValidationException("Mapping is invalid: " + ex.Message);
            }
        }
    }
}
