/*
 * Reads an element's name from its property bag without going through a facade. The key, namespace
 * and default come from the PropertyBagItemAttribute on IMyNamedElement.Name. Reflection finds
 * that attribute once and caches it in static fields, which both TryGetName overloads share.
 */
using System;
using System.Linq;
using System.Reflection;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Extensions
{
    // Extensions
    public static class IntermediateObjectExtensions
    {
        /// <summary>
        /// Stays null if the Name property or its attribute is missing; both overloads then return
        /// null.
        /// </summary>
        private static PropertyBagItemAttribute? propertyBagItemAttributeName = null;
        /// <summary>
        /// Set after the first attempt even when reflection failed, so the lookup is never retried.
        /// </summary>
        private static bool initialized;

        public static string TryGetName(this IReadOnlyIntermediateObject obj)
        {
            Initialize();

            if ((propertyBagItemAttributeName == null)) return null;

            // Uses the attribute's declared default when the property is absent.
            return obj.GetPropertyValue(propertyBagItemAttributeName.Key, propertyBagItemAttributeName.Namespace, propertyBagItemAttributeName.Default);
        }

        public static string TryGetName(this IReadOnlyIntermediateObject obj, string overrideDefault)
        {
            Initialize();

            if ((propertyBagItemAttributeName == null)) return null;

            // Uses the caller's default instead of the attribute's.
            return obj.GetPropertyValue(propertyBagItemAttributeName.Key, propertyBagItemAttributeName.Namespace, overrideDefault);
        }

        private static void Initialize()
        {
            if (initialized)
            {
                return;
            }
            try
            {
                var propInfoName = typeof(IMyNamedElement).GetProperty(nameof(IMyNamedElement.Name));
                // Takes the first PropertyBagItemAttribute if several are declared.
                propertyBagItemAttributeName = (propInfoName == null) ? null : (PropertyBagItemAttribute?)propInfoName.GetCustomAttributes(true).OfType<PropertyBagItemAttribute>().FirstOrDefault();
            }
            catch (Exception)
            {
                // ignored, because this is not a problem (it is expected that not always all propertybag attributes exist)
            }
            initialized = true;
        }
    }
}
