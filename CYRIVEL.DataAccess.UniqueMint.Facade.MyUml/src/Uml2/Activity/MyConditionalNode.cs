/*
 * Conditional node that exposes two boolean flags parsed from MyUml text properties, its result
 * pins, and its owned clauses. The clauses are returned in an order where each one follows its
 * predecessors.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyConditionalNode : MyStructuredActivityNode, IMyConditionalNode
    {
        public MyConditionalNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public bool IsAssured
        {
            get
            {
                var property = IntermediateObject.GetProperty("IsAssured", "MyUml");
                // A missing or unparsable value reads as false, and IsDeterminate behaves the same
                // way.
                return bool.TryParse(property.Value, out var result) && result;
            }
            set => SetPropertyValue("IsAssured", "MyUml", value.ToInvariantString());
        }

        public bool IsDeterminate
        {
            get
            {
                var property = IntermediateObject.GetProperty("IsDeterminate", "MyUml");
                return bool.TryParse(property.Value, out var result) && result;
            }
            set => SetPropertyValue("IsDeterminate", "MyUml", value.ToInvariantString());
        }

        public IEnumerable<IMyOutputPin> Results => GetOutReferences<IMyOutputPin>("Result");

        public IEnumerable<IMyClause> Clauses
        {
            get
            {
                // Linearize Clauses hierarchical order, so the graph of Clauses must be DGA (directional and acyclic).
                var clausesUnordered = OwnedElements.OfType<IMyClause>().ToList();
                var orderedClauses = new List<IMyClause>();
                // Each pass appends every clause whose predecessors have all been placed. The
                // Where filter checks orderedClauses live, so a clause placed earlier in the same
                // pass can unlock later ones. For clauses listed C, B, A, where B follows A and C
                // follows B, the first pass places A, the second B and the third C.
                while (orderedClauses.Count != clausesUnordered.Count)
                {
                    var hit = false;
                    foreach (var clause in clausesUnordered.Where(c => !orderedClauses.Contains(c) && c.PredecessorClauses.All(orderedClauses.Contains)))
                    {
                        hit = true;
                        orderedClauses.Add(clause);
                    }
                    // A pass that places nothing means the remaining clauses wait on a cycle or on
                    // a predecessor that is not an owned clause. Looping again would never end, so
                    // the loop stops here.
                    if (!hit)
                    {
                        break;
                    }
                }
                // Re-add the remaining Clauses: Hierarchical order is not possible because there is cycle.
                if (orderedClauses.Count != clausesUnordered.Count)
                {
                    orderedClauses.AddRange(clausesUnordered.Where(c => !orderedClauses.Contains(c)));
                }
                return orderedClauses;
            }
        }
    }
}
