using System;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// MenuLocation enum
    /// </summary>
    [Flags]
    public enum MenuLocation {
        None = 0x0,
        Treeview = 0x1,
        MainMenu = 0x2,
        Diagram = 0x4,
        /// <summary>
        /// Equals 0x7, which is all three locations combined.
        /// </summary>
        Everywhere = Treeview | MainMenu | Diagram,
        /// <summary>
        /// Project browser commands: the tree's context menu and the main menu, under a MainMenu root.
        /// </summary>
        ProjectBrowser = Treeview | MainMenu,
    }
}
