using System.Collections.Generic;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// Class EAMenuList.
    /// </summary>
    /// <seealso cref="System.Collections.Generic.List{CYRIVEL.Infrastructure.EaAppFramework.AddinMenu.EAMenuItem}" />
    public class EAMenuList : List<EAMenuItem> {
        /// <summary>
        /// The parent
        /// </summary>
        private readonly EAMenuItem parent;

        /// <summary>
        /// Initializes a new instance of the <see cref="EAMenuList"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public EAMenuList(EAMenuItem parent) {
            // This is the item that owns the list, and it becomes the Parent of every item added
            // through it.
            this.parent = parent;
        }

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="itemName">Name of the item.</param>
        /// <param name="location">The location.</param>
        /// <returns>EAMenuItem.</returns>
        public EAMenuItem Add(string itemName, MenuLocation location) {
            // The constructor sets Parent and subscribes the new item to the host events.
            EAMenuItem newItem = new EAMenuItem(parent, itemName, location);
            base.Add(newItem);
            return newItem;
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public new void Add(EAMenuItem item) {
            // Parent is reassigned even when the item is already present. Contains compares
            // references, so the same instance is stored only once.
            item.Parent = parent;
            if (!Contains(item))
                base.Add(item);
        }

    }
}
