using System;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
	/// <summary>
	/// CodeGen subgeneration template version: 2.0.0
	/// Implementation of the IMyModel interface.
	/// </summary>
	/// <seealso cref="MyPackage" />
	/// <seealso cref="CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyModel" />
	internal class MyModel
			: MyPackage,
				CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyModel
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="MyModel"/> class.
		/// </summary>
		/// <param name="intermediateObject">The intermediate object.</param>
		/// <param name="factory">The factory.</param>
		public MyModel(IIntermediateObject intermediateObject,
			IUniqueMintFactory factory) : base(intermediateObject, factory)
		{
		}

		/// <summary>
		/// Gets or sets the Owner property for this instance using the CodeGen property template (see SELDAZO.SourceLines.config)
		/// CodeGen Comment:  Useage Context: Uml2.InstancesIMyModel.
		/// </summary>
		/// <value>The Owner property value.</value>
		public override CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyNamedElement Owner
		{
			get
			{
				// A model is top-level, so whatever the base class stores as owner is never read
				// here.
				return null;
			}

			set
			{
				// Any assignment throws, even null, and the error carries this element's
				// identifier and meta info to show which model was hit.
				throw new FacadeElementException("A Model cannot have a owner.", Identifier.Create(Guid), IntermediateObject.MetaInfo);
			}
		}
	}
}
