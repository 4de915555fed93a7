using CYRIVEL.Infrastructure.EaAppFramework.Contracts;
using System;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// EAMenuItem class
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public class EAMenuItem : IDisposable {
        /// <summary>
        /// The addinEvents
        /// </summary>
        private readonly IAddinEvents addinEvents;
        /// <summary>
        /// To detect redundant calls
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Gets the sub items.
        /// </summary>
        /// <value>The sub items.</value>
        public EAMenuList SubItems { get; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName {
            get {
                // A parent's display name gets a leading "-", so adding its first sub item changes
                // the name that host menu and item names must match in CheckName.
                return SubItems.Count > 0 ? "-" + Name : Name;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public MenuLocation Location { get; set; }

        /// <summary>
        /// Gets the add in events.
        /// </summary>
        /// <value>The add in events.</value>
        public IAddinEvents AddinEvents {
            get {
                // Only root items hold the events object; every other item walks up the Parent
                // chain to its root's instance.
                return addinEvents ?? this.GetParent().AddinEvents;
            }
        }

        /// <summary>
        /// Event handler for <see cref="EAMenuItem">EAMenuItem</see>.Click event.
        /// </summary>
        public event EventHandler Click = (e, p) => { };

        /// <summary>
        /// Occurs when [get menu state].
        /// </summary>
        public event EventHandler<PluginMenuStateEventArgs> GetMenuState = (e, p) => { };

        /// <summary>
        /// Occurs when [opening].
        /// </summary>
        public event EventHandler<PluginMenuOpeningEventArgs> Opening = (e, p) => { };

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        internal EAMenuItem Parent { get; set; }

        /// <summary>
        /// Gets or sets the index of the item.
        /// </summary>
        /// <value>The index of the item.</value>
        public string ItemIndex { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EAMenuItem" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="itemNameFieldIn">The item name field in.</param>
        /// <param name="locationFieldIn">The location field in.</param>
        public EAMenuItem(EAMenuItem parent, string itemNameFieldIn, MenuLocation locationFieldIn) {
            addinEvents = null;
            Parent = parent;
            // Parent must be non-null here. This links the item into the parent's list before this
            // item's own SubItems exists.
            Parent.SubItems.Add(this);
            // Must run after Parent is set, because AddinEvents resolves through Parent.
            RegisterEvents();
            Name = itemNameFieldIn;
            Location = locationFieldIn;
            SubItems = new EAMenuList(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EAMenuItem"/> class.
        /// </summary>
        /// <param name="addinEvents">The add in events.</param>
        /// <param name="itemNameFieldIn">The item name field in.</param>
        /// <param name="locationFieldIn">The location field in.</param>
        public EAMenuItem(IAddinEvents addinEvents, string itemNameFieldIn, MenuLocation locationFieldIn)
        {
            // A root item, which owns the events object its descendants use.
            this.addinEvents = addinEvents;
            RegisterEvents();
            Name = itemNameFieldIn;
            Location = locationFieldIn;
            SubItems = new EAMenuList(this);
        }

        /// <summary>
        /// locations the allowed.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public bool LocationAllowed(string location) {
            if (string.IsNullOrEmpty(location))
                return false;

            // Unknown or unparsable names parse as Everywhere, so they match any item with a
            // nonzero Location. For example, "diagram" against Treeview|MainMenu gives None, so
            // false. An item with Location None is never allowed.
            return !(location.ParseLocation() & this.Location).Equals(MenuLocation.None);
        }

        /// <summary>
        /// Raises the <see cref="E:Click" /> event.
        /// </summary>
        private void OnClick() {
            // Click starts as an empty delegate, so raising it needs no null check.
            Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="E:GetMenuState" /> event.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public MenuStates OnPluginMenuState(string location) {
            PluginMenuStateEventArgs e = new PluginMenuStateEventArgs(location);
            GetMenuState(this, e);
            // If no handler sets State it stays 0, which reads as enabled and unchecked.
            return e.State;
        }

        /// <summary>
        /// Hosts the menu click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MenuClickEventArgs"/> instance containing the event data.</param>
        private void HostMenuClick(object sender, MenuClickEventArgs e) {
            // The parent's display name must equal the menu name. For a root item, the menu name
            // must be null or empty.
            if (IsParent(e.MenuName) && this.CheckName(e.ItemName)) {
                OnClick();
            }
        }

        /// <summary>
        /// Hosts the get menu items.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MenuItemEventArgs"/> instance containing the event data.</param>
        private void HostGetMenuItems(object sender, MenuItemEventArgs e) {
            if (IsParent(e.MenuName) && LocationAllowed(e.Location)) {
                PluginMenuOpeningEventArgs p = new PluginMenuOpeningEventArgs(e.Location);
                // Handlers may set Show to false, or the state Hidden, to hide the entry for this request.
                Opening(this, p);
                if (p.Show && (OnPluginMenuState(e.Location) & MenuStates.Hidden) != MenuStates.Hidden) {
                    // Entries are "ItemIndex|DisplayName". RemoveIndexing strips the text up to
                    // the first "|".
                    e.ReturnValue.Add(string.Format("{0}|{1}", ItemIndex, DisplayName));
                }
            }
        }

        /// <summary>
        /// Hosts the get menu state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MenuStateEventArgs"/> instance containing the event data.</param>
        private void HostGetMenuState(object sender, MenuStateEventArgs e) {
            if (IsParent(e.MenuName) && this.CheckName(e.ItemName)) {
                MenuStates state = OnPluginMenuState(e.Location);
                // Only the Disabled bit disables the entry, so Disabled|Enabled still gives
                // disabled. Enabled is never read.
                e.IsEnabled = !((state & MenuStates.Disabled) == MenuStates.Disabled);
                e.IsChecked = (state & MenuStates.Checked) == MenuStates.Checked;
            }
        }

        /// <summary>
        /// Determines whether the specified parent menu name is parent.
        /// </summary>
        /// <param name="parentMenuName">Name of the parent menu.</param>
        /// <returns>
        ///   <c>true</c> if the specified parent menu name is parent; otherwise, <c>false</c>.
        /// </returns>
        private bool IsParent(string parentMenuName) {
            // For a root item the parent is null, and CheckName then matches only a null or empty
            // name.
            return this.GetParent().CheckName(parentMenuName);
        }
        
        /// <summary>
        /// Registers the events.
        /// </summary>
        private void RegisterEvents() {
            // Every item subscribes to the same shared events, so each host request reaches all
            // items and each one filters by name.
            AddinEvents.GetMenuItems += HostGetMenuItems;
            AddinEvents.MenuClick += HostMenuClick;
            AddinEvents.GetMenuState += HostGetMenuState;
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        private void UnregisterEvents() {
            // Until this runs, the events object keeps a reference to the item through these
            // handlers.
            AddinEvents.GetMenuItems -= HostGetMenuItems;
            AddinEvents.MenuClick -= HostMenuClick;
            AddinEvents.GetMenuState -= HostGetMenuState;
        }

        #region IDisposable Support
        
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    // Handlers are removed only on an explicit Dispose. The finalizer path does
                    // not touch the events object.
                    UnregisterEvents();
                }
                
                // Later calls, including the finalizer's, do nothing.
                disposedValue = true;

            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EAMenuItem"/> class.
        /// </summary>
        ~EAMenuItem() {
            Dispose(false);
        }

        /// <summary>
        /// Unregisters this item from the add in events.
        /// </summary>
        public void Dispose() {
            Dispose(true);
        }
        #endregion

    }
}
