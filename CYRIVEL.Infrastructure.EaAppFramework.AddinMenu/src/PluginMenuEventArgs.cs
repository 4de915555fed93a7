using System;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// PluginMenuEventArgs class
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class PluginMenuEventArgs : EventArgs {
        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <value>The location.</value>
        public MenuLocation Location { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginMenuEventArgs" /> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public PluginMenuEventArgs(string location) {
            // Parsed once here, so an unrecognised host location string arrives as Everywhere.
            Location = location.ParseLocation();
        }
    }
}
