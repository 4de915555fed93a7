/*
 * Kinds of property; None = 0 makes Attribute 1 and Part 7, and IMyPropertyExt's bag default is
 * None.
 */
using System;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    ///<summary>
    ///
    ///</summary>    
    public enum PropertyKinds : int
    {
        None=0,
        Attribute,
        AssociationEnd,
        StructuredProperty,
        Port,
        ProvidedInterface,
        RequiredInterface,
        Part
    }
}
