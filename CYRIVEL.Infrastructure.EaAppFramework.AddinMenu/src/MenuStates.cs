/*
 * Bit flags set by GetMenuState handlers; a state of zero leaves the item shown, enabled and
 * unchecked.
 */
using System;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// MenuState enum
    /// </summary>
    [Flags]
    public enum MenuStates {
        Disabled = 0x1,
        Enabled = 0x2,
        Checked = 0x4,
        Unchecked = 0x8,
        /// <summary>
        /// Hidden leaves the item out of the menu list built for that location.
        /// </summary>
        Hidden = 0x10
    }
}
