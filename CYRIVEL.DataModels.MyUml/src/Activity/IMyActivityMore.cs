/*
 * Builds part of the activity and action type hierarchy through inheritance alone. Every interface
 * below has an empty body, so its only effect is which bases it combines, and so which members an
 * implementer must supply and where its instances can be passed. Chains run several levels deep:
 * IMyValuePin extends IMyInputPin, which extends IMyPin, which extends IMyObjectNode and through
 * it IMyActivityNode.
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

namespace CYRIVEL.DataModels.MyUml.Uml2.Activity
{
    public interface IMyActivity : IMyBehavior, IActivityNodeAndEdgesOwner
    {
    }

    public interface IMyExecutableNode : IMyActivityNode
    {
    }

    public interface IMyControlNode : IMyActivityNode
    {
    }

    public interface IMyInitialNode : IMyControlNode
    {
    }

    public interface IMyForkNode : IMyControlNode
    {
    }

    public interface IMyJoinNode : IMyControlNode
    {
    }

    public interface IMyMergeNode : IMyControlNode
    {
    }

    public interface IMyDecisionNode : IMyControlNode
    {
    }

    public interface IMyFinalNode : IMyControlNode
    {
    }

    public interface IMyActivityFinalNode : IMyFinalNode
    {
    }

    public interface IMyFlowFinalNode : IMyFinalNode
    {
    }

    public interface IMyObjectNode : IMyActivityNode, IMyTypedElement
    {
    }

    public interface IMyCentralBufferNode : IMyObjectNode
    {
    }

    /// <summary>
    /// A data store node is a central buffer node, so code that accepts IMyObjectNode or
    /// IMyCentralBufferNode also accepts it.
    /// </summary>
    public interface IMyDataStoreNode : IMyCentralBufferNode
    {
    }

    /// <summary>
    /// A pin combines three bases, IMyObjectNode, IMyPinExt and IMyMultiplicityElement, so an
    /// implementation must satisfy all three at once.
    /// </summary>
    public interface IMyPin : IMyObjectNode, IMyPinExt, IMyMultiplicityElement
    {
    }

    public interface IMyInputPin : IMyPin
    {
    }

    public interface IMyOutputPin : IMyPin
    {
    }

    public interface IMyValuePin : IMyInputPin
    {
    }

    public interface IMyControlFlow : IMyActivityEdge
    {
    }

    public interface IMyObjectFlow : IMyActivityEdge
    {
    }

    public interface IMyInterruptibleActivityRegion : IMyActivityGroup
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyCallAction : IMyInvocationAction
    {
    }

    public interface IMyWriteLinkAction : IMyLinkAction
    {
    }

    public interface IMyCreateLinkAction : IMyWriteLinkAction
    {
    }

    public interface IMyDestroyLinkAction : IMyWriteLinkAction
    {
    }

    public interface IMyClearVariableAction : IMyVariableAction
    {
    }
}
