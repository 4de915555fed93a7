/*
 * Exports diagram images from the EA repository into a freshly emptied folder and writes one text
 * record per diagram to a control file in that folder. ExportDiagramImages drives the run.
 * PrepareImagesFolder sets and recreates the shared static folder. SaveDiagramImage finds each
 * diagram's owner, SaveDiagram renders the image and raises ImageSaved, and
 * CreateUsefulDiagramInfoLine joins the metadata, a SHA-512 hash of the written file and the notes
 * rewritten by SplitNotes into one line. The folder must be prepared before any path is built, so
 * ExportDiagramImages calls PrepareImagesFolder first.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using EA;
using NLog;
using CYRIVEL.Apps.Codebeamer.EaAddin;

namespace AppLocations
{
    internal class DiagramImageExporter
    {
        /// <summary>
        /// Static, so all instances share it; only PrepareImagesFolder sets it, and the image and
        /// control-file paths are built from it.
        /// </summary>
        private static string _folderToStoreImages;
        private const string    CONTROL_FILE_NAME = "diagramImageParser.txt";

        private readonly EA.Repository _repository;
        public const bool  CREATE_HASH = true;
        private string _diagramImageFileExtension;
        private const string DEFAULT_DIAGRAM_IMAGE_EXTENSION = "png";
        /// <summary>
        /// Tag names after which SplitNotes copies tabs and line feeds unchanged instead of
        /// replacing them.
        /// </summary>
        private readonly List<string> _tags = new List<string> { LlExportImportConst.NOTES_TAG_PROPERTY_TAG, LlExportImportConst.NOTES_TAG_ALT_TAG, LlExportImportConst.NOTES_TAG_IMG_TAG };
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised by SaveDiagram after every export attempt, whether or not EA reported success.
        /// </summary>
        public event EventHandler<ImageSavedArgs> ImageSaved;
        protected virtual void OnImageSaved(ImageSavedArgs imageSavedEventArgs)
        {
            ImageSaved?.Invoke(this, imageSavedEventArgs);
        }

        public DiagramImageExporter(EA.Repository repository, string diagramImageFileExtension)
        {
            _repository = repository;
            ChangeDiagramImageExtension(diagramImageFileExtension);
        }

        /// <summary>
        /// Null or empty input gives the default png. A value starting with the POINTER constant
        /// loses its first character, because GetDiagramImageFilename adds its own dot. Any
        /// exception is logged as a warning and also falls back to png.
        /// </summary>
        private void ChangeDiagramImageExtension(string newValue)
        {
            try
            {
                if (string.IsNullOrEmpty(newValue))
                {
                    _diagramImageFileExtension = DEFAULT_DIAGRAM_IMAGE_EXTENSION;
                }
                else
                {
                    _diagramImageFileExtension = newValue.StartsWith(LlExportImportConst.POINTER) ? newValue.Substring(1) : newValue;
                }
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, LlExportImportConst.CAN_T_READ_DIAGRAM_IMAGE_EXTENSION_FROM_PROJECT_PROPERTIES);
                _diagramImageFileExtension = DEFAULT_DIAGRAM_IMAGE_EXTENSION;
            }
        }

        /// <summary>
        /// Deletes the images folder with its contents and creates it again empty. The loop polls
        /// every 100 ms until the directory no longer exists, so CreateDirectory runs only after
        /// the removal has taken effect.
        /// </summary>
        public static void PrepareImagesFolder()
        {
            _folderToStoreImages = AppPaths.DiagramImagesFolder;
            if (Directory.Exists(_folderToStoreImages))
            {
                Directory.Delete(_folderToStoreImages, true);
                while (Directory.Exists(_folderToStoreImages))
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            Directory.CreateDirectory(_folderToStoreImages);
        }

        /// <summary>
        /// GUIDs from the first two arrays go through the same SaveDiagramImage path, and a diagram
        /// that cannot be found or exported adds no line. Each id in emptyDiagramImages adds a
        /// placeholder line without asking EA. The control file is written only when at least one
        /// line exists. Any exception, including one from a null array, is logged and not rethrown.
        /// </summary>
        public void ExportDiagramImages(string[] diagramsGuids,
            string[] diagramImagesGuids,
            string[] emptyDiagramImages,
            bool      parentDiagram,
            bool      notesParsing)
        {
            try
            {
                PrepareImagesFolder();

                var lines = new List<string>();

                foreach (var diagramGuid in diagramsGuids)
                {
                    var line = SaveDiagramImage(diagramGuid, parentDiagram, notesParsing);
                    if (!string.IsNullOrEmpty(line))
                    {
                        lines.Add(line);
                    }
                }

                foreach (var diagramImageGuid in diagramImagesGuids)
                {
                    var line = SaveDiagramImage(diagramImageGuid, parentDiagram, notesParsing);
                    if (!string.IsNullOrEmpty(line))
                    {
                        lines.Add(line);
                    }
                }

                foreach (var emptyDiagramImageId in emptyDiagramImages)
                {
                    lines.Add(CreateEmptyDiagramLine(emptyDiagramImageId));
                }

                if (lines.Count > 0)
                {
                    WriteToControlFile(lines);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, LlExportImportConst.CAN_T_SAVE_DIAGRAM_IMAGES_TO_FILE_SYSTEM);
            }
        }

        /// <summary>
        /// Returns the record for one diagram, or the EMPTY constant when the GUID matches no
        /// diagram or the image export fails.
        /// </summary>
        private string SaveDiagramImage(string guid, bool      parentDiagram, bool notesParsing)
        {
            var emptyDiagramImageLine = LlExportImportConst.EMPTY;
            var diagram = _repository.GetDiagramByGuid(guid) as Diagram;
            if (diagram is null)
            {
                _logger.Error(LlExportImportConst.CAN_T_GET_DIAGRAM_FROM_EA__GUID_, guid);
                return emptyDiagramImageLine;
            }

            string connectedElementGuid;
            string connectedElementType;
            var compositeDiagramGuid = LlExportImportConst.EMPTY;
            // A positive ParentID means the diagram sits under an element. Otherwise its owner is
            // the package, identified by the GUID of the package's own element.
            var parentId = diagram.ParentID;
            if (parentId > 0)
            {
                var element = _repository.GetElementByID(parentId);
                connectedElementGuid = element.ElementGUID;
                connectedElementType = LlExportImportConst.ELEMENT;
                // Only when parentDiagram is set and this diagram is the owning element's
                // composite diagram does the element GUID also go into the eighth field of the
                // record.
                if (parentDiagram && element.IsComposite && ((Diagram)element.CompositeDiagram).DiagramGUID == diagram.DiagramGUID)
                {
                    compositeDiagramGuid = element.ElementGUID;
                }
            }
            else
            {
                var package = (Package)_repository.GetPackageByID(diagram.PackageID);
                connectedElementGuid = package.Element.ElementGUID;
                connectedElementType = LlExportImportConst.PACKAGE;
            }

            var diagramImageFilename = GetDiagramImageFilename(diagram.DiagramGUID);
            if (!SaveDiagram(diagram.DiagramGUID, diagram.DiagramID, diagramImageFilename))
            {
                return emptyDiagramImageLine;
            }

            // Without notesParsing, the EMPTY constant is passed on and the notes field gets no
            // encoded text.
            var notes = notesParsing ? SplitNotes(diagram.Notes) : LlExportImportConst.EMPTY;

            return CreateUsefulDiagramInfoLine(connectedElementGuid, connectedElementType, diagram, diagramImageFilename, compositeDiagramGuid, notes);
        }

        /// <summary>
        /// Places the file in the images folder, named after the GUID: for GUID g and extension png
        /// the name is g.png.
        /// </summary>
        private string GetDiagramImageFilename(string guid) => Path.Combine(_folderToStoreImages, $@"{guid}.{_diagramImageFileExtension}");

        /// <summary>
        /// Joins ten fields with SEPARATOR: owner GUID, owner kind, diagram GUID, name, diagram
        /// type, modified date, image path, composite owner GUID, hash and notes. The notes are
        /// Base64 of their UTF-8 bytes, so line breaks in them cannot split the record across
        /// control-file lines.
        /// </summary>
        private static string CreateUsefulDiagramInfoLine(string connectedElementGuid, string connectedElementType, Diagram diagram, string diagramImageFilename, string compositeDiagramGuid, string notes)
        {
            var modifiedDate = diagram.ModifiedDate.ToString(LlExportImportConst.YYYY_MM_DD_HH_MM_DD);
            var hash = GetHash(diagramImageFilename);
            var encodedNotes = LlExportImportConst.EMPTY;
            if (!string.IsNullOrEmpty(notes))
            {
                encodedNotes = Convert.ToBase64String(Encoding.UTF8.GetBytes(notes));
            }
            return $@"{connectedElementGuid}{LlExportImportConst.SEPARATOR}{connectedElementType}{LlExportImportConst.SEPARATOR}{diagram.DiagramGUID}{LlExportImportConst.SEPARATOR}{diagram.Name}{LlExportImportConst.SEPARATOR}{diagram.Type}{LlExportImportConst.SEPARATOR}{modifiedDate}{LlExportImportConst.SEPARATOR}{diagramImageFilename}{LlExportImportConst.SEPARATOR}{compositeDiagramGuid}{LlExportImportConst.SEPARATOR}{hash}{LlExportImportConst.SEPARATOR}{encodedNotes}";
        }

        /// <summary>
        /// Placeholder record: the leading SEPARATOR leaves the first field empty and puts the id
        /// in the second.
        /// </summary>
        private static string CreateEmptyDiagramLine(string emptyDiagramImageId) => $@"{LlExportImportConst.SEPARATOR}{emptyDiagramImageId}";

        /// <summary>
        /// An existing file is removed before EA writes the image. ImageSaved fires before the
        /// result is returned, so subscribers are told even when PutDiagramImageToFile returns
        /// false.
        /// </summary>
        private bool SaveDiagram(string diagramGuid, int diagramId, string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            var diagramIncentrated = _repository.GetProjectInterface().PutDiagramImageToFile(diagramGuid, fileName, 1);
            OnImageSaved(new ImageSavedArgs(diagramId, fileName));

            return diagramIncentrated;
        }

        /// <summary>
        /// BitConverter.ToString gives uppercase hex byte pairs joined by dashes, and the HYPHEN
        /// constant is stripped from that text. A missing file gives string.Empty.
        /// </summary>
        private static string GetHash(string path)
        {
            var hash = string.Empty;

            if (File.Exists(path))
            {
                using (var sha = SHA512.Create())
                {
                    using (var stream = File.OpenRead(path))
                        hash = BitConverter.ToString(sha.ComputeHash(stream)).Replace(LlExportImportConst.HYPHEN, LlExportImportConst.EMPTY);
                }
            }

            return hash;
        }

        private static void WriteToControlFile(List<string> lines)
        {
            File.WriteAllLines(Path.Combine(_folderToStoreImages, CONTROL_FILE_NAME), lines);
        }

        /// <summary>
        /// Removes trailing spaces and wraps the output in NEW_FILE_CONTENT at both ends. Every
        /// character is copied. Outside tags, tabs become TAB_REPLACEMENT and line feeds NEW_LINE,
        /// except in text after a tag named in _tags, up to the next '&lt;'. BR_TAG and B_TAG are
        /// then replaced throughout. Null or empty notes return EMPTY without the wrapping.
        /// </summary>
        private string SplitNotes(string notes)
        {
            if (string.IsNullOrEmpty(notes))
                return LlExportImportConst.EMPTY;

            notes = notes.TrimEnd(' ');

            var openTag = false;
            var openIndex = 0;
            var closeIndex = 0;
            var tag = LlExportImportConst.EMPTY;

            var result = new StringBuilder(LlExportImportConst.NEW_FILE_CONTENT);

            for (var index = 0; index < notes.Length; index++)
            {
                var currentChar = notes[index];
                switch (currentChar)
                {
                    case '<':
                        openTag = true;
                        // openIndex marks where the tag name starts. Resetting closeIndex, the
                        // name length, keeps tagElement empty while the tag is open.
                        openIndex = index + 1;
                        tag = LlExportImportConst.EMPTY;
                        closeIndex = 0;
                        break;

                    case '/':
                        // For a closing tag the name starts after the slash, so "</img>" yields
                        // img just as "<img>" does.
                        if (index > 0 && notes[index - 1] == '<')
                        {
                            openIndex = index + 1;
                        }

                        break;

                    case '>':

                        if (openTag)
                        {
                            var propertyIndex = tag.IndexOf(LlExportImportConst.SPACE, StringComparison.InvariantCulture);
                            // tag begins with the '<', so a first SPACE at position p means the
                            // name has p - 1 characters. Without one the name runs from openIndex
                            // to here: in "<img>", openIndex is 1 and '>' at index 4 gives
                            // closeIndex 3, the name img.
                            closeIndex = propertyIndex >= 0 ? propertyIndex - 1 : index - openIndex;
                        }

                        openTag = false;

                        break;
                }
                
                tag += currentChar;

                // Evaluated for every character. After a '>' it keeps naming the last tag until
                // the next '<' resets closeIndex to 0.
                var tagElement = notes.Substring(openIndex, closeIndex);
                if (!openTag && !_tags.Contains(tagElement))
                {
                    switch (currentChar)
                    {
                        case '\t':
                            result.Append(LlExportImportConst.TAB_REPLACEMENT);
                            break;
                        case '\n':
                            result.Append(LlExportImportConst.NEW_LINE);
                            break;
                        default:
                            result.Append(currentChar);
                            break;
                    }
                    continue;
                }
                result.Append(currentChar);
            }

            result = result.Replace(LlExportImportConst.BR_TAG, LlExportImportConst.BR_TAG_REPLACEMENT).Replace(LlExportImportConst.B_TAG, LlExportImportConst.B_TAG_REPLACEMENT);
            return result.Append(LlExportImportConst.NEW_FILE_CONTENT).ToString();
        }
    }
}
