using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.ErrorHandling
{
    /// <summary>
    /// Content of a message shown to the user
    /// </summary>
    public class ErrorMessage
    {
        /// <summary>
        /// Title shown in the message box caption.
        /// </summary>
        public string Title { get; set; }

        public string Message { get; set; }

        public string Link { get; set; }

        public string LinkText { get; set; }

        /// <summary>
        /// Only the caller decides whether the icon is used; the box itself does not receive it
        /// here.
        /// </summary>
        public MessageIcon Icon { get; set; }
    }
}
