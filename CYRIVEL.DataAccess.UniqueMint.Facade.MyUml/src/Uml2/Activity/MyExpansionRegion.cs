/*
 * Wraps an expansion region kept as an intermediate object. Its mode is stored as text under the
 * MyUml namespace and turned back into ExpansionKind on every read. The expansion nodes it owns
 * are split into input and output views, both filtered from OwnedElements on each read, so a node
 * that links the region both ways appears in both.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyExpansionRegion : MyStructuredActivityNode, IMyExpansionRegion
    {
        #region Constructors
        public MyExpansionRegion(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public ExpansionKind Mode
        {
            get
            {
                var rawValue = IntermediateObject.GetProperty("Mode", "MyUml").Value;
                // A missing or empty stored mode reads as Parallel instead of failing.
                if (string.IsNullOrEmpty(rawValue))
                {
                    return ExpansionKind.Parallel;
                }
                var value = rawValue.ToLower();
                // The text is given a single leading capital before parsing, so stored "pARALLEL"
                // becomes "Parallel", and Parallel is passed as the fallback for text that matches
                // no member.
                return $"{char.ToUpper(value[0])}{value.Substring(1)}".ToEnum<ExpansionKind>(ExpansionKind.Parallel);
            }

            // The setter stores text through ToInvariantString, and the getter's case step lets
            // stored text in any letter case be read back.
            set { SetPropertyValue("Mode", "MyUml", value.ToInvariantString()); }
        }

        public IEnumerable<IMyExpansionNode> InputElements
        {
            // A node counts as input only when its RegionAsInput is set; OutputElements below
            // applies the same test to RegionAsOutput.
            get { return OwnedElements.OfType<IMyExpansionNode>().Where(a => a.RegionAsInput != null); }
        }

        public IEnumerable<IMyExpansionNode> OutputElements
        {
            get { return OwnedElements.OfType<IMyExpansionNode>().Where(a => a.RegionAsOutput != null); }
        }
        #endregion

    }
    #endregion
}
