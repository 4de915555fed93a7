/*
 * Defines the contract for factories that create, look up, import and delete model objects, mostly
 * addressed by string guids. An IFactory carries a settable INamespaceStrategy, which exposes
 * Separator and Prefix alongside BuildNamespace for a given model object. Creation takes the
 * owner's guid and an optional proposed guid for the new object. Import returns a dictionary
 * pairing model objects, and deletion by object or by guid returns pairs of a string and a bool.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.StringConstants;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;

namespace CYRIVEL.DataModels.MyUml.Factory
{
    public interface INamespaceStrategy
    {
        string Separator { get; set; }
        string Prefix { get; set; }

        string BuildNamespace(IModelObject modelObject);
    }


    /// <summary>
    ///     The main interface for factories fabricating modeling elements and applying properties to modeling elements.
    /// </summary>
    public interface IFactory
    {
        INamespaceStrategy NamespaceStrategy { get; set; }

        IModelObject GetModelObjectByGuid(string guid);

        IEnumerable<IModelObject> GetRootModelObjects();

        /// <summary>
        /// proposedGuid defaults to null when omitted, so a caller may pass only the owner's guid.
        /// </summary>
        T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null) where T : IModelObject;

        Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

        IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] objectModels);

        IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids);
    }
}
