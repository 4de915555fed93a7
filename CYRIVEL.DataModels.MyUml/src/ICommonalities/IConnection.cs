/*
 * A mixin for connections, listing their owned ends and the information flows recorded as their
 * abstractions.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IConnection
    {
        IEnumerable<IConnectionEnd> OwnedEnds { get; }
        IEnumerable<IMyInformationFlow> Abstractions { get; }
    }
}
