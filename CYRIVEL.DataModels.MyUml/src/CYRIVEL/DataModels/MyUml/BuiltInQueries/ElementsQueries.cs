/*
 * Static query helpers over the MyUml model. Most methods filter an element's OwnedElements by
 * interface type. Some merge several sources, such as association ends or the outgoing edges of
 * activity nodes. The profile helpers match stereotypes and tagged values by name, first removing
 * a prefix with one shared regex instance. Most results are deferred LINQ sequences, so the
 * owner's collections are read only when the caller enumerates them. The only state is the
 * read-only regex field pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.BuiltInQueries
{
    /// <summary>
    /// Defines built-in queries that can be used for accessing, navigating and analyzing MyUml elements.
    /// </summary>
    public static class ElementsQueries
    {
        #region MyClassifier

        /// <summary>
        /// Returns all IMyProperty of a given type that are owned by the Owner, 
        /// considering also Associations:
        /// If the attribute is owned in EA via an Association, we consider them as "owned attribute" of a certain type.
        /// </summary>
        /// <returns>List of owned attributes</returns>
        public static IEnumerable<IMyProperty> GetOwnedAttributes(IMyClassifier owner)
        {
            // The result has three parts: the classifier's own properties, then the association
            // ends reached through Incomings, then those reached through Outgoings. An end is kept
            // only if it is navigable, has a non-null OwningClassifier, and that classifier's Guid
            // equals the owner's Guid. Union drops duplicates by default equality. So a
            // self-association end seen both as incoming and outgoing appears once if it is the
            // same object.
            return
                //	return owned attributes
                owner.OwnedElements.OfType<IMyProperty>()

                //	plus any attributes of navigable ends of associations targeting the owner
                .Union(owner.Incomings.OfType<IMyAssociation>()
                    .SelectMany(e => 
                            e.OwnedEnds.Where(ae =>
                                 ae.OwningClassifier != null && ae.OwningClassifier.Guid == owner.Guid && ae.IsNavigable 
                                 )))

                //plus any attributes of navigable ends of associations sourced by the owner
                .Union( owner.Outgoings.OfType<IMyAssociation>()
                    .SelectMany(e =>
                            e.OwnedEnds.Where(ae =>
                                 ae.OwningClassifier != null && ae.OwningClassifier.Guid == owner.Guid && ae.IsNavigable
                                 )))
                ;
        }

        public static IEnumerable<IMyOperation> GetOwnedOperations(this IMyNamedElement owner)
        {
            // OfType both narrows the element type and skips null entries in OwnedElements. The
            // other single-type getters in this class work the same way.
            return owner.OwnedElements.OfType<IMyOperation>();
        }
        public static IEnumerable<IMyBehavior> GetOwnedBehaviors(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyBehavior>();
        }
        public static IEnumerable<IMyTrigger> GetOwnedTriggers(this IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyTrigger>();
        }
        #endregion

        #region StateMachines
        public static IEnumerable<IMyVertex> GetOwnedVertexes(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyVertex>();
        }
        public static IEnumerable<IMyState> GetSubStates(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyState>();
        }
        public static IEnumerable<IMyRegion> GetSubRegions(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyRegion>();
        }
        public static IEnumerable<IMyPseudostate> GetSubPseudoStates(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyPseudostate>();
        }
        public static IEnumerable<IMyTransition> GetIncomingTransitions(IMyVertex owner)
        {
            // A transition counts as incoming when its Target Guid equals the vertex Guid, and
            // only the vertex's own OwnedElements are searched. Each owned transition therefore
            // needs a Target set.
            return owner.OwnedElements.OfType<IMyTransition>().Where(k => k.Target.Guid == owner.Guid);
        }
        public static IEnumerable<IMyTransition> GetOutgoingTransitions(IMyVertex owner)
        {
            // This mirrors the incoming query but compares Source. So every owned transition needs
            // a Source.
            return owner.OwnedElements.OfType<IMyTransition>().Where(k => k.Source.Guid == owner.Guid);
        }
        #endregion

        public static IEnumerable<IMyExtensionPoint> GetOwnedExtensionPoints(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyExtensionPoint>();
        }
        public static IEnumerable<IMyParameter> GetOwnedParameters(this IMyNamedElement owner)
        {
            // For an activity, the sequence is the owned elements plus the Parameter referenced by
            // each activity parameter node. OfType then keeps only parameters, which also discards
            // nodes whose Parameter is null. Distinct removes repeats. For example, an activity
            // that owns parameter P and a node N with N.Parameter == P yields P once. Any other
            // owner just gets its directly owned parameters.
            return owner is IMyActivity
                 ? owner.OwnedElements.Concat(owner.OwnedElements.OfType<IMyActivityParameterNode>().Select(k => k.Parameter)).OfType<IMyParameter>().Distinct()
                 : owner.OwnedElements.OfType<IMyParameter>();

        }

        #region Activity
        public static IEnumerable<IMyActivityNode> GetActivityNodes(IMyActivity activity)
        {
            return activity.OwnedElements.OfType<IMyActivityNode>();
        }
        public static IEnumerable<IMyActivityNode> GetActivityNodes(IMyActivityPartition activity)
        {
            return activity.OwnedElements.OfType<IMyActivityNode>();
        }
        public static IEnumerable<IMyActivityNode> GetActivityNodes(IMyActivityGroup activityGroup)
        {
            return activityGroup.OwnedElements.OfType<IMyActivityNode>();
        }
        public static IEnumerable<IMyActivityNode> GetActivityNodes(this IMyStructuredActivityNode activity)
        {
            return activity.OwnedElements.OfType<IMyActivityNode>();
        }
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivity activity)
        {
            // Edges are collected in two ways. The first is owned edges whose Source Guid is the
            // activity itself. The second is every outgoing edge of every node in Nodes, flattened
            // through SelectMany. Union merges them without duplicates. So an edge owned by the
            // activity and also listed in a node's Outgoings is returned once.
            return activity.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Source.Guid == activity.Guid)
                .Union(activity.Nodes.SelectMany(k => k.Outgoings, (k, l) => l));
        }
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivityGroup activityGroup)
        {
            // This is the same two-part collection as for activities. It uses the group's Nodes
            // and the group's own Guid as the source check.
            return activityGroup.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Source.Guid == activityGroup.Guid)
                      .Union(activityGroup.Nodes.SelectMany(k => k.Outgoings, (k, l) => l));
        }
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivityPartition activity)
        {
            // This is the partition form of the same union of directly sourced owned edges and
            // node outgoing edges.
            return activity.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Source.Guid == activity.Guid)
                   .Union(activity.Nodes.SelectMany(k => k.Outgoings, (k, l) => l));
        }
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(this IMyStructuredActivityNode activityNode)
        {
            // For a structured node, owned edges must start at the node itself. The edges leaving
            // its inner Nodes are added through Union.
            return activityNode.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Source.Guid == activityNode.Guid)
                   .Union(activityNode.Nodes.SelectMany(k => k.Outgoings, (k, l) => l));
        }
        public static IEnumerable<IMyActivityEdge> GetActivityNodeIncomingEdges(IMyActivityNode activityNode)
        {
            // A null node yields an empty sequence instead of throwing. Only edges owned by the
            // node whose Target Guid matches it are returned. The node's Incomings collection is
            // not consulted here.
            return activityNode == null ? Enumerable.Empty<IMyActivityEdge>() : activityNode.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Target.Guid == activityNode.Guid);
        }
        public static IEnumerable<IMyActivityEdge> GetActivityNodeOutgoingEdges(IMyActivityNode activityNode)
        {
            // This is the outgoing counterpart, with the same null handling but matching on Source
            // Guid.
            return activityNode == null ? Enumerable.Empty<IMyActivityEdge>() : activityNode.OwnedElements.OfType<IMyActivityEdge>().Where(k => k.Source.Guid == activityNode.Guid);
        }
        public static IMyStateMachine GetSubMachine(IMyState state)
        {
            // Only state machines directly among the state's owned elements are considered.
            var result = state.OwnedElements.OfType<IMyStateMachine>();
            // If the state owns several machines, only the first in OwnedElements order is
            // returned. If it owns none, the result is null.
            return result.FirstOrDefault();
        }
        #endregion

        #region Profiles
        /// <summary>
        /// Returns the stereotypes with a given qualified name out of a list of stereotypes.
        /// </summary>
        /// <param name="element">model element having stereotypes</param>
        ///  <param name="qualifiedName">Qualified name of the stereotype</param>
        /// <returns>Stereotypes with the given qualified name</returns>
        public static IEnumerable<IMyStereotype> GetStereotypesByQualifiedName(IMyNamedElement element, string qualifiedName, StringComparison comparisonFlag)
        {
            // The requested name is compared with the full QualifiedName, with no prefix
            // stripping. Case and culture handling come entirely from comparisonFlag.
            var dstStereotypesOfElement = from stereotype in element.Stereotypes
                                          where string.Equals(stereotype.QualifiedName, qualifiedName, comparisonFlag)
                                          select stereotype;

            return dstStereotypesOfElement;
        }

        /// <summary>
        /// Returns the stereotypes with a given name out of a list of stereotypes.
        /// </summary>
        /// <param name="element">model element having stereotypes</param>
        ///  <param name="stereotypeName">Name of the stereotype</param>
        /// <returns>Stereotypes with the given name</returns>
        public static IEnumerable<IMyStereotype> GetStereotypesByName(IMyNamedElement element, string stereotypeName, StringComparison comparisonFlag)
        {
            // Every match of the shared separator regex is removed from the requested name only. A
            // name given in prefixed form can then match a stereotype's bare Name.
            // _profileNameWithSeparatorRegex is the same Regex instance used for tag and
            // tagged-value names.
            var nameWithoutProfileName = _profileNameWithSeparatorRegex.Replace( stereotypeName, KeyWords.Empty);

            // Stereotype names are compared as stored, so the stripping applies to the input side
            // alone.
            var dstStereotypesOfElement = from stereotype in element.Stereotypes
                                          where string.Equals(stereotype.Name, nameWithoutProfileName, comparisonFlag)
                                          select stereotype;

            return dstStereotypesOfElement;
        }
        /// <summary>
        /// Returns the tagged values of an element whose name equals the given name.
        /// </summary>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByQualifiedName(IMyNamedElement element, string valueName, StringComparison comparisonFlag)
        {
            // Unlike GetTaggedValuesByName, no prefix is stripped, so a tagged value matches only
            // on its exact Name. Null entries are skipped. valueName must be non-null because
            // Equals is called on it.
            var taggedValue = from t in element.OwnedTaggedValues
                              where t != null && valueName.Equals(t.Name, comparisonFlag)
                              select t;

            return taggedValue;
        }

        public static IEnumerable<IMyProperty> GetTagsByName(this IMyStereotype stereotype, string name, StringComparison comparisonFlag)
        {
            // The shared regex removes the prefix from the requested tag name. The tag names
            // themselves are not stripped before comparison.
            var nameWithoutProfileAndStereotypeName = _profileAndStereotypeNameWithTvSeparatorRegex.Replace(name, KeyWords.Empty);

            var tags = from tag in stereotype.OwnedTags
                       where tag != null && nameWithoutProfileAndStereotypeName.Equals(tag.Name, comparisonFlag)
                       select tag;

            return tags;
        }

        /// <summary>
        /// Prepared regex for GetTaggedValuesByName
        /// </summary>
        private static readonly Regex _profileAndStereotypeNameWithTvSeparatorRegex = new Regex(KeyWords.ProfileAndStereotypeNameWithTvSeparator);

        /// <summary>
        /// Prepared regex for GetStereotypesByName
        /// </summary>
        private static readonly Regex _profileNameWithSeparatorRegex = _profileAndStereotypeNameWithTvSeparatorRegex;

        /// <summary>
        /// Returns the tagged value with the given name out of a list of tagged values.
        /// </summary>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(IEnumerable<ITaggedValue> taggedValues, string valueName, StringComparison comparisonFlag)
        {
            var nameWithoutProfileAndStereotypeName = _profileAndStereotypeNameWithTvSeparatorRegex.Replace(valueName,KeyWords.Empty);
            
            // Both sides are stripped with the same regex. So a prefixed request and an unprefixed
            // stored name, or the reverse, compare as equal. The regex runs again for every tagged
            // value on each enumeration. Each non-null tagged value must have a non-null Name for
            // Replace.
            var taggedValue = from t in taggedValues
                              where t != null && nameWithoutProfileAndStereotypeName.Equals(_profileAndStereotypeNameWithTvSeparatorRegex.Replace(t.Name, KeyWords.Empty), comparisonFlag)
                              select t;

            return taggedValue;
        }
        
        
        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(IMyNamedElement element, string valueName, StringComparison comparisonFlag)
        {
            // This delegates to the list-based overload with the element's own tagged values.
            return GetTaggedValuesByName(element.OwnedTaggedValues, valueName, comparisonFlag);
        }

        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(IMyStereotype stereotypeInstance, string valueName, StringComparison comparisonFlag)
        {                        
            // Here the stereotype's own OwnedTaggedValues are searched, not those of the element
            // it is applied to.
            return GetTaggedValuesByName(stereotypeInstance.OwnedTaggedValues, valueName, comparisonFlag);
        }

       

        /// <summary>
        /// Returns all tagged values of a stereotypes, regardless whether the tv belongs to the stereotype or any parent stereotype.
        /// </summary>
        /// <param name="stereotypeInstance"></param>
        /// <returns></returns>
        public static IEnumerable<ITaggedValue> GetOwnedTaggedValues(IMyStereotype stereotypeInstance)
        {                                   
            // The prefix is the stereotype's qualified name followed by the tagged-value
            // separator. Appending the separator keeps a stereotype whose name merely begins with
            // another stereotype's name from matching it.
            var stereotypeQualifiedName = stereotypeInstance.QualifiedName + KeyWords.TaggedValueWithStereotypeSeparator;
            // The search runs over the owning element's tagged values, so Owner must be set, and
            // each of those values needs a non-null Name. StartsWith with one string argument uses
            // the current culture's case-sensitive comparison.
            return stereotypeInstance.Owner.OwnedTaggedValues.Where(k => k.Name.StartsWith(stereotypeQualifiedName));
           
        }
        #endregion

        public static IEnumerable<IMyEvent> GetOwnedEvents(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyEvent>();
        }

        public static IEnumerable<IMyPin> GetOwnedPins(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyPin>();
        }

        public static IEnumerable<IMyInputPin> GetOwnedInputPins(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyInputPin>();
        }

        public static IEnumerable<IMyOutputPin> GetOwnedOutputPins(IMyNamedElement owner)
        {
            return owner.OwnedElements.OfType<IMyOutputPin>();
        }


        /// <summary>
        /// Workaround, because missing generic extension
        /// </summary>
        public static IEnumerable<IMyControlFlow> OutgoingControlFlows(this IMyActivityNode owner)
        {
            // Only control flows are kept, so object flows and other edge kinds in Outgoings are
            // dropped.
            return owner.Outgoings.OfType<IMyControlFlow>();
        }
        /// <summary>
        /// Workaround, because missing generic extension
        /// </summary>
        public static IEnumerable<IMyControlFlow> IncomingControlFlows(this IMyActivityNode owner)
        {
            return owner.Incomings.OfType<IMyControlFlow>();
        }
        /// <summary>
        /// Workaround, because missing generic extension
        /// </summary>
        public static IEnumerable<IMyObjectFlow> OutgoingObjectFlows(this IMyActivityNode owner)
        {
            return owner.Outgoings.OfType<IMyObjectFlow>();
        }
        /// <summary>
        /// Workaround, because missing generic extension
        /// </summary>
        public static IEnumerable<IMyObjectFlow> IncomingObjectFlows(this IMyActivityNode owner)
        {
            return owner.Incomings.OfType<IMyObjectFlow>();
        }
        public static IEnumerable<IMyParameter> ParametersOfDirections(this IParameterOwner owner, params ParameterDirectionKinds[] parameterDirectionKinds)
        {
            // If no direction kinds are passed, the params array is empty, Contains never
            // succeeds, and the result is empty.
            return owner.OwnedParameters.Where(k => parameterDirectionKinds.Contains(k.Direction));
        }
        public static IEnumerable<T> WithStereotype<T>(this IEnumerable<T> elements, string stereotype, StringComparison comparison = StringComparison.InvariantCultureIgnoreCase) where T : IMyNamedElementExt
        {
            // By default the stereotype test ignores case using invariant culture, unless the
            // caller supplies another comparison.
            return elements.Where(k => k.HasStereotype(stereotype, comparison));
        }
        public static IEnumerable<T> WithoutStereotype<T>(this IEnumerable<T> elements, string stereotype, StringComparison comparison = StringComparison.InvariantCultureIgnoreCase) where T : IMyNamedElementExt
        {
            return elements.Where(k => !k.HasStereotype(stereotype, comparison));
        }
        public static IMyNamedElement GetConnectedElement(this IConnectable element, IConnection connection)
        {
            // The connection must be one of the element's own Connections, otherwise an
            // ArgumentException is thrown before any end is read.
            if (!element.Connections.Contains(connection))
            {
                throw new System.ArgumentException();
            }
            // Ends are compared by reference, because interfaces cannot overload the != operator.
            // In a connection where both ends point at the element, no other end is found.
            var otherEnd = connection.OwnedEnds.FirstOrDefault(k => k.ConnectedElement != element);
            if (otherEnd != null)
            {
                // The result is null when the other end's element does not implement
                // IMyNamedElement.
                return otherEnd.ConnectedElement as IMyNamedElement;
            }
            return null;
        }
         /// <summary>
        /// Gets elements owned by a loop node that have a given loop node group kind.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="ownedElementGroupKind">Group kind.</param>
        /// <returns>Elements having the searched container group kind.</returns>
        public static IEnumerable<T> GetOwnedElementByOwnedElementGroupKind<T>(this IMyLoopNode element, OwnedElementGroupKind ownedElementGroupKind) 
            where T : IMyNamedElement
        {
            // The tagged value name is built by placing the tagged-value separator before the
            // enum's type name. The group kind is therefore stored under a name derived from
            // OwnedElementGroupKind.
            var groupKindName = KeyWords.TaggedValueWithStereotypeSeparator + typeof(OwnedElementGroupKind).Name;

            // An element qualifies only if that tagged value occurs exactly once. Its Value is
            // then parsed without regard to case into OwnedElementGroupKind and compared with the
            // requested kind. Elements with the tag missing or repeated are skipped without error.
            // A value that is not a valid enum name or number makes Enum.Parse throw during
            // enumeration.
            return from ownedElement in element.OwnedElements.OfType<T>()
                   where ownedElement.HasTaggedValue(groupKindName) == TaggedValueAvailabilityTypes.Once &&
                         ((OwnedElementGroupKind)Enum.Parse(typeof (OwnedElementGroupKind), ownedElement.GetTaggedValueByName(groupKindName).First().Value, true))
                                   .Equals(ownedElementGroupKind)
                   select ownedElement;
        }

    }
}
