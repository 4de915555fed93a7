/*
 * Exposes more entries of the add-in's string resource as static read-only properties. Each is a
 * one-line getter on the class's ResourceManager and resourceCulture. Callers read them like
 * constants, but nothing is stored here, so every read repeats the lookup. There is no shared
 * state and no required call order.
 */
namespace AppLocations {
    
    /// <summary>
    ///   Members the callers use that AddinStrings.Designer.cs lacks, in the same resource shape: each looks up its
    ///   entry, keyed by its name, in the add-in's string resource.
    /// </summary>
    internal partial class AddinStrings {
        /// <summary>
        /// nameof ties the resource key to the property name. Renaming a property therefore changes
        /// the key it looks up, and the resource entry must be renamed with it. Otherwise GetString
        /// finds no entry and the getter returns null.
        /// </summary>
        internal static string Added {
            get {
                return ResourceManager.GetString(nameof(Added), resourceCulture);
            }
        }
        /// <summary>
        /// When resourceCulture is null, GetString uses the current thread's UI culture. If a
        /// translation lacks the entry, the lookup falls back through the parent cultures to the
        /// neutral resources.
        /// </summary>
        internal static string Are {
            get {
                return ResourceManager.GetString(nameof(Are), resourceCulture);
            }
        }
        internal static string AuthenticationTestUnsuccessful {
            get {
                return ResourceManager.GetString(nameof(AuthenticationTestUnsuccessful), resourceCulture);
            }
        }
        internal static string CbToEaEntryName {
            get {
                return ResourceManager.GetString(nameof(CbToEaEntryName), resourceCulture);
            }
        }
        /// <summary>
        /// The text is returned exactly as stored. Any placeholders it holds are filled by the
        /// caller, not by this getter.
        /// </summary>
        internal static string ChangesPerDirectionTemplate {
            get {
                return ResourceManager.GetString(nameof(ChangesPerDirectionTemplate), resourceCulture);
            }
        }
        internal static string ClientIdRetrievalUnsuccessful {
            get {
                return ResourceManager.GetString(nameof(ClientIdRetrievalUnsuccessful), resourceCulture);
            }
        }
        /// <summary>
        /// ConfigurationViewModel.GetTraceTypes uses this text as both the key and the display name
        /// of the plain association entry. If the lookup returned null, that dictionary initializer
        /// would throw ArgumentNullException. A tracker field whose id string equals this text
        /// would replace the entry.
        /// </summary>
        internal static string CodebeamerToLinkTypes {
            get {
                return ResourceManager.GetString(nameof(CodebeamerToLinkTypes), resourceCulture);
            }
        }
        internal static string Create {
            get {
                return ResourceManager.GetString(nameof(Create), resourceCulture);
            }
        }
        internal static string Deleted {
            get {
                return ResourceManager.GetString(nameof(Deleted), resourceCulture);
            }
        }
        internal static string Diagrams {
            get {
                return ResourceManager.GetString(nameof(Diagrams), resourceCulture);
            }
        }
        internal static string DuplicateNameInfo {
            get {
                return ResourceManager.GetString(nameof(DuplicateNameInfo), resourceCulture);
            }
        }
        internal static string Elements {
            get {
                return ResourceManager.GetString(nameof(Elements), resourceCulture);
            }
        }
        internal static string EndpointRetrievalUnsuccessful {
            get {
                return ResourceManager.GetString(nameof(EndpointRetrievalUnsuccessful), resourceCulture);
            }
        }
        internal static string FromEASparx {
            get {
                return ResourceManager.GetString(nameof(FromEASparx), resourceCulture);
            }
        }
        internal static string FromView {
            get {
                return ResourceManager.GetString(nameof(FromView), resourceCulture);
            }
        }
        internal static string Is {
            get {
                return ResourceManager.GetString(nameof(Is), resourceCulture);
            }
        }
        internal static string JsonResponse {
            get {
                return ResourceManager.GetString(nameof(JsonResponse), resourceCulture);
            }
        }
        internal static string ModelImportTitle {
            get {
                return ResourceManager.GetString(nameof(ModelImportTitle), resourceCulture);
            }
        }
        internal static string ModelImportTitle2 {
            get {
                return ResourceManager.GetString(nameof(ModelImportTitle2), resourceCulture);
            }
        }
        internal static string OperationFinished {
            get {
                return ResourceManager.GetString(nameof(OperationFinished), resourceCulture);
            }
        }
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString(nameof(PleaseWait), resourceCulture);
            }
        }
        internal static string RetrievedAccessToken {
            get {
                return ResourceManager.GetString(nameof(RetrievedAccessToken), resourceCulture);
            }
        }
        internal static string Save {
            get {
                return ResourceManager.GetString(nameof(Save), resourceCulture);
            }
        }
        internal static string ToCodebeamer {
            get {
                return ResourceManager.GetString(nameof(ToCodebeamer), resourceCulture);
            }
        }
        internal static string ToEASparx {
            get {
                return ResourceManager.GetString(nameof(ToEASparx), resourceCulture);
            }
        }
        /// <summary>
        /// Like every getter here, this one keeps no cached copy, so two reads can differ only if
        /// the culture used for the lookup changes between them.
        /// </summary>
        internal static string Updated {
            get {
                return ResourceManager.GetString(nameof(Updated), resourceCulture);
            }
        }
    }
}
