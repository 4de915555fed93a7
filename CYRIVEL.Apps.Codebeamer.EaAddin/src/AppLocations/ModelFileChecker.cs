using System.IO;
using System.Linq;
using System.Text;
using NLog;
using CYRIVEL.Apps.Codebeamer.EaAddin;
using CYRIVEL.Apps.Codebeamer.EaAddin.ErrorHandling;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;

namespace AppLocations
{
    /// <summary>
    /// Detects model files that are shortcuts, follows them to the referenced file, and reports
    /// .qea targets.
    /// </summary>
    internal static class ModelFileChecker
    {
        private const string QEA_FILE_EXTENSION = ".qea";

        private const string QEAX_FILE_EXTENSION = ".qeax";

        /// <summary>
        /// The signature field spans the first 0x10 bytes, and 0x8 further bytes are read
        /// after it.
        /// </summary>
        private const int SIGNATURE_LENGTH = 0x10;

        private const int SIGNATURE_EXTENSION_LENGTH = 0x8;

        /// <summary>
        /// The signature has 5 bytes, while its field spans 16. SequenceEqual also compares
        /// length, so only the signature's own length is taken from the field.
        /// </summary>
        private static readonly byte[] shortcutSignature = Encoding.ASCII.GetBytes("Qsh13");

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolves a shortcut file to its referenced model file and informs the user if the model is a Qea file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>true, if the resolved model file is a .qea file</returns>
        internal static bool IsEaModelFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                // The check runs on the resolved target's full path, not on its extension alone.
                string fileExtension = GetResolvedFQFileName(fileName).ToLower();
                // ".qeax" contains ".qea", so it has to be excluded explicitly.
                if (fileExtension.Contains(QEA_FILE_EXTENSION) && !fileExtension.Contains(QEAX_FILE_EXTENSION))
                {
                    HandleQeaFileError();
                    return true;
                }
            }
            return false;
        }

        private static string GetResolvedFQFileName(string fileName)
        {
            var shortcutSignatureBytes = new byte[SIGNATURE_LENGTH + SIGNATURE_EXTENSION_LENGTH];
            // FileShare.ReadWrite lets the file be read while the modelling tool keeps it open.
            using (FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fileStream.Read(shortcutSignatureBytes, 0, SIGNATURE_LENGTH + SIGNATURE_EXTENSION_LENGTH);
                // Rewinds to just after the signature so the reader starts at the referenced path.
                fileStream.Seek(SIGNATURE_LENGTH, SeekOrigin.Begin);
                return ResolveShortcutFile(fileName, fileStream, shortcutSignatureBytes);
            }
        }

        private static void HandleQeaFileError()
        {
            _logger.Info(AddinStrings.InfoMsg_ModelIsQea);
            ShowErrorMessage(new ErrorMessage()
            {
                Title = AddinStrings.InfoMsgTitle_ModelIsQea,
                Message = AddinStrings.InfoMsg_ModelIsQea,
                Link = AddinStrings.HelpPage_ModelIsQea,
                LinkText = AddinStrings.HelpPage_MainPage_Text,
                Icon = MessageIcon.Information
            });
        }

        private static void ShowErrorMessage(ErrorMessage errorMessage)
        {
            CustomMessageBox.ShowInfo(errorMessage.Message, errorMessage.Title, errorMessage.Link, errorMessage.LinkText);
        }

        private static string ResolveShortcutFile(string fileName, Stream fileStream, byte[] shortcutSignatureBytes)
        {
            if (shortcutSignatureBytes.Take(shortcutSignature.Length).SequenceEqual(shortcutSignature))
            {
                // The reader is not disposed, so it does not close the stream, which the caller's
                // using block owns.
                var streamReader = new StreamReader(fileStream);
                var fqReferencedFileName = streamReader.ReadLine();

                var result = fqReferencedFileName;
                if (!string.IsNullOrEmpty(fqReferencedFileName))
                {
                    // A referenced path that does not exist is retried relative to the shortcut's
                    // folder.
                    if (!File.Exists(fqReferencedFileName))
                    {
                        try
                        {
                            string parentPath = Path.GetDirectoryName(fileName);
                            if (!string.IsNullOrEmpty(parentPath))
                            {
                                // Here, our reference qeax file does not exist
                                // Now, we need to replace the file base name with the parent directory of the current (qea) file
                                result = Path.Combine(parentPath, Path.GetFileName(fqReferencedFileName));
                            }
                        }
                        catch { }
                    }

                    // When neither path exists, the raw reference is returned.
                    return File.Exists(result) ? result : fqReferencedFileName;
                }
            }

            // Files without the signature resolve to themselves.
            return fileName;
        }
    }
}
