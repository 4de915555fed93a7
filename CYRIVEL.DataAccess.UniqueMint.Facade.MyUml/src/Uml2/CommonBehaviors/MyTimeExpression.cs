/*
 * Wraps a time expression. Its type is a single named-element reference, its observations are the
 * outgoing references named "Observation", and its Expression text is stored under "MyUml".
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyTimeExpression : MyNamedElement, IMyTimeExpression
  {
    public MyTimeExpression(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMyNamedElement Type
    {
      get => GetNullableSingleReference<IMyNamedElement>("Type");
      set => AddReference("Type", value);
    }

    public IEnumerable<IMyObservation> Observations
    {
      // Returns every outgoing "Observation" reference as an observation, so one expression can
      // refer to several.
      get => GetOutReferences<IMyObservation>("Observation");
      private set
      {
      }
    }
    
        public string Expression
        {
            // Missing text becomes an empty string, so an unset expression reads as "" and never
            // as null.
            get => IntermediateObject.GetProperty("Expression", "MyUml").Value ?? "";
            set => SetPropertyValue("Expression", "MyUml", value);
        }
    }
}
