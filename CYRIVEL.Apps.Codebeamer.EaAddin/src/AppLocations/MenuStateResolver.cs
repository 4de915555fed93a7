/*
 * Decides whether each add-in context menu item is enabled, based on the item's caption, the
 * project-browser selection and the tagged values of a package. GetMenuState compares the caption
 * with AddinStrings menu texts one by one. The server-settings and open-in-codebeamer items are
 * decided before any package lookup. The remaining items are decided after GetSelectedPackage and
 * SelectCorrectPackage resolve the package to check. The two static fields cache the last lookup
 * across calls for the lifetime of the process.
 */
using System;
using System.Linq;
using EA;
using CYRIVEL.Apps.Codebeamer.EaAddin;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;
using CYRIVEL.Infrastructure.EaAppFramework.AddinMenu;
using NLog;
using Package = EA.Package;

namespace AppLocations
{
   internal static class MenuStateResolver
   {
      private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
      /// <summary>
      /// _selectedPackage is the last package passed to SelectCorrectPackage. _configuredPackage is
      /// the different package that FindPackageWithCbConfiguration returned for it, or null.
      /// </summary>
      private static Package _selectedPackage;
      private static Package _configuredPackage;

      public static MenuStates GetMenuState(EAMenuItem item, Repository repository, CodebeamerConnector codebeamerConnector)
      {
         if (item == null)
         {
            return MenuStates.Disabled;
         }
         var menuCaption = item.Name;
         if (menuCaption == AddinStrings.MenuCodebeamerServerSettings)
         {
            // Only whether a connector exists matters here; the selection is never read.
            return codebeamerConnector == null ? MenuStates.Disabled : MenuStates.Enabled;
         }

         if (menuCaption == AddinStrings.MenuOpenInCodebeamer)
         {
            if (!IsObjectCbRelated(repository))
            {
               return MenuStates.Disabled;
            }
            return MenuStates.Enabled;
         }

         // If something other than a package is selected, GetSelectedPackage returns null.
         // IsPackageLinked then fails, so every package-based item below is disabled.
         Package selectedPackage = GetSelectedPackage(repository);
         selectedPackage = SelectCorrectPackage(repository, selectedPackage);

         if (menuCaption == AddinStrings.MenuImportFromCodebeamer)
         {
            // Import is allowed when the package has no readable direction tag or its direction is
            // ToEa. Export mirrors this with FromEa, so a package without the tag enables both.
            if (!IsPackageLinked(selectedPackage) || !CanImportMenuBeEnabled(selectedPackage))
            {
               return MenuStates.Disabled;
            }
            return MenuStates.Enabled;
         }

         if (menuCaption == AddinStrings.MenuExportToCodebeamer)
         {
            if (!IsPackageLinked(selectedPackage) || !CanExportMenuBeEnabled(selectedPackage))
            {
               return MenuStates.Disabled;
            }
            return MenuStates.Enabled;
         }

         if (menuCaption == AddinStrings.MenuAttachDiagramsToCodebeamer)
         {
            // Unlike import and export, attaching diagrams is disabled when the direction tag is
            // missing. It needs ToEa plus a non-null LastSync.
            if (!IsPackageLinked(selectedPackage) || !CanAttachDiagramsBeEnabled(selectedPackage))
            {
               return MenuStates.Disabled;
            }
            return MenuStates.Enabled;
         }

         if (menuCaption == AddinStrings.MenuConfigureMappingForPackage)
         {
            return IsPackageLinked(selectedPackage) ? MenuStates.Enabled : MenuStates.Disabled;
         }

         // An unknown caption is enabled rather than disabled, so such items stay usable. The
         // warning is logged on every call for that caption.
         _logger.Warn("No filter method found for menu item: " + menuCaption +
            ". Make sure this is an accepted menu item. Starting with LT18.0.0, Lemontree.Connect might have overridden some standard items.");
         return MenuStates.Enabled;
      }

      /// <summary>
      /// This method is calle a lot, don't use list or costy strin comparison here.
      /// Checks if the selected element, or the element of the selected package, has our tagged value set.
      /// </summary>
      private static bool IsObjectCbRelated(Repository repository)
      {
         // Only elements and packages are examined. A package is judged by the tagged values of
         // its own Element.
         var treeSelectedType = repository.GetTreeSelectedItem(out var treeSelectedItem);
         if (treeSelectedType.Equals(ObjectType.otElement) || treeSelectedType.Equals(ObjectType.otPackage))
         {
            var selectedTreeObject = repository.GetTreeSelectedObject();
            Element elementWithGifArt = null;
            if (treeSelectedType.Equals(ObjectType.otElement))
            {
               elementWithGifArt = selectedTreeObject as Element;
            }
            else if (treeSelectedType.Equals(ObjectType.otPackage))
            {
               elementWithGifArt = (selectedTreeObject as Package)?.Element;
            }

            if (elementWithGifArt != null)
            {
               // Any tagged value named cb_id counts, whatever its value, even an empty one.
               if (elementWithGifArt.TaggedValues.Cast<TaggedValue>().Any(a => a.Name == TaggedValueKeys.CbIssueId))
               {
                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// This methods makes sure a package is selected which is not a model root
      /// </summary>
      private static bool IsPackageLinked(Package selectedPackage)
      {
         // A model root is a package too, but it is rejected, so package menus on a root are
         // disabled.
         return selectedPackage != null && !selectedPackage.IsModel;
      }

      private static Package GetSelectedPackage(Repository repository)
      {
         Package selectedPackage = null;
         var treeSelectedType = repository.GetTreeSelectedItem(out var treeSelectedItem);
         // Only a selected package counts. Selecting an element or a diagram inside a package
         // yields null.
         if (treeSelectedType.Equals(ObjectType.otPackage))
         {
            selectedPackage = treeSelectedItem as Package;
         }
         return selectedPackage;
      }

      private static bool CanImportMenuBeEnabled(Package selectedPackage)
      {
         return !selectedPackage.TryGetDirectionFromTaggedValue(out var direction) ||
            direction == Direction.ToEa;
      }

      private static bool CanExportMenuBeEnabled(Package selectedPackage)
      {
         return !selectedPackage.TryGetDirectionFromTaggedValue(out var direction) ||
            direction == Direction.FromEa;
      }

      /// <summary>
      /// Outputs true if a sync was already performed, hence a changelog file must have been created 
      /// This is not relating to the actual file existing, since the user may have deleted it.
      /// </summary>
      private static bool CanAttachDiagramsBeEnabled(Package selectedPackage)
      {
         return selectedPackage.TryGetDirectionFromTaggedValue(out var direction) &&
             direction == Direction.ToEa && selectedPackage.LastSyncNotNull();
      }

      private static Package SelectCorrectPackage(Repository repository, Package packageToBeChecked)
      {
         if (packageToBeChecked == null)
         {
            return packageToBeChecked;
         }

         // cache the result in order not to run this method too often, since it is called on repainting the context menu
         if (_configuredPackage != null && packageToBeChecked.PackageID == _selectedPackage?.PackageID)
         {
            // Cache hit: the PackageID matches the last call and that call found a different
            // configured package. If the last lookup found none, or found the package itself,
            // _configuredPackage is null and the lookup runs again on every call.
            packageToBeChecked = _configuredPackage;
         }
         else
         {
            // The cache is cleared before the lookup so a null result leaves no stale configured
            // package for the new selection.
            _configuredPackage = null;
            _selectedPackage = packageToBeChecked;
            var packageWithCbConfiguration = EaHelper.FindPackageWithCbConfiguration(repository, packageToBeChecked);
            // When the configured package is the selected one, the selected package is returned
            // and nothing is cached.
            if (packageWithCbConfiguration != null && packageWithCbConfiguration.PackageID != packageToBeChecked.PackageID)
            {
               _configuredPackage = packageWithCbConfiguration;
               packageToBeChecked = packageWithCbConfiguration;
            }
         }

         return packageToBeChecked;
      }
   }
}
