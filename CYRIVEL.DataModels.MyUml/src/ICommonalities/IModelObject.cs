/*
 * Base identity for model objects: a string Guid and the factory that owns the object.
 */
using System;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IModelObject
    {
        string Guid { get; }
        CYRIVEL.DataModels.MyUml.Factory.IFactory OwningFactory { get; }
    }
}
