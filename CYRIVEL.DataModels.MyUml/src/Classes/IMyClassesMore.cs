/*
 * Adds empty interfaces to the classes and templates hierarchy, each defined only by the bases it
 * joins, so changing a base list changes which members implementers must provide. IMyModel, for
 * example, adds nothing of its own and inherits IDiagramOwner through IMyPackage.
 */
using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    public interface IMyPackage : IMyNamedElement, IDiagramOwner
    {
    }

    public interface IMyModel : IMyPackage
    {
    }

    public interface IMyInterface : IMyClassifier, IOperationOwner
    {
    }

    public interface IMyDataType : IMyClassifier, IOperationOwner
    {
    }

    public interface IMyPrimitiveType : IMyDataType
    {
    }

    public interface IMyEnumeration : IMyClassifier
    {
    }

    public interface IMyAssociationClass : IMyAssociation, IMyClass
    {
    }

    public interface IMyDirectedRelationship : IMyRelationship, IDirectable
    {
    }

    /// <summary>
    /// IMyRealization and IMyTemplateBinding both take ITemplateBindingConnection, so either can be
    /// handled through that one interface, although only the realization is a dependency.
    /// </summary>
    public interface IMyRealization : IMyDependency, ITemplateBindingConnection
    {
    }

    public interface IMyAbstraction : IMyDependency
    {
    }

    public interface IMyUsage : IMyDependency
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.Templates
{
    public interface IMyTemplateBinding : IMyRelationship, ITemplateBindingConnection
    {
    }
}
