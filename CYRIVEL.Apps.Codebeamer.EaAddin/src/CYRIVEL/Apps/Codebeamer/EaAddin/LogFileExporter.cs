/*
 * Collects log files for export. The logs, ea_logs and eaDebug subfolders of the application data
 * folder are copied into a freshly rebuilt staging folder. The user then picks a target file, and
 * the staging folder is zipped to it. Any failure along the way is logged and shown in an error
 * box.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   public class LogFileExporter
   {
      private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
      private readonly string _applicationDataFolder;

      public LogFileExporter(string applicationDataFolder)
      {
         _applicationDataFolder = applicationDataFolder;
      }

      /// <summary>
      /// Exports all log files and zip them together to be sent via mail to the client
      /// </summary>
      public void ExportLogFiles()
      {

         // The staging folder lives inside the same application data folder, next to the folders
         // it copies from.
         var rootTempFolderPath = Path.Combine(_applicationDataFolder, "LemonTreeLogFiles");
         var tempFolderRuntimeLogs = Path.Combine(rootTempFolderPath, "logs");
         var tempFolderEaLogs = Path.Combine(rootTempFolderPath, @"ea_logs");
         var tempFolderEaDebug = Path.Combine(rootTempFolderPath, "eaDebug");
         var logFolderPath = Path.Combine(_applicationDataFolder, "logs");
         var eaLogFolderPath = Path.Combine(_applicationDataFolder, @"ea_logs");
         var eaDebugFolderPath = Path.Combine(_applicationDataFolder, "eaDebug");
         try
         {
            // Removes the previous staging folder first, so files from an earlier export cannot
            // end up in the new archive.
            DeleteFoldersWithContent(rootTempFolderPath);
            // Create temporary Folders
            
            CreateFolders(new[] {rootTempFolderPath, tempFolderRuntimeLogs, tempFolderEaLogs, tempFolderEaDebug });
            // Missing source folders are skipped, and their staging subfolders stay empty. Only
            // top-level files are copied, not subfolders.
            CopyFiles(logFolderPath, tempFolderRuntimeLogs);
            CopyFiles(eaLogFolderPath, tempFolderEaLogs);
            CopyFiles(eaDebugFolderPath, tempFolderEaDebug);
            var saveFileDialog = GetFileDialog();
            // If the dialog is cancelled, no archive is written and the staging folder stays on
            // disk.
            if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(saveFileDialog.FileName))
            {
               // ZipFile.CreateFromDirectory throws when the target exists, so an existing file
               // the user chose to replace is deleted first.
               if (File.Exists(saveFileDialog.FileName)) File.Delete(saveFileDialog.FileName);
               ZipFile.CreateFromDirectory(rootTempFolderPath, saveFileDialog.FileName);
               _logger.Debug("LogExportZipFile created. Please send this zip file to the LemonTree support.");
               CustomMessageBox.ShowInfo("LogExportZipFile created. Please send this zip file to the LemonTree support.", "Log export successful");
            }
         }
         catch (Exception ex)
         {
            var logExportErrorMessage = "Error while creating the LogExportZipFile." + Environment.NewLine + ex.Message;
            _logger.Error(ex, logExportErrorMessage);
            CustomMessageBox.ShowError(logExportErrorMessage, "Log export failure");
         }
      }

      private FileDialog GetFileDialog()
      {
         return new SaveFileDialog
         {
            FileName = "LemonTreeLogs.zip", // Default file name
            Filter = "Zip files (.zip)|*.zip" // Filter files by extension
         };
      }

      /// <summary>
      /// An absent source folder is not an error, so nothing is copied and no exception is raised.
      /// </summary>
      private void CopyFiles(string folderPathSrc, string folderPathDest)
      {
         if (Directory.Exists(folderPathSrc))
         {
            var files = Directory.GetFiles(folderPathSrc);
            CopyAllFilesToFolder(files, folderPathDest);
         }
      }
      /// <summary>
      /// Copies each file under its own name. Because overwrite defaults to true, a file already
      /// present at the destination is replaced.
      /// </summary>
      private void CopyAllFilesToFolder(string[] files, string folderPath, bool overwrite = true)
      {
         foreach (string file in files)
         {
            string fileName = Path.GetFileName(file);
            string destFile = Path.Combine(folderPath, fileName);
            File.Copy(file, destFile, overwrite);
         }
      }

      private void CreateFolders(string[] folderPaths)
      {
         foreach (var path in folderPaths)
         {
            if (!Directory.Exists(path))
            {
               Directory.CreateDirectory(path);
            }
         }
      }

      /// <summary>
      /// Deletes recursively, so the folder is removed together with everything in it.
      /// </summary>
      private void DeleteFoldersWithContent(string folderPath)
      {
         if (Directory.Exists(folderPath))
         {
            Directory.Delete(folderPath, true);
         }
      }
   }
}
