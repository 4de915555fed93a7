namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// Specifies constants defining which icon to display on the message window.  
    /// </summary>
    public enum MessageIcon
    {
        /// <summary>
        /// Zero is None, so an unset icon value shows no icon.
        /// </summary>
        None = 0,
        Information = 1,
        Question = 2,
        Warning = 3,
        Error = 4
    }
}
