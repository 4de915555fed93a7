using System;
using EA;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   /// <summary>
   /// Singleton class used to manage and send Output to the EA messages window
   /// </summary>
   public class EaOutput
   {
      private  static EaOutput _singleton;

      private Repository _repository;
      private string _tableName;

      /// <summary>
      /// Default constructor
      /// </summary>
      private EaOutput()
      {
      }

      /// <summary>
      /// Singleton getter
      /// </summary>
      public static EaOutput GetInstance
      {
         get
         {
            if (_singleton == null)
            {
               _singleton = new EaOutput();
            }
            return _singleton;
         }
      }

      /// <summary>
      /// Show the output window in Enterprise Architect
      /// </summary>
      public void Show()
      {
         try
         {
            if (_repository != null)
            {
               _repository.EnsureOutputVisible(_tableName);
            }
         }
         catch (Exception ex)
         {
            ex.ToString();
         }
      }

      /// <summary>
      /// Clear the content of the output window in Enterprise Architect
      /// </summary>
      public void Clear()
      {
         try
         {
            if (_repository != null)
            {
               _repository.ClearOutput(_tableName);
            }
         }
         catch (Exception ex)
         {
            ex.ToString();
         }
      }

      /// <summary>
      /// Cleanup a Control name for the output window
      /// </summary>
      /// <param name="windowName">window name</param>
      /// <returns>A new window name</returns>
      public string CleanupName(string windowName)
      {
         //Remoe & from WPF controls names
         return windowName.Replace("&", "");
      }

      /// <summary>
      /// Init the Output handler
      /// </summary>
      /// <param name="repository">Repository</param>
      /// <param name="tableName">Table name to use inside the messages window</param>
      public void InitEaOutput(Repository repository, string tableName)
      {
         _repository = repository;
         _tableName = tableName;
         CreateTab();
      }

      /// <summary>
      /// Create the ouput tab in the messages window
      /// </summary>
      private void CreateTab()
      {
         if (_repository != null)
         {
            _repository.CreateOutputTab(_tableName);
            _repository.ClearOutput(_tableName);
            _repository.EnsureOutputVisible(_tableName);
         }
      }

      /// <summary>
      /// Send a message to the EA message window
      /// </summary>
      public void WriteOutput(string output, params object[] args)
      {
         if (args.Length != 0)
         {
            output = string.Format(output, args);
         }

         _repository.WriteOutput(_tableName, output, 0);
      }

      public void WriteOutput(int elementId, string output, params object[] args)
      {
         if (args.Length != 0)
         {
            output = string.Format(output, args);
         }

         _repository.WriteOutput(_tableName, output, elementId);
      }
   }
}
