/*
 * Tag support for stereotypes: what the stereotype applies to, its owned tag properties, and
 * lookup of tags by name.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;

using System;
using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Profiles
{
    public interface IMyStereotypeExt
    {
        /// <summary>
        /// Stored as AppliesTo in the MyUmlExt namespace.
        /// </summary>
        [PropertyBagItem("AppliesTo", "", Namespace = "MyUmlExt")]
        string AppliesTo { get; set; }

        IEnumerable<IMyProperty> OwnedTags { get; }

        /// <summary>
        /// Name comparison defaults to ordinal, so lookups are case-sensitive unless a different
        /// comparison flag is passed.
        /// </summary>
        IEnumerable<IMyProperty> GetTagByName(string valueName, StringComparison comparisonFlag = StringComparison.Ordinal);
        TaggedValueAvailabilityTypes HasTag(string valueName, StringComparison comparisonFlag = StringComparison.Ordinal);
    }
}
