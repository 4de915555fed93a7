/*
 * Facade for an opaque action that presents single stored body and language strings as sequences
 * and reuses the base pin queries for its input and output values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyOpaqueAction : MyAction, IMyOpaqueAction
    {
        public MyOpaqueAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) { }

        public IEnumerable<string> Bodies
        {
            get
            {
                // Each read builds a new collection holding at most one entry: a missing or empty
                // Body property, read with string.Empty as the default, yields an empty sequence.
                var collection = new Collection<string>();
                var body = IntermediateObject.GetPropertyValue("Body", "MyUml", string.Empty);
                if (!string.IsNullOrEmpty(body))
                    collection.Add(body);
                return collection;
            }
        }
        public IEnumerable<string> Languages
        {
            get
            {
                var collection = new Collection<string>();
                var language = IntermediateObject.GetPropertyValue("Language", "MyUml", string.Empty);
                if (!string.IsNullOrEmpty(language))
                    collection.Add(language);
                return collection;
            }
        }
        /// <summary>
        /// Aliases of the base Inputs and Outputs, so both pin views always agree.
        /// </summary>
        public IEnumerable<IMyInputPin> InputValues => Inputs;
        public IEnumerable<IMyOutputPin> OutputValues => Outputs;
    }
}
