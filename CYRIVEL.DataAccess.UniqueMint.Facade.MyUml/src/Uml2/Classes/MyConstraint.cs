/*
 * Wraps a constraint element whose specification text is the element's documentation. Its kind,
 * weight and status are stored as strings in the "MyUmlExt" namespace. A missing kind or status
 * reads as an empty string, and a missing weight reads as 0. Weight text that fails to parse
 * raises InvalidTypeException, carrying the property name, the raw value, the target type and the
 * element's Guid. Constrained elements come from "ConstrainedElement" references, sorted by a
 * numeric position tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyConstraint : MyNamedElement, IMyConstraint, IMyConstraintExt
    {
        #region constructors

        public MyConstraint(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        #region Implementation of IMyConstraintExt

        public string ConstraintKind
        {
            get
            {
                var value = ((IReadOnlyIntermediateObject) IntermediateObject).GetProperty("ConstraintKind",
                    "MyUmlExt");
                // A missing value reads as an empty string, so callers never receive null from
                // this getter.
                if (value.Value == null) return "";
                return value.Value;
            }
            set { SetPropertyValue("ConstraintKind", "MyUmlExt", value); }
        }

        public long ConstraintWeight
        {
            get
            {
                var value = ((IReadOnlyIntermediateObject) IntermediateObject).GetProperty("ConstraintWeight",
                    "MyUmlExt");
                // A weight that was never written reads as 0 rather than raising an exception.
                if (value.Value == null) return 0;

                try
                {
                    // Only NumberStyles.AllowExponent and AllowLeadingSign are given, so surrounding
                    // whitespace fails to parse. For example, "1E3" gives 1000, and "-5" gives -5.
                    return long.Parse(value.Value,
                        System.Globalization.NumberStyles.AllowExponent |
                        System.Globalization.NumberStyles.AllowLeadingSign);
                }
                catch (Exception e)
                {
                    // Both format and overflow failures land here, for example text beyond the
                    // long range. The original exception is kept as the inner exception.
                    throw new InvalidTypeException("ConstraintWeight", value.Value, typeof (long), Guid, e);
                }
            }
            // Written in invariant form, so the getter's long.Parse can read it back.
            set { SetPropertyValue("ConstraintWeight", "MyUmlExt", value.ToInvariantString()); }
        }

        public string ConstraintStatus
        {
            get
            {
                var value = ((IReadOnlyIntermediateObject) IntermediateObject).GetProperty("ConstraintStatus",
                    "MyUmlExt");
                if (value.Value == null) return "";
                return value.Value;
            }
            set { SetPropertyValue("ConstraintStatus", "MyUmlExt", value); }
        }

        #endregion Implementation of IMyConstraintExt

        public string Specification
        {
            get { return Documentation; }
            set { Documentation = value; }
        }

        public IEnumerable<IMyNamedElement> ConstrainedElements
        {
            get
            {
                // Sorts by the first value of the "EA Specifics 1.0::Pos" tag. Elements without
                // the tag, or with a non-integer value, sort as 0. OrderBy is stable, so ties keep
                // their reference order. Example: tags "2", none, "1" give the order none (0),
                // then 1, then 2.
                return GetOutReferences<MyNamedElement>("ConstrainedElement").OrderBy(x =>
                {
                    int pos;
                    if (
                        !int.TryParse(
                            x.GetTagsByName("EA Specifics 1.0::Pos", "").Select(t => t.Value).FirstOrDefault(),
                            out pos))
                    {
                        return 0;
                    }
                    return pos;
                });
            }
        }
    }
}
