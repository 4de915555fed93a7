/*
 * Wraps an intermediate object as a state-machine pseudostate and exposes its kind, stored as the
 * string property "Kind" in the "MyUml" namespace.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// Class MyUML Pseudostate.
    /// </summary>
    /// <seealso cref="MyVertex" />
    /// <seealso cref="MyFacadeElement" />
    /// <seealso cref="T:IPseudostate" />
    /// <seealso cref="IMyPseudostate" />
    internal class MyPseudostate : MyVertex, IMyPseudostate
    {
        public MyPseudostate(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <inheritdoc />
        public PseudoStateKinds Kind
        {
            get
            {
                var prop = IntermediateObject.GetProperty("Kind", "MyUml");
                if (prop.Value == null)
                {
                    return PseudoStateKinds.Undefined;
                }

                // The TryParse result is ignored and the parse is case-sensitive: a string that
                // matches no enum member leaves kind at default(PseudoStateKinds), which is
                // returned.
                Enum.TryParse(prop.Value, out PseudoStateKinds kind);
                return kind;
            }
            // Writes the invariant string form, which the getter's Enum.TryParse reads back.
            set => SetPropertyValue("Kind", "MyUml", StringExtensions.ToInvariantString(value));
        }
    }
}
