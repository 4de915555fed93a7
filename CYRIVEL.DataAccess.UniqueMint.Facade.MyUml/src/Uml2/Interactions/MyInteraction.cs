using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
	/// <summary>
	/// Interaction behaviour; all of its state comes from the behaviour base class.
	/// </summary>
	internal class MyInteraction : MyBehavior, IMyInteraction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MyInteraction"/> class.
		/// </summary>
		/// <param name="intermediateObject">The intermediateObject.</param>
		/// <param name="factory">The factory.</param>
		public MyInteraction(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
		{
		}
	}
}
