/*
 * Provides helpers over the EA object model. They read tagged values as integers or longs with a
 * fallback, find a tagged value by name and optionally create it, and walk up the package tree
 * until a package with a mapping configuration is found.
 */
using System.Linq;
using EA;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   public static class EaHelper
   {
      /// <summary>
      /// A null tagged value gives a null string, so TryParse fails and the default is returned.
      /// "42" gives 42, while "abc" gives the default.
      /// </summary>
      public static int GetIntFromTaggedValue(TaggedValue taggedValue, int defaultValue)
      {
         return int.TryParse(taggedValue?.Value.ToString(), out var result) ? result : defaultValue;
      }

      public static long GetLongFromTaggedValue(TaggedValue taggedValue, long defaultValue)
      {
         return long.TryParse(taggedValue?.Value.ToString(), out var result) ? result : defaultValue;
      }

      public static TaggedValue GetTaggedValue(global::EA.Element element, string tagName, bool createIfMissing = false)
      {
         // Matches the name exactly and case-sensitively; if several tags share the name, the
         // first one wins.
         var taggedValue = element.TaggedValues.Cast<TaggedValue>().FirstOrDefault(a => a.Name.ToString() == tagName);
         if (createIfMissing && (taggedValue == null))
         {
            // Creates the tag with an empty value only when the caller asks for it. Otherwise a
            // missing tag comes back as null.
            taggedValue = element.TaggedValues.AddNew(tagName, "") as TaggedValue;
         }

         return taggedValue;
      }

      /// <summary>
      /// Check if current selected package has a mapping configuration in the notes tagged value. If not reqursively go upwards
      /// until a parent package with the mapping configuration is found.
      /// </summary>
      public static Package FindPackageWithCbConfiguration(Repository repository, Package selectedPackage)
      {
         // Recurses through ParentID, where 0 marks the top. For example, package 12 with parent
         // 5, whose parent is 0, is checked, then 5 is checked, then null is returned if neither
         // has a configuration.
         if (MappingConfigurationStore.DoesPackageHaveCbConfiguration(selectedPackage))
         {
            return selectedPackage;
         }
         if (selectedPackage.ParentID != 0)
         {
            var upperPackage = repository.GetPackageByID(selectedPackage.ParentID);
            return FindPackageWithCbConfiguration(repository, upperPackage);
         }

         return null;
      }
   }
}
