/*
 * One end of a connection, reporting which connectable element it attaches to.
 */
namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IConnectionEnd
    {
        IConnectable ConnectedElement { get; }
    }
}
