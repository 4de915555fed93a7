/*
 * A mixin for elements that own parameters, exposed as a read-only sequence.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IParameterOwner
    {
        IEnumerable<IMyParameter> OwnedParameters { get; }
    }
}
