/*
 * Wraps an opaque behavior whose bodies and languages are exposed as sequences built from single
 * stored properties. Each getter reads one "Body" or "Language" value, defaulting to empty, and
 * returns a new collection holding at most that one string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyOpaqueBehavior : MyBehavior, IMyOpaqueBehavior
  {
    public MyOpaqueBehavior(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
    
    public IEnumerable<string> Bodies
    {
      get
      {
        var result = new Collection<string>();
        var body = IntermediateObject.GetPropertyValue("Body", "MyUml", string.Empty);
        // An empty or missing body yields an empty sequence rather than a sequence holding one
        // empty string. For example, a body of "x = 1" gives one item and a body of "" gives none.
        if (!string.IsNullOrEmpty(body))
        {
          result.Add(body);
        }

        return result;
      }
    }

    public IEnumerable<string> Languages
    {
      get
      {
        var result = new Collection<string>();
        var language = IntermediateObject.GetPropertyValue("Language", "MyUml", string.Empty);
        if (!string.IsNullOrEmpty(language))
        {
          result.Add(language);
        }

        return result;
      }
    }
  }
}
