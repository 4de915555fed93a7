/*
 * Clause of a conditional node. Tests, bodies, links to other clauses and body output pins are
 * read as outgoing references under fixed names, and the decider pin is a single optional
 * reference.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyClause : MyNamedElement, IMyClause
    {
        public MyClause(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }


        public IEnumerable<IMyExecutableNode> Tests => GetOutReferences<IMyExecutableNode>("Test");

        public IEnumerable<IMyExecutableNode> Bodies => GetOutReferences<IMyExecutableNode>("ClauseBody");

        /// <summary>
        /// The conditional node orders its clauses by these links. A clause whose predecessor is
        /// not one of that node's owned clauses is placed last.
        /// </summary>
        public IEnumerable<IMyClause> PredecessorClauses => GetOutReferences<IMyClause>("Clause_Predecessor");

        public IEnumerable<IMyClause> SuccessorClauses => GetOutReferences<IMyClause>("Clause_Successor");
        
        public IMyOutputPin Decider
        {
            get => GetNullableSingleReference<IMyOutputPin>("Decider");
            set => AddReference("Decider", value);
        }


        public IEnumerable<IMyOutputPin> BodyOutputs => GetOutReferences<IMyOutputPin>("ClauseBodyOutput");
    }
}
