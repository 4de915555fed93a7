/*
 * Wraps a loop node kept as an intermediate object. Its test-first flag is stored as text and
 * parsed to a boolean. Each of its setup, body, test, variable and output lists is read through
 * GetOutReferences under its own reference name. The decider and result links are read as single
 * references. Every property queries the store again on each read, so nothing goes stale after an
 * edit.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyLoopNode : MyStructuredActivityNode, IMyLoopNode
    {
        #region Constructors
        public MyLoopNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public bool IsTestedFirst
        {
            get
            {
                var property = IntermediateObject.GetProperty("IsTestedFirst", "MyUml");
                // A test-first flag that was never stored reads as false.
                if (property.Value == null)
                {
                    return false;
                }

                // bool.TryParse ignores letter case and leaves result false on failure, so "True"
                // or "true" reads as true and text that is not a boolean reads as false.
                bool.TryParse(property.Value, out bool result);
                return result;
            }

            set { SetPropertyValue("IsTestedFirst", "MyUml", value.ToInvariantString()); }
        }

        public IEnumerable<IMyExecutableNode> SetupParts
        {
            // Setup parts, body parts and tests use separate reference names, so one node can sit
            // in more than one list.
            get { return GetOutReferences<IMyExecutableNode>("LoopNodeSetupPart"); }
        }

        public IEnumerable<IMyExecutableNode> BodyParts
        {
            get { return GetOutReferences<IMyExecutableNode>("LoopNodeBodyPart"); }
        }

        public IEnumerable<IMyExecutableNode> Tests
        {
            get { return GetOutReferences<IMyExecutableNode>("Test"); }
        }

        public IMyOutputPin Decider
        {
            get { return GetNullableSingleReference<IMyOutputPin>("Decider"); }
            // The setter writes through AddReference under the same name the getter reads.
            set { AddReference("Decider", value); }
        }

        public IEnumerable<IMyOutputPin> Results
        {
            get
            {
                // Results holds at most one pin, because only the single Result reference is read;
                // a missing one gives an empty collection rather than null.
                var collection = new System.Collections.ObjectModel.Collection<IMyOutputPin>();
                var queryResult = GetNullableSingleReference<IMyOutputPin>("Result");
                if (queryResult != null)
                {
                    collection.Add(queryResult);
                }
                return collection;
            }
        }

        public IEnumerable<IMyOutputPin> LoopVariables
        {
            // Loop variables, body outputs and loop variable inputs each read their own reference
            // name, so the three lists are kept apart in the store.
            get { return GetOutReferences<IMyOutputPin>("LoopNodeLoopVariable"); }
        }

        public IEnumerable<IMyOutputPin> BodyOutputs
        {
            get { return GetOutReferences<IMyOutputPin>("LoopNodeBodyOutput"); }
        }

        public IEnumerable<IMyInputPin> LoopVariableInputs
        {
            get { return GetOutReferences<IMyInputPin>("LoopNodeLoopVariableInput"); }
        }
        #endregion

    }
    #endregion
}
