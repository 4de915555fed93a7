/*
 * Drives the add-in event wrapper as EA would, calling EA_GetMenuItems, EA_MenuClick and
 * EA_GetMenuState with a location string and a menu name against an in-memory Repository. A small
 * add-in builds a root with two items under it. The tests check that the wrapper lists the
 * children in ItemIndex order and routes a click to the item's handler. They also check that it
 * turns the MenuStates flags an item reports into EA's enabled and checked outputs, or hides the
 * item.
 */
using System.Collections.Generic;
using CYRIVEL.Infrastructure.EaAppFramework.AddinMenu;
using CYRIVEL.Infrastructure.EaAppFramework.EventWrapper20;
using EA;
using Xunit;

namespace Tests.AddinFramework
{
    // EA's calls through the event wrapper and the menu items, on the EA stand-in (stubs/EA).
    public class AddinMenuTests
    {
        // An add-in that builds its menu the way the plugin does: a main-menu root with items under it.
        private class Addin : EaAddinEventBase
        {
            /// <summary>
            /// Each click appends the name of the package selected in the project browser, so a
            /// test can see that the handler ran and what it read.
            /// </summary>
            public readonly List<string> Clicked = new List<string>();
            /// <summary>
            /// Handed back on every state query; the tests change it between calls to steer what
            /// the wrapper reports.
            /// </summary>
            public MenuStates ExportState = MenuStates.Enabled;
            public MenuLocation? StateAskedAt;

            public Addin()
            {
                // The root hangs off Events and is offered only at the main menu, so the tree's
                // context menu gets nothing from it.
                var root = new EAMenuItem(Events, "Codebeamer", MenuLocation.MainMenu);
                // Added before About but given ItemIndex 2, so the listing under the root puts it
                // second.
                var export = new EAMenuItem(root, "Export", MenuLocation.ProjectBrowser) { ItemIndex = "2" };
                export.Click += (s, e) => Clicked.Add(Events.Repository.GetTreeSelectedPackage().Name);
                export.GetMenuState += (s, e) => { e.State = ExportState; StateAskedAt = e.Location; };
                new EAMenuItem(root, "About", MenuLocation.MainMenu) { ItemIndex = "1" };
            }
        }

        /// <summary>
        /// One package, selected in the tree, so the export handler's GetTreeSelectedPackage finds
        /// it rather than null.
        /// </summary>
        private static Repository NewRepository()
        {
            var package = new Package { PackageID = 1, PackageGUID = "{P1}", Name = "Requirements" };
            var repository = new Repository();
            repository.Packages.Add(package);
            repository.TreeSelection = package;
            return repository;
        }

        [Fact]
        public void GetMenuItemsAndClick_ReachTheItemsHandler()
        {
            var addin = new Addin();
            var repository = NewRepository();

            // The root is listed with a leading dash, and that dashed text is the parent name the
            // next call passes to get the root's children.
            Assert.Equal("-Codebeamer", addin.EA_GetMenuItems(repository, "MainMenu", ""));
            Assert.Equal(new[] { "About", "Export" }, (string[])addin.EA_GetMenuItems(repository, "MainMenu", "-Codebeamer"));

            addin.EA_MenuClick(repository, "MainMenu", "-Codebeamer", "Export");

            Assert.Equal(new[] { "Requirements" }, addin.Clicked);
        }

        [Fact]
        public void MenuStateAndLocation_DecideWhatEaShows()
        {
            var addin = new Addin();
            var repository = NewRepository();
            // Both start true, so the assertions show that the wrapper writes each output rather
            // than leaving it as it was.
            bool enabled = true, isChecked = true;

            addin.ExportState = MenuStates.Unchecked;
            addin.EA_GetMenuState(repository, "MainMenu", "-Codebeamer", "Export", ref enabled, ref isChecked);
            Assert.True(enabled);
            Assert.False(isChecked);
            // The handler is given the location EA asked from, the main menu, not the
            // ProjectBrowser location the item was built with.
            Assert.Equal(MenuLocation.MainMenu, addin.StateAskedAt);

            addin.ExportState = MenuStates.Disabled | MenuStates.Checked;
            addin.EA_GetMenuState(repository, "MainMenu", "-Codebeamer", "Export", ref enabled, ref isChecked);
            Assert.False(enabled);
            Assert.True(isChecked);

            addin.ExportState = MenuStates.Hidden;
            // A Hidden state drops the item from the listing, leaving only About.
            Assert.Equal(new[] { "About" }, (string[])addin.EA_GetMenuItems(repository, "MainMenu", "-Codebeamer"));

            // The root is a main-menu item, so the tree's context menu gets nothing from it.
            Assert.Null(addin.EA_GetMenuItems(repository, "TreeView", ""));
            addin.EA_MenuClick(repository, "TreeView", "", "Export");
            Assert.Empty(addin.Clicked);
        }
    }
}
