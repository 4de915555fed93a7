using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
	/// <summary>
	/// CodeGen subgeneration template version: 2.0.0
	/// Implementation of the IMyInterfaceRealization interface.
	/// </summary>
	/// <seealso cref="MyRealization" />
	/// <seealso cref="CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyInterfaceRealization" />
	internal class MyInterfaceRealization
			: MyRealization,
				CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyInterfaceRealization
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="MyInterfaceRealization"/> class.
		/// </summary>
		/// <param name="intermediateObject">The intermediate object.</param>
		/// <param name="factory">The factory.</param>
		public MyInterfaceRealization(IIntermediateObject intermediateObject,
			IUniqueMintFactory factory) : base(intermediateObject, factory)
		{
		}

		/// <summary>
		/// Gets or sets the Contract property for this instance using the CodeGen property template (see SELDAZO.SourceLines.config)
		/// CodeGen Comment:  Useage Context: Uml.Classes.InterfaceRealization.
		/// </summary>
		/// <value>The Contract property value.</value>
		public CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyInterface Contract
		{
			get
			{
				// The interface end is kept in the inherited Target, so Contract and Target always
				// read the same stored value.
				return Target as CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyInterface;
			}

			// Any value goes straight into Target, so other code reading Target sees the new
			// interface too.
			set
			{
				Target = value;
			}
		}

		/// <summary>
		/// Gets or sets the ImplementingClassifier property for this instance using the CodeGen property template (see SELDAZO.SourceLines.config)
		/// CodeGen Comment:  Useage Context: Uml.Classes.InterfaceRealization.
		/// </summary>
		/// <value>The ImplementingClassifier property value.</value>
		public CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyBehavioredClassifier ImplementingClassifier
		{
			get
			{
				// Reads the inherited Source; yields null when Source is unset or holds an element
				// that is not a behaviored classifier.
				return Source as CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyBehavioredClassifier;
			}

			// The implementing end is kept in Source, so this setter and the Source setter change
			// the same value.
			set
			{
				Source = value;
			}
		}
	}
}
