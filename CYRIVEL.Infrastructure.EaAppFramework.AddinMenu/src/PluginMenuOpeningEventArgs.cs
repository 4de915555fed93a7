namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// PluginMenuOpeningEventArgs class
    /// </summary>
    /// <seealso cref="CYRIVEL.Infrastructure.EaAppFramework.AddinMenu.PluginMenuEventArgs" />
    public class PluginMenuOpeningEventArgs : PluginMenuEventArgs {
        /// <summary>
        /// Gets or sets a value indicating whether [show].
        /// </summary>
        /// <value><c>true</c> if [show]; otherwise, <c>false</c>.</value>
        public bool Show { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginMenuOpeningEventArgs" /> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public PluginMenuOpeningEventArgs(string location) : base(location) {
            // Entries are shown by default. A handler must set this to false to hide one, and with
            // several handlers the last write wins.
            Show = true;
        }
    }
}
