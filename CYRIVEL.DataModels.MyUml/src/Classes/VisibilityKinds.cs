/*
 * Visibility levels numbered from None = 0; IMyNamedElement's bag default names Public (1).
 */
namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    public enum VisibilityKinds : int
    {  
        None = 0,
        Public,
        Private,
        Protected,
        Internal,
        ProtectedInternal,
        Package        
    }
}
