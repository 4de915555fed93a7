/*
 * An association from a metaclass to an extension end, also carrying template-binding members.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Profiles
{
    public interface IMyExtension :
        IMyAssociation,
        ITemplateBindingConnection
    {
        IMyExtensionEnd OwnedEnd { get; set; }

        IMyClass MetaClass { get; set; }
    }
}
