/*
 * Declares a value specification that exposes its value through read-only typed views (integer,
 * real, boolean, string, unlimited natural) plus a null flag.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyValueSpecification : IMyNamedElement, IConnectable
    {
        int IntegerValue { get; }
        double RealValue { get; }
        bool BooleanValue { get; }
        string StringValue { get; }
        decimal UnlimitedNatural { get; }
        bool IsNull { get; }
    }
}
