namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// PluginMenuStateEventArgs class
    /// </summary>
    /// <seealso cref="CYRIVEL.Infrastructure.EaAppFramework.AddinMenu.PluginMenuEventArgs" />
    public class PluginMenuStateEventArgs : PluginMenuEventArgs {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public MenuStates State { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginMenuStateEventArgs" /> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public PluginMenuStateEventArgs(string location) : base(location) {

        }

    }
}
