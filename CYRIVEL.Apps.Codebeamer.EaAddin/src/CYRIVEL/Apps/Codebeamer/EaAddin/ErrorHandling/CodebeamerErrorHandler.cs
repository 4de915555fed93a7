/*
 * Turns exceptions raised while working with a codebeamer server into a single user dialog, plus
 * output lines for some cases. HandleError logs the exception and starts from a warning message
 * that points at the main help page. It then chooses title, text, icon and help link by exception
 * type and, for gRPC errors, by substrings of the first lowercased detail line. The private
 * helpers fill in that shared ErrorMessage or format tracker-specific message bodies. The dialog
 * is shown once at the end unless a branch returns early, and output text goes to the EA output
 * when one is given, otherwise to the console.
 */
using Newtonsoft.Json;
using NLog;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Schema;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.ErrorHandling
{
    public static class CodebeamerErrorHandler
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only to be used for external import from Codebeamer.
        /// If user wants to import the complete tracker, the TrackerID is not present in the import error message!
        /// </summary>
        public static void HandleError(Exception error, EaOutput eaOutput, string trackerId, bool isImportFromCodebeamer)
        {
            // Everything runs inside the try, so a failure while classifying or showing the
            // message, such as unparsable JSON after 'additional data:', still ends in a generic
            // unknown-error dialog instead of leaving the handler.
            try
            {
                _logger.Error(error);
                // These defaults hold for every branch that does not override them; Title and
                // Message stay null until a branch sets them.
                var errorMessage = new ErrorMessage() { Link = AddinStrings.HelpPage_MainPage_Url, LinkText = AddinStrings.HelpPage_MainPage_Text, Icon = MessageIcon.Warning };

                // A schema validation failure comes from the mapping configuration XML, so the
                // help link points to the mapping configuration page and the icon is raised to
                // error.
                if (error is XmlSchemaValidationException)
                {
                    errorMessage.Title = AddinStrings.ErrorMsgTitle_InvalidXml;
                    errorMessage.Message = AddinStrings.ErrorMsg_InvalidXml;
                    errorMessage.Icon = MessageIcon.Error;
                    errorMessage.Link = AddinStrings.HelpPage_MappingConfiguration_Url;
                    errorMessage.LinkText = AddinStrings.HelpPage_MappingConfiguration_Text;
                }
                //error while reading the configured xml settings
                else if (error is ConfigurationErrorsException)
                {
                    // Configuration errors show no dialog at all: the message goes to the output,
                    // and the return skips the final ShowErrorMessage.
                    WriteOutput(eaOutput, error.Message);
                    WriteOutput(eaOutput, "Please refer to the log output for further details.");
                    return;
                }
                else if (error is ApplicationException)
                {
                    // The message is lowered so that matching ignores case; 'forbidden' is checked
                    // before 'could not be resolved.', so it wins when both appear, and any other
                    // text is shown as an unknown error.
                    if (error.Message.ToLower().Contains("forbidden"))
                    {
                        Show403ForbiddenMessage(ref errorMessage);
                    }
                    else if (error.Message.ToLower().Contains("could not be resolved."))
                    {
                        ShowRemoteNameCouldNotBeResolvedMessage(ref errorMessage);
                    }
                    else
                    {
                        ShowUnknownErrorMessage(error.Message, eaOutput, ref errorMessage);
                    }
                }
                else if (error is GrpcException)
                {
                    var ge = error as GrpcException;
                    // Only the first detail line is classified. The branches below are tried in
                    // order and the first match decides, so a message containing both 'another
                    // tracker owns this field' and 'mandatory' gets the ownership text. All
                    // markers are lowercase because this string is.
                    var lowerErrorMessage = ge.ExceptionDetails[0].ToLower();

                    if (lowerErrorMessage.Contains("forbidden"))
                    {
                        Show403ForbiddenMessage(ref errorMessage);
                    }
                    else if (lowerErrorMessage.Contains("could not be resolved."))
                    {
                        ShowRemoteNameCouldNotBeResolvedMessage(ref errorMessage);
                    }
                    else if (lowerErrorMessage.Contains("trackerid not found"))
                    {
                        // trackerId is only a format argument here; for a complete tracker import
                        // it may be absent, as the method's summary says.
                        errorMessage.Title = string.Format(AddinStrings.ErrorMsgTitle_TrackerNotFound, trackerId);
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_TrackerNotFound, trackerId);
                        errorMessage.Link = AddinStrings.HelpPage_GettingStarted_Url;
                        errorMessage.LinkText = AddinStrings.HelpPage_GettingStarted_Text_Tracker;
                    }
                    else if (lowerErrorMessage.Contains("no protocol: enterprise"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_EaCloudConnection;
                        errorMessage.Message = AddinStrings.ErrorMsg_EaCloudConnection;
                        errorMessage.Icon = MessageIcon.Error;
                    }
                    else if (lowerErrorMessage.Contains("is not a model update but uses baseline"))
                    {
                        // This case uses the gRPC overload, which writes every detail line to the
                        // output instead of only the first.
                        ShowUnknownErrorMessage(ge, eaOutput, ref errorMessage);
                    }
                    else if (isImportFromCodebeamer && lowerErrorMessage.Contains("another element with same key exists in ea.")) //only to be used for external import from Codebeamer!
                    {
                        errorMessage.Title = AddinStrings.ErrMsgTitle_DuplicateKeyEa;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_DuplicateKeyEa, GetImportErrorMsgBody(trackerId));

                        // we've found why we cannot complete the import - no need to display
                        // the rest of the results that have success or information icons
                        ShowErrorMessage(errorMessage);
                        // Returning here stops the final ShowErrorMessage call from showing the
                        // same dialog a second time.
                        return;
                    }
                    else if (lowerErrorMessage.Contains("another tracker owns this field"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_myUmlTypeFieldNotExisting;
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_myUmlTypeFieldNotExisting, GetExportErrorMsgBody(trackerId));
                    }
                    else if (lowerErrorMessage.Contains("is owned by another tracker"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_eaGuidFieldNotExisting;
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_eaGuidFieldNotExisting, GetExportErrorMsgBody(trackerId));
                    }
                    else if (lowerErrorMessage.Contains("mandatory") && lowerErrorMessage.Contains("field"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_MandatoryField;
                        // The second format argument is the field list taken from the JSON after
                        // 'additional data:', or the whole lowered message when that marker or the
                        // MissingFields key is absent.
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_Mandatory, GetExportErrorMsgBody(trackerId), GetMissingMandatoryFieldsFromJson(lowerErrorMessage));
                    }
                    else if (lowerErrorMessage.Contains("a reverse relationship must be modelled because the parent-child"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_ReverseParentChild;
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_ReverseParentChild, GetExportErrorMsgBody(trackerId));
                        errorMessage.Link = AddinStrings.HelpPage_FrequentlyAskedQuestions_Url;
                        errorMessage.LinkText = AddinStrings.HelpPage_FrequentlyAskedQuestions_Text_Parent_Child;
                    }
                    else if (lowerErrorMessage.Contains("option not found"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_InvalidOptionValue;
                        // The raw lowered server message is embedded, so the user sees which
                        // option value the server rejected.
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_InvalidOptionValue, GetExportErrorMsgBody(trackerId), lowerErrorMessage);
                    }
                    else if (lowerErrorMessage.Contains("engineeringmodelid"))
                    {
                        errorMessage.Title = AddinStrings.ErrMsgTitle_InvalidReferenceValue;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_InvalidReferenceValue, GetExportErrorMsgBody(trackerId));
                    }
                    else if (lowerErrorMessage.Contains("attempt to store multiple values in non collection field"))
                    {
                        errorMessage.Title = AddinStrings.ErrMsgTitle_MultipleValuesNotAllowed;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_MultipleValuesNotAllowed, GetExportErrorMsgBody(trackerId));
                    }
                    else if (lowerErrorMessage.Contains("There is no item with the key: EA_GUID".ToLower()))
                    {
                        errorMessage.Title = AddinStrings.ErrMsgTitle_DuplicateKey;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_DuplicateKey, GetExportErrorMsgBody(trackerId));
                    }
                    else if (lowerErrorMessage.Contains("transitioned to an invalid state")  // in 9.4 and previous
                             || lowerErrorMessage.Contains("invalid transition towards")     // in 9.5 and beyond
                             )
                    {
                        // Both server wordings are handled; the older marker is checked first, and
                        // stErrMsg holds whichever one is present.
                        var stErrMsg = lowerErrorMessage.Contains("transitioned to an invalid state") ? "transitioned to an invalid state"
                                     : lowerErrorMessage.Contains("invalid transition towards") ? "invalid transition towards"
                                     : "";
                        // Takes the text after the last marker and drops double quotes. Example:
                        // '... invalid transition towards "closed"' yields ' closed', with the
                        // leading space kept.
                        var invalidState = lowerErrorMessage.Substring(lowerErrorMessage.LastIndexOf(stErrMsg) + stErrMsg.Length).Replace("\"", "");

                        errorMessage.Title = AddinStrings.ErrMsgTitle_InvalidStateTransition;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_InvalidStateTransition, invalidState, GetExportErrorMsgBody(trackerId));
                        errorMessage.LinkText = AddinStrings.HelpPage_TrackerExportConfiguration_Text;
                        errorMessage.Link = AddinStrings.HelpPage_TrackerExportConfiguration_Url;
                    }
                    else if (lowerErrorMessage.Contains("is not writeable"))
                    {
                        var startStr = "field ";

                        // Example: 'field "priority" is not writeable' gives '"priority" is not
                        // writeable' after the last 'field ', then 'priority is not writeable'
                        // once the quotes are removed; the next step cuts it at ' is not', leaving
                        // 'priority'.
                        var cbField = lowerErrorMessage.Substring(lowerErrorMessage.LastIndexOf(startStr) + startStr.Length).Replace("\"", "");
                        var endStr = " is not";

                        var cbFieldName = cbField.Substring(0, cbField.IndexOf(endStr));
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_CbFieldNotWriteable;
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_CbFieldNotWriteable, cbFieldName);
                        errorMessage.LinkText = AddinStrings.HelpPage_MainPage_Text;
                        errorMessage.Link = AddinStrings.HelpPage_CbFieldNotWriteable;
                    }
                    else if (lowerErrorMessage.Contains("is not a boolean value"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_NotABoolean;
                        // Unlike the export branches, the tracker id is passed straight into the
                        // message rather than through GetExportErrorMsgBody.
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_NotABoolean, trackerId);
                    }
                    else if (lowerErrorMessage.Contains("cannot have children"))
                    {
                        errorMessage.Title = AddinStrings.ErrMsgTitle_AddChildToTrackerItem;
                        errorMessage.Message = string.Format(AddinStrings.ErrMsg_AddChildToTrackerItem, trackerId);
                        errorMessage.LinkText = AddinStrings.HelpPage_MainPage_Text;
                        errorMessage.Link = AddinStrings.HelpPage_AddChildToTrackerItem;
                    }
                    else if (lowerErrorMessage.Contains("invalid pair of reference and dependency types"))
                    {
                        errorMessage.Title = AddinStrings.ErrorMsgTitle_UnsupportedTypeChange;
                        // The full lowered server text is shown, since it names the reference and
                        // dependency types that were rejected.
                        errorMessage.Message = string.Format(AddinStrings.ErrorMsg_UnsupportedTypeChange, lowerErrorMessage);
                        errorMessage.LinkText = AddinStrings.HelpPage_MainPage_Text;
                        errorMessage.Link = AddinStrings.HelpPage_UnsupportedTypeChange;
                    }
                    else
                    {
                        // Any gRPC detail that matches no marker is written to the output and
                        // shown in its lowered form.
                        ShowUnknownErrorMessage(lowerErrorMessage, eaOutput, ref errorMessage);
                    }
                }
                else
                {
                    // Exceptions of any other type keep their original casing in both the output
                    // and the dialog.
                    WriteOutput(eaOutput, error.Message);

                    errorMessage.Title = AddinStrings.ErrMsgTitle_UnknownError;
                    errorMessage.Message = string.Format(AddinStrings.ErrMsg_UnknownError, error.Message);
                    errorMessage.Icon = MessageIcon.Error;
                }
                // This is the one display point for every branch that did not return early.
                ShowErrorMessage(errorMessage);
            }
            catch (Exception exception)
            {
                // Logs the failure of the handler itself; the original exception was already
                // logged at the start of the try.
                _logger.Error(exception);

                var errorMessage = new ErrorMessage() { Link = AddinStrings.HelpPage_MainPage_Url, LinkText = AddinStrings.HelpPage_MainPage_Text, Icon = MessageIcon.Warning };
                // A fixed text is used here because building the message from the original error
                // is what failed.
                ShowUnknownErrorMessage("An unknown error occured.", eaOutput, ref errorMessage);
                ShowErrorMessage(errorMessage);
            }
        }

        /// <summary>
        /// Receives the already lowered message, so the returned field names are lowercase.
        /// Example: '... additional data: {"missingfields":"priority"}' parses to one entry, and
        /// the MissingFields lookup returns 'priority'. A missing marker or key returns the whole
        /// message unchanged.
        /// </summary>
        private static string GetMissingMandatoryFieldsFromJson(string error)
        {
            var dataStartIndex = error.IndexOf(@"additional data:", StringComparison.InvariantCultureIgnoreCase);
            if (dataStartIndex == -1)
            {
                return error;
            }

            // Only the text after the marker is passed to the JSON parser, and keys are matched
            // regardless of case.
            var additionalData = new Dictionary<string, string>(JsonConvert.DeserializeObject<Dictionary<string, string>>(error.Substring(dataStartIndex + @"additional data:".Length)), StringComparer.InvariantCultureIgnoreCase);
            if (!additionalData.ContainsKey("MissingFields"))
            {
                return error;
            }

            var missingFields = additionalData["MissingFields"];
            // Removes any double quotes and turns literal two-character backslash-n sequences into
            // real line breaks, so each field can appear on its own line.
            return missingFields.Replace("\"", "").Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// Writes a header and the text to the output, then makes the dialog an error whose message
        /// embeds the same text.
        /// </summary>
        private static void ShowUnknownErrorMessage(string error, EaOutput eaOutput, ref ErrorMessage errorMessage)
        {
            WriteOutput(eaOutput, "Unknown error:");
            WriteOutput(eaOutput, error);
            errorMessage.Title = AddinStrings.ErrMsgTitle_UnknownError;
            errorMessage.Message = string.Format(AddinStrings.ErrMsg_UnknownError, error);
            errorMessage.Icon = MessageIcon.Error;
        }

        /// <summary>
        /// Every detail line goes to the output, but the dialog embeds only the first one, which is
        /// also the one HandleError classified.
        /// </summary>
        private static void ShowUnknownErrorMessage(GrpcException ge, EaOutput eaOutput, ref ErrorMessage errorMessage)
        {
            WriteOutput(eaOutput, "Unknown error:");
            foreach (var errorMsg in ge.ExceptionDetails)
            {
                WriteOutput(eaOutput, errorMsg);
            }
            errorMessage.Title = AddinStrings.ErrorMsgTitle_OneOrMoreErrors;
            errorMessage.Message = string.Format(AddinStrings.ErrorMsg_OneOrMoreErrors, ge.ExceptionDetails[0]);
            errorMessage.Icon = MessageIcon.Error;
        }

        /// <summary>
        /// Only title, text and help link change; the icon stays as the caller set it, which is the
        /// warning default in every call shown.
        /// </summary>
        private static void Show403ForbiddenMessage(ref ErrorMessage errorMessage)
        {
            errorMessage.Title = AddinStrings.ErrorMsgTitle_404NotFound;
            errorMessage.Message = string.Format(AddinStrings.ErrorMsg_404NotFound);
            errorMessage.Link = AddinStrings.HelpPage_GettingStarted_Url;
            errorMessage.LinkText = AddinStrings.HelpPage_GettingStarted_Text_General;
        }

        /// <summary>
        /// Like the forbidden case, this points the user to the general getting-started help page.
        /// </summary>
        private static void ShowRemoteNameCouldNotBeResolvedMessage(ref ErrorMessage errorMessage)
        {
            errorMessage.Title = AddinStrings.ErrorMsgTitle_RemoteNameNotResolved;
            errorMessage.Message = string.Format(AddinStrings.ErrorMsg_RemoteNameNotResolved);
            errorMessage.Link = AddinStrings.HelpPage_GettingStarted_Url;
            errorMessage.LinkText = AddinStrings.HelpPage_GettingStarted_Text_General;
        }

        private static void ShowErrorMessage(ErrorMessage errorMessage)
        {
            // Every path out of HandleError that shows a dialog goes through this call.
            CustomMessageBox.ShowError(errorMessage.Message, errorMessage.Title, errorMessage.Link, errorMessage.LinkText);
        }

        /// <summary>
        /// Builds the shared export body from the tracker id; the export-related branches pass it
        /// as the first format argument of their message.
        /// </summary>
        private static string GetExportErrorMsgBody(string trackerId)
        {
            return String.Format(AddinStrings.ExportErrMsgBody,
                                 trackerId);
        }

        /// <summary>
        /// Builds the import body from the tracker id; it is used only by the duplicate-key import
        /// branch.
        /// </summary>
        private static string GetImportErrorMsgBody(string trackerId)
        {
            return String.Format(AddinStrings.ImportErrMsgBody,
                                 trackerId);
        }

        private static void WriteOutput(EaOutput eaOutput, string text)
        {

            // Callers may pass a null EaOutput; the text then goes to the console instead.
            if (eaOutput != null)
            {
                eaOutput.WriteOutput(text);
            }
            else
            {
                Console.WriteLine(text);
            }
        }
    }
}
