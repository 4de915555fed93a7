/*
 * Presents an intermediate object as a UML operation, using the base class's helpers to read and
 * write its data. Named references hold the method, the type and the raised exceptions. The
 * IsStatic and IsQuery flags are stored as text under "MyUml", and Code is stored under
 * "MyUmlExt". Parameters are ordered by a tagged position. The owning class or interface is found
 * by walking up the ancestors. Redefined operations merge guid tags with stored references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyOperation : MyNamedElement, IMyOperation
    {
        public MyOperation(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Stored under the reference name "OperationMethod", and read back as a single nullable
        /// reference.
        /// </summary>
        public virtual IMyNamedElement Method
        {
            get => GetNullableSingleReference<IMyNamedElement>("OperationMethod");
            set => AddReference("OperationMethod", value);
        }

        public virtual IEnumerable<IMyNamedElement> RaisedExceptions => GetOutReferences<IMyNamedElement>("RaisedException");

        /// <summary>
        /// Sorts by the integer in the "EA Specifics 1.0::Pos" tag, where a missing or non-numeric
        /// tag counts as 0, then by Guid with an ordinal comparison so that ties still get a fixed
        /// order. Example: tags "2", none and "1" sort as none (0), then 1, then 2.
        /// </summary>
        public virtual IEnumerable<IMyParameter> OwnedParameters => ((IMyNamedElement)this).GetOwnedParameters()
            .OrderBy(x => { return int.TryParse(((MyNamedElement)x).GetTagsByName("EA Specifics 1.0::Pos", "").Select(t => t.Value).FirstOrDefault(), out int pos) ? pos : 0; })
            .ThenBy(x => x.Guid, StringComparer.Ordinal);

        public virtual IMyNamedElement Type
        {
            get => GetNullableSingleReference<IMyNamedElement>("Type");
            set => AddReference("Type", value);
        }

        public virtual bool IsStatic
        {
            // A missing value reads as false, and text that bool.TryParse rejects also yields
            // false.
            get {var result = IntermediateObject.GetProperty("IsStatic", "MyUml"); if (result.Value == null) { return false; }
										bool value;
										bool.TryParse(result.Value, out value);
										return value; }
            set => SetPropertyValue("IsStatic", "MyUml", value.ToInvariantString());
        }

        public virtual string Code
        {
            // Unset code reads as an empty string rather than null.
            get {var result = IntermediateObject.GetProperty("Code", "MyUmlExt"); if (result.Value == null) { return ""; }
										return result.Value; }
            set => SetPropertyValue("Code", "MyUmlExt", value);
        }

        /// <summary>
        /// Taken from the containment ancestors rather than from a stored reference.
        /// </summary>
        public virtual IMyInterface Interface => this.GetFirstAncestorOfType<IMyInterface>();

        public virtual IMyClass Class => this.GetFirstAncestorOfType<IMyClass>();

        public virtual bool IsQuery
        {
            get {var result = IntermediateObject.GetProperty("IsQuery", "MyUml"); if (result.Value == null) { return false; }
										bool value;
										bool.TryParse(result.Value, out value);
										return value; }
            set => SetPropertyValue("IsQuery", "MyUml", value.ToInvariantString());
        }

        /// <summary>
        /// Looks up each "ImplementsGuid" tag value as a model object by guid and keeps only the
        /// operations, then adds those under the "RedefinedOperations" reference; Union drops any
        /// operation found both ways.
        /// </summary>
        public virtual IEnumerable<IMyOperation> RedefinedOperations => GetTaggedValueByName("ImplementsGuid").Select(t => OwningFactory.GetModelObjectByGuid(t.Value)).OfType<IMyOperation>().Union(GetOutReferences<IMyOperation>("RedefinedOperations"));
    }
}
