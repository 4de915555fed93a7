/*
 * A mixin for elements that connections attach to, split into incoming, outgoing and all
 * connections.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IConnectable
    {
        IEnumerable<IConnection> Incomings { get; }
        IEnumerable<IConnection> Outgoings { get; }
        IEnumerable<IConnection> Connections { get; }
    }
}
