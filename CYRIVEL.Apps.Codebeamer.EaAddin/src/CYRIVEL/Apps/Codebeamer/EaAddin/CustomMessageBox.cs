/*
 * Shows modal message windows and returns Yes or No to the caller. Each public helper fixes an
 * icon and button texts and delegates to Show. Show builds a MessageViewModel, runs the window on
 * a new STA thread and blocks until that thread ends, then logs the message with its result.
 */
using System.Threading;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   public static class CustomMessageBox
   {
      private static readonly Logger _systemLogger = LogManager.GetLogger(nameof(_systemLogger)); 

      internal static CustomMessageWindowResult ShowError(string message, string header = "LemonTree.Connect codebeamer Error",
         string content = "", string infoLink = "")
      {
         return Show(message, header, content, infoLink, AddinStrings.ButtonTextOk, "", MessageIcon.Error);
      }

      /// <summary>
      /// The no text is empty by default, unlike ShowQuestion, which supplies both Yes and No
      /// button texts.
      /// </summary>
      internal static CustomMessageWindowResult ShowWarning(string message, string header = "LemonTree.Connect codebeamer Warning",
         string yesText = "Ok", string noText = "")
      {
         return Show(message, header, "", "", yesText, noText, MessageIcon.Warning);
      }

      internal static CustomMessageWindowResult ShowInfo(string message, string header = "LemonTree.Connect codebeamer Info",
         string content = "", string infoLink = "")
      {
         return Show(message, header, content, infoLink, AddinStrings.ButtonTextOk, "", MessageIcon.Information);
      }

      internal static CustomMessageWindowResult ShowQuestion(string message, string header = "LemonTree.Connect codebeamer Question",
         string content = "", string infoLink = "")
      {
         return Show(message, header, content, infoLink, AddinStrings.ButtonTextYes, 
            AddinStrings.ButtonTextNo, MessageIcon.Question);
      }

      private static CustomMessageWindowResult Show(string message, string header, string content, string infoLink, string yesText, 
         string noText, MessageIcon icon)
      {
         // Starts as No, so a window closed without raising CloseUi reports No.
         var result = CustomMessageWindowResult.No;
         var messageViewModel = new MessageViewModel(message, header, content, infoLink,  yesText, noText, icon);

         // WPF windows need an STA thread, and a dedicated thread lets the dialog open whatever
         // the caller's apartment state.
         var newWindowThread = new Thread(() =>
         {
            var messageWindow = new MessageWindow();
            // The view model reports the choice through CloseUi. A true value maps to Yes, while
            // false or null map to No.
            messageViewModel.CloseUi += (o, b) =>
            {
               messageWindow.DialogResult = b;
               messageWindow.Close();
               if (messageWindow.DialogResult == true)
               {
                  result = CustomMessageWindowResult.Yes;
               }
               else
               {
                  result = CustomMessageWindowResult.No;
               }
            };
            messageWindow.DataContext = messageViewModel;
            // Topmost keeps the dialog above the host application's windows.
            messageWindow.Topmost = true;
            messageWindow.ShowDialog();

         });
         newWindowThread.SetApartmentState(ApartmentState.STA);
         newWindowThread.Start();
         // Join blocks until ShowDialog returns on the window thread, so result is final when it
         // is read below.
         newWindowThread.Join();
         _systemLogger.Info($"CustomMessageBox. {message}. Result: {result}");
         return result;
      }
   }
}
