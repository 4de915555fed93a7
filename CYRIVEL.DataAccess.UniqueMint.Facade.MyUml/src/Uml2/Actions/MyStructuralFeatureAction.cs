/*
 * An abstract base for structural-feature actions that gives each subclass an Object input pin and
 * a StructuralFeature element, both held as references. The read and write structural-feature
 * actions here derive from it.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal abstract class MyStructuralFeatureAction : MyAction, IMyStructuralFeatureAction
	{
		 protected MyStructuralFeatureAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMyInputPin Object
		{
			 get 
			 {
				  return GetNullableSingleReference<IMyInputPin> ("ActionObject");
			 }
			set
			{
				  AddReference("ActionObject", value);
			}
		}
		public IMyTypedElement StructuralFeature
		{
			 get 
			 {
				  // Typed as IMyTypedElement, so this returns whatever typed element is stored
				  // under the reference, not only a structural feature.
				  return GetNullableSingleReference<IMyTypedElement> ("StructuralFeatureActionStructuralFeature");
			 }
			set
			{
				  AddReference("StructuralFeatureActionStructuralFeature", value);
			}
		}
	}
}
