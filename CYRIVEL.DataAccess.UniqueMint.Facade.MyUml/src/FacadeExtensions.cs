using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.DiagramInterchange;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Components;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.InformationFlows;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
	/// <summary>
	/// Convenience extensions for the facades
	/// </summary>
	public static class FacadeExtensions
	{
		/// <summary>
		/// Minimum comment box size in pixels; AutosizeComment and AttachComments never make a
		/// comment smaller than this.
		/// </summary>
		private const int MIN_COMMENT_HEIGHT = 32;
		private const int MIN_COMMENT_WIDTH = 150;
		/// <summary>
		/// Connector start position used when the sequence diagram has no lifeline node that is not
		/// a property.
		/// </summary>
		private const int DEFAULT_TOP = -50;
		private const int LIFE_LINE_ELEMENT_HEIGHT = 50;
		private const int LIFE_LINE_PROPERTY_HEIGHT = 24;
		/// <summary>
		/// Added to every connector step in RecreateVerticalConnectorPositions, so a waypoint
		/// offset of 35 gives a step of zero.
		/// </summary>
		private const int ZERO_DELTA = -35;
		private const int SELF_CONNECTOR_HEIGHT = 15;

		/// <summary>
		/// Sizes are in pixels so measured text maps directly onto diagram coordinates.
		/// </summary>
		private static readonly Font _font8 = new Font("Tahoma", 8, GraphicsUnit.Pixel);
		private static readonly Font _font10 = new Font("Tahoma", 10, GraphicsUnit.Pixel);
		/// <summary>
		/// A 1x1 bitmap only provides a Graphics to measure text with. It is shared, so every use
		/// must go through the lock in GetTextSize.
		/// </summary>
		private static readonly Graphics _graphics = Graphics.FromImage(new Bitmap(1, 1));
		/// <summary>
		/// Captures the digits after the first '[' in a waypoint string, for example "12" in "[12".
		/// A comma list such as "[10,20" is captured as a whole.
		/// </summary>
		private static readonly Regex _syValueRegex = new Regex(@"\[(\d+(,\d+)*)", RegexOptions.Compiled);

		/// <summary>
		/// Casts the specified instance; optionally raises an exception with detailed information
		/// instead of <see cref="InvalidCastException"/>.
		/// </summary>
		/// <typeparam name="T">The target type</typeparam>
		/// <param name="i">The instance</param>
		/// <returns>An instance of the target type</returns>
		private static T Cast<T>(this IMyNamedElement i) where T : class
		{
			if (i == null) throw new ArgumentNullException(Values.ArgumentNull_Type);

			try
			{
				return (T)i;
			}
			catch (InvalidCastException)
			{
				throw new ElementNotResolvedException(((MyNamedElement)i).InternalIntermediateObject.Identifier, new MetaInfo(), typeof(T));
			}
		}

		/// <summary>
		/// Adds an owned member with the specified property kind to the specified classifier.
		/// </summary>
		/// <param name="i">The owning classifier</param>
		/// <param name="j">The owned member</param>
		/// <param name="k">The owned member's property kind</param>
		/// <seealso cref="PropertyKinds"/>
		private static void AddOwnedMember(IMyNamedElement i, IMyProperty j, PropertyKinds k)
		{
			if (i == null) throw new ArgumentNullException(Values.ArgumentNull_Type);

			var property = j.Cast<MyProperty>();
			// A property with no stored kind is accepted whatever k is.
			if (property.InternalIntermediateObject.GetProperty(Values.PropertyKind_Type, Values.Property_Type) != null)
			{
				if (property.PropertyKind != PropertyKinds.None)
				{
					if (property.PropertyKind != k)
					{
						throw new InvalidPropertyValueException(
							Values.PropertyKind_Type,
							property.PropertyKind.ToInvariantString(),
							k.ToInvariantString(),
							property.InternalIntermediateObject.Identifier,
							property.InternalIntermediateObject.MetaInfo);
					}
				}
			}
			// Owner is set before the kind, so both are set only when the check above passes.
			property.Owner = i;
			property.PropertyKind = k;
		}

		/// <summary>
		/// Adds the specified property as attribute of this classifier.
		/// </summary>
		/// <param name="classifier">The classifier</param>
		/// <param name="property">The attribute</param>
		/// <remarks>
		/// Sets <paramref name="property"/>'s owner property to this classifier and its
		/// <see cref="MyProperty.PropertyKind"/> property to
		/// <see cref="PropertyKinds.Attribute"/>
		/// </remarks>
		public static void AddAttribute(this IMyClassifier classifier, IMyProperty property)
		{
			AddOwnedMember(classifier, property, PropertyKinds.Attribute);
		}

		/// <summary>
		/// Adds the specified property as provided interface of this classifier.
		/// </summary>
		/// <param name="classifier">The classifier</param>
		/// <param name="property">The provided interface</param>
		/// <remarks>
		/// Sets <paramref name="property"/>'s owner property to this classifier and its
		/// <see cref="MyProperty.PropertyKind"/> property to
		/// <see cref="PropertyKinds.ProvidedInterface"/>
		/// </remarks>
		public static void AddProvidedInterface(this IMyClassifier classifier, IMyProperty property)
		{
			AddOwnedMember(classifier, property, PropertyKinds.ProvidedInterface);
		}

		/// <summary>
		/// Adds the specified property as required interface of this classifier.
		/// </summary>
		/// <param name="classifier">The classifier</param>
		/// <param name="property">The required interface</param>
		/// <remarks>
		/// Sets <paramref name="property"/>'s owner property to this classifier and its
		/// <see cref="MyProperty.PropertyKind"/> property to
		/// <see cref="PropertyKinds.RequiredInterface"/>
		/// </remarks>
		public static void AddRequiredInterface(this IMyClassifier classifier, IMyProperty property)
		{
			AddOwnedMember(classifier, property, PropertyKinds.RequiredInterface);
		}

		/// <summary>
		/// Adds the specified property as provided interface of this port.
		/// </summary>
		/// <param name="port">The port</param>
		/// <param name="property">The provided interface</param>
		/// <remarks>
		/// Sets <paramref name="property"/>'s owner property to this port and its
		/// <see cref="MyProperty.PropertyKind"/> property to
		/// <see cref="PropertyKinds.ProvidedInterface"/>
		/// </remarks>
		public static void AddProvidedInterface(this IMyPort port, IMyProperty property)
		{
			AddOwnedMember(port, property, PropertyKinds.ProvidedInterface);
		}

		/// <summary>
		/// Adds the specified property as required interface of this port.
		/// </summary>
		/// <param name="port">The port</param>
		/// <param name="property">The required interface</param>
		/// <remarks>
		/// Sets <paramref name="property"/>'s owner property to this port and its
		/// <see cref="MyProperty.PropertyKind"/> property to
		/// <see cref="PropertyKinds.RequiredInterface"/>
		/// </remarks>
		public static void AddRequiredInterface(this IMyPort port, IMyProperty property)
		{
			AddOwnedMember(port, property, PropertyKinds.RequiredInterface);
		}

		/// <summary>
		/// Adds a trigger to this transition.
		/// </summary>
		/// <param name="transition">The transition</param>
		/// <param name="trigger">The trigger that will cause the transition to fire</param>
		public static void AddTrigger(this IMyTransition transition, IMyTrigger trigger)
		{
			transition.Cast<MyTransition>().AddReference(Values.Trigger_Type, trigger);
		}

		/// <summary>
		/// Adds the property as a part of this classifier, with the same owner and kind rules as
		/// AddAttribute.
		/// </summary>
		public static void AddPart(this IMyClassifier classifier, IMyProperty property)
		{
			AddOwnedMember(classifier, property, PropertyKinds.Part);
		}

		/// <summary>
		/// Adds the specified port to the set of ports of this classifier.
		/// </summary>
		/// <param name="classifier">The classifier</param>
		/// <param name="port">
		/// The <see cref="IMyPort"/> instance to add to the classifier's ports
		/// </param>
		public static void AddPort(this IMyClassifier classifier, IMyPort port)
		{
			if (classifier == null) throw new ArgumentNullException(Values.ArgumentNull_Classifier);
			if (port == null) throw new ArgumentNullException(Values.ArgumentNull_Port);

			port.Owner = classifier;
		}

		/// <summary>
		/// Creates in the model the two properties that keep track of the ends of the
		/// specified connection.
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <param name="node0">The first graph node</param>
		/// <param name="node1">The second graph node</param>
		/// <exception cref="ArgumentNullException">
		/// if <paramref name="connection"/> is null
		/// </exception>
		private static void Associate(this IConnection connection, IMyNamedElement node0, IMyNamedElement node1)
		{
			if (connection == null) throw new ArgumentNullException(Values.ArgumentNull_Connection);

			var namedElement = connection as IMyNamedElement;
			if (namedElement == null) throw new Exception(Values.NotSupported_NotModelOwnable);

			var connector = namedElement.Cast<MyNamedElement>();
			// Both node casts assume MyNamedElement. Any other implementation fails here with
			// InvalidCastException.
			connector.Repository.AddReference(connector.InternalIntermediateObject.Identifier, Values.Child0_Type, ((MyNamedElement)node0).InternalIntermediateObject.Identifier);
			connector.Repository.AddReference(connector.InternalIntermediateObject.Identifier, Values.Child1_Type, ((MyNamedElement)node1).InternalIntermediateObject.Identifier);
			// The first node becomes the owner of the connection.
			connector.Owner = node0;

			var factory = namedElement.OwningFactory as IUniqueMintFactory;
			if (factory == null) throw new Exception(Values.NotSupported_NotImplemented); // this cast should succeed: we want to hide the interfaces of the uml-extensions layer

			var guid0 = GuidGenerator.GetGuid(Values.GuidPostFix0_Type, namedElement.Guid);
			var guid1 = GuidGenerator.GetGuid(Values.GuidPostFix1_Type, namedElement.Guid);
			MyProperty property0, property1;
			// Associations get plain properties marked as association ends. Every other connection
			// kind gets connector ends.
			if (connection is IMyAssociation)
			{
				property0 = factory.CreateNewModelObject<IMyProperty>(namedElement.Guid, guid0) as MyProperty;
				property1 = factory.CreateNewModelObject<IMyProperty>(namedElement.Guid, guid1) as MyProperty;

				property0.PropertyKind = PropertyKinds.AssociationEnd;
				property1.PropertyKind = PropertyKinds.AssociationEnd;
			}
			else
			{
				property0 = factory.CreateNewModelObject<IMyConnectorEnd>(namedElement.Guid, guid0) as MyProperty;
				property1 = factory.CreateNewModelObject<IMyConnectorEnd>(namedElement.Guid, guid1) as MyProperty;
			}

			if (property0 == null) throw new Exception(Values.NotSupported_NotImplemented);
			if (property1 == null) throw new Exception(Values.NotSupported_NotImplemented);

			// For directed connections only the target end (node1) is navigable. Association ends
			// keep the factory default.
			if (!(connection is IMyAssociation))
			{
				property0.IsNavigable = false;
				property1.IsNavigable = true;
			}

			// Each end references its node three ways: as child, as type, and through the
			// association link back to the connection.
			property0.SetInfoTag(Values.VersionInfoTag_Type, Values.VersionInfoTagValue_Type);
			property0.Repository.AddReference(property0.InternalIntermediateObject.Identifier, Values.Child0_Type, ((MyNamedElement)node0).InternalIntermediateObject.Identifier);
			property0.Repository.AddReference(property0.InternalIntermediateObject.Identifier, Values.Type, ((MyNamedElement)node0).InternalIntermediateObject.Identifier);
			property0.Repository.AddReference(property0.InternalIntermediateObject.Identifier, Values.Association_Type, (Identifier)namedElement.Guid);

			property1.SetInfoTag(Values.VersionInfoTag_Type, Values.VersionInfoTagValue_Type);
			property1.Repository.AddReference(property1.InternalIntermediateObject.Identifier, Values.Child0_Type, ((MyNamedElement)node1).InternalIntermediateObject.Identifier);
			property1.Repository.AddReference(property1.InternalIntermediateObject.Identifier, Values.Type, ((MyNamedElement)node1).InternalIntermediateObject.Identifier);
			property1.Repository.AddReference(property1.InternalIntermediateObject.Identifier, Values.Association_Type, (Identifier)namedElement.Guid);
		}

		/// <summary>
		/// Sets the connected elements.
		/// </summary>
		/// <param name="connector">The connector.</param>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		public static void SetConnectedElements(this IMyConnector connector, IConnectable source, IConnectable target)
		{
			connector.Associate(source as IMyNamedElement, target as IMyNamedElement);
		}

		/// <summary>
		/// Sets the connected elements.
		/// </summary>
		/// <param name="transition">The transition.</param>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		public static void SetConnectedElements(this IMyTransition transition, IMyVertex source, IMyVertex target)
		{
			transition.Associate(source, target);
		}

		/// <summary>
		/// Sets the connected elements.
		/// </summary>
		/// <param name="activityEdge">The activity edge.</param>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		public static void SetConnectedElements(this IMyActivityEdge activityEdge, IMyActivityNode source, IMyActivityNode target)
		{
			activityEdge.Associate(source, target);
		}

		/// <summary>
		/// Sets the connected elements.
		/// </summary>
		/// <param name="directedRelationship">The directed relationship.</param>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		public static void SetConnectedElements(this IMyDirectedRelationship directedRelationship, IConnectable source, IConnectable target)
		{
			directedRelationship.Associate(source as IMyNamedElement, target as IMyNamedElement);
		}

		/// <summary>
		/// Sets the connected elements.
		/// </summary>
		/// <param name="association">The association.</param>
		/// <param name="connectedElements">The connected elements.</param>
		public static void SetConnectedElements(this IMyAssociation association, params IConnectable[] connectedElements)
		{
			if (association == null) throw new ArgumentNullException(Values.ArgumentNull_Association);
			if (connectedElements == null) throw new ArgumentNullException(Values.ArgumentNull_ConnectedElements);

			// Two ends go through Associate. Three or more ends create one property per element
			// here, and fewer than two throw.
			if (connectedElements.Count() < 2) throw new Exception(Values.NotSupported_AssociationLessThan2Ends);

			if (connectedElements.Count() == 2)
			{
				var node0 = connectedElements[0];
				var node1 = connectedElements[1];

				var connectedElement0 = node0 as IMyNamedElement;
				if (connectedElement0 == null) throw new Exception(Values.NotSupported_DoesNotInheritIMyNamedElement);

				var connectedElement1 = node1 as IMyNamedElement;
				if (connectedElement1 == null) throw new Exception(Values.NotSupported_DoesNotInheritIMyNamedElement);

				association.Associate(connectedElement0, connectedElement1);
			}
			else
			{
				var factory = association.OwningFactory as IUniqueMintFactory;
				if (factory == null) throw new Exception(Values.NotSupported_NotImplemented); // this cast should succeed: we want to hide the interfaces of the uml-extensions layer

				foreach (var node in connectedElements)
				{
					var connectedElement = node as IMyNamedElement;
					if (connectedElement == null) throw new Exception(Values.NotSupported_NotModelOwnable);

					// A random postfix makes each end GUID unique even when the same element is
					// passed twice. The postfix is stored as an info tag so the GUID can be traced
					// back.
					var guidPostFix = Guid.NewGuid().ToString(Values.GuidFormat_Type);
					var guid = GuidGenerator.GetGuid(Values.AssociationEndGuid_Type, guidPostFix, connectedElement.Guid);
					var property = factory.CreateNewModelObject<IMyProperty>(Values.Property_Type, guid) as MyProperty;

					if (property == null) throw new Exception(Values.NotSupported_NotImplemented);

					property.Owner = association;
					property.Repository.AddReference(property.InternalIntermediateObject.Identifier, Values.Association_Type, association.Cast<MyNamedElement>().InternalIntermediateObject.Identifier);
					property.Repository.AddReference(property.InternalIntermediateObject.Identifier, Values.Owner_Type, association.Cast<MyNamedElement>().InternalIntermediateObject.Identifier);
					property.Repository.AddReference(property.InternalIntermediateObject.Identifier, Values.Type, connectedElement.Cast<MyNamedElement>().InternalIntermediateObject.Identifier);
					property.Repository.AddReference(property.InternalIntermediateObject.Identifier, Values.Child0_Type, connectedElement.Cast<MyNamedElement>().InternalIntermediateObject.Identifier);
					property.SetInfoTag(Values.VersionInfoTag_Type, Values.VersionInfoTagValue_Type);
					property.SetInfoTag(Values.GuidPostFix0_Type, guidPostFix);

					// The tag update returns a new intermediate object, which must be re-added to
					// the repository for the change to persist.
					var nodeProperty = property.InternalIntermediateObject.AddOrUpdateTag(Values.TypeTag_Type, Values.VersionInfoTagValue_Type);
					property.Repository.AddObject(nodeProperty);
				}
			}
		}

		/// <summary>
		/// Marks as nesting.
		/// </summary>
		/// <param name="dependency">The dependency.</param>
		public static void MarkAsNesting(this IMyDependency dependency)
		{
			dependency.Cast<MyDependency>().AddStereotype(Values.StereotypeNameNesting_DataType);
		}

		/// <summary>
		/// Gets the owned end that is connected to the specified element.
		/// </summary>
		/// <param name="connection">The connection</param>
		/// <param name="element">The element</param>
		/// <returns>The owned end that is connected to the specified element</returns>
		public static IMyProperty GetOwnedEndByElement(this IConnection connection, IMyNamedElement element)
		{
			if (connection == null) throw new ArgumentNullException(Values.ArgumentNull_Connection);
			// Matches by GUID, so an element seen through a different wrapper instance still
			// matches. Returns null when no end matches or the match is not an IMyProperty.
			return connection.OwnedEnds.FirstOrDefault(c =>
			{
				var namedElement = c.ConnectedElement as IMyNamedElement;
				return namedElement != null && ((IModelObject)namedElement).Guid == ((IModelObject)element).Guid;
			}) as IMyProperty;
		}

		/// <summary>
		/// Adds a conveyed item to the information flow.
		/// </summary>
		/// <param name="informationFlow"></param>
		/// <param name="conveyedItem"></param>
		public static void AddConveyedItem(this IMyInformationFlow informationFlow, IMyNamedElement conveyedItem)
		{
			var guScrInformationFlow = informationFlow.Cast<MyInformationFlow>();
			guScrInformationFlow.Repository.AddReference(
				guScrInformationFlow.InternalIntermediateObject.Identifier,
				Values.ConveyedItem_Type,
				((MyNamedElement)conveyedItem).InternalIntermediateObject.Identifier);
		}

		/// <summary>
		/// Realizes the information flow.
		/// </summary>
		/// <param name="relationship">The relationship</param>
		/// <param name="informationFlow">The information flow.</param>
		public static void RealizeInformationFlow(this IMyRelationship relationship, IMyInformationFlow informationFlow)
		{
			var realizingClassifier = relationship.Cast<MyRelationship>();
			var informationFlowIn = informationFlow.Cast<MyInformationFlow>();
			// The reference is added only if it is missing, so calling this repeatedly never
			// creates duplicate realizations.
			if (!realizingClassifier.Repository
				.GetOutReferences(realizingClassifier.InternalIntermediateObject.Identifier, Values.Realizations_Type)
				.Select(outRef => outRef.Target)
				.Contains(informationFlowIn.InternalIntermediateObject.Identifier))
			{
				realizingClassifier.Repository.AddReference(
					realizingClassifier.InternalIntermediateObject.Identifier,
					Values.Realizations_Type,
					informationFlowIn.InternalIntermediateObject.Identifier);
			}
		}

		/// <summary>
		/// Clears the waypoints.
		/// </summary>
		/// <param name="graphEdge">The graph edge.</param>
		public static void ClearWaypoints(this IMyGraphEdge graphEdge)
		{
			var myGraphEdge = graphEdge.Cast<MyGraphEdge>();
			// Resets the waypoint tag and stores the returned object back, because the
			// intermediate object is updated by returning a new instance.
			var objectIn = myGraphEdge.InternalIntermediateObject.AddOrUpdateTag(Values.Waypoints_Type, Values.VersionInfoTagValue_Type);
			myGraphEdge.Repository.AddObject(objectIn);
		}

		/// <summary>
		/// Adds the waypoint.
		/// </summary>
		/// <param name="graphEdge">The graph edge.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		public static void AddWaypoint(this IMyGraphEdge graphEdge, double x, double y)
		{
			var myGraphEdge = graphEdge.Cast<MyGraphEdge>();
			var waypointsTag = myGraphEdge.InternalIntermediateObject.GetTag(Values.Waypoints_Type);
			// When no waypoint tag exists yet, an empty base value is used, so the first waypoint
			// starts a fresh list.
			if (waypointsTag.Value == null)
			{
				waypointsTag = IntermediateTag.Create(Values.Type, Values.VersionInfoTagValue_Type);
			}
			// Waypoints are stored as one string, with each call appending one formatted x/y pair.
			var myGraphEdgeIn = myGraphEdge.InternalIntermediateObject.AddOrUpdateTag(Values.Waypoints_Type, waypointsTag.Value + string.Format(Values.WaypointValues_Type, x, y));
			myGraphEdge.Repository.AddObject(myGraphEdgeIn);
		}

		/// <summary>
		/// Adds the redefined property to the specified property.
		/// </summary>
		/// <param name="property">The property</param>
		/// <param name="redefinedProperty">The redefined property</param>
		/// <exception cref="System.ArgumentNullException">if <paramref name="redefinedProperty"/> is null</exception>
		public static void AddRedefinedProperty(this IMyProperty property, IMyProperty redefinedProperty)
		{
			if (redefinedProperty == null) throw new ArgumentNullException(Values.ArgumentNull_RedefinedProperty);
			var prop = property.Cast<MyProperty>();
			prop.Repository.AddReference(prop.InternalIntermediateObject.Identifier,
				Values.RedefinedProperties_Type,
				(Identifier)((IModelObject)redefinedProperty).Guid);
		}

		/// <summary>
		/// Removes the specifed property from the specified property.
		/// </summary>
		/// <param name="property">The property</param>
		/// <param name="redefinedPropertyToRemove">The redefined property to remove</param>
		/// <exception cref="System.ArgumentNullException">if <paramref name="redefinedPropertyToRemove"/> is null</exception>
		public static void RemoveRedefinedProperty(this IMyProperty property, IMyProperty redefinedPropertyToRemove)
		{
			if (redefinedPropertyToRemove == null) throw new ArgumentNullException(Values.ArgumentNull_RedefinedPropertyToRemove);
			var prop = property.Cast<MyProperty>();
			// The source is addressed by the property GUID, which AddRedefinedProperty uses as the
			// same identifier.
			prop.Repository.DeleteReference(
				(Identifier)((IModelObject)property).Guid,
				Values.RedefinedProperties_Type,
				(Identifier)((IModelObject)redefinedPropertyToRemove).Guid);
		}

		/// <summary>
		/// Adds the specifed property to the specified property.
		/// </summary>
		/// <param name="property">The property</param>
		/// <param name="subsettedProperty">The subsetted property</param>
		/// <exception cref="System.ArgumentNullException">if <paramref name="subsettedProperty"/> is null</exception>
		public static void AddSubsettedProperty(this IMyProperty property, IMyProperty subsettedProperty)
		{
			if (subsettedProperty == null) throw new ArgumentNullException(Values.ArgumentNull_SubsettedProperty);
			var myProperty = property.Cast<MyProperty>();
			myProperty.Repository.AddReference(myProperty.InternalIntermediateObject.Identifier,
				Values.SubsettedProperties_Type,
				(Identifier)((IModelObject)subsettedProperty).Guid);
		}

		/// <summary>
		/// Removes the specifed property from the specified property.
		/// </summary>
		/// <param name="property">The property</param>
		/// <param name="subsettedPropertyToRemove">The subsetted property to remove</param>
		/// <exception cref="System.ArgumentNullException">if <paramref name="subsettedPropertyToRemove"/> is null</exception>
		public static void RemoveSubsettedProperty(this IMyProperty property, IMyProperty subsettedPropertyToRemove)
		{
			if (subsettedPropertyToRemove == null) throw new ArgumentNullException(Values.ArgumentNull_SubsettedPropertyToRemove);
			var myProperty = property.Cast<MyProperty>();
			myProperty.Repository.DeleteReference(
				(Identifier)((IModelObject)property).Guid,
				Values.SubsettedProperties_Type,
				(Identifier)((IModelObject)subsettedPropertyToRemove).Guid);
		}

		/// <summary>
		/// Assigns a connector to the specified diagram.
		/// </summary>
		/// <param name="connector">The connector</param>
		/// <param name="diagram">The diagram that the connector is assigned to</param>
		/// <exception cref="FacadeElementException">
		/// if the connector has already been assigned to another diagram
		/// </exception>
		public static void SetDiagram(this IMyConnector connector, IMyDiagram diagram)
		{
			if (diagram == null) throw new ArgumentNullException(Values.ArgumentNull_Diagram);
			var connectorIn = connector.Cast<MyNamedElement>();
			// Any existing owning-diagram reference counts as an earlier assignment.
			if (!String.IsNullOrEmpty(connectorIn.Repository
				.GetOutReferences(connectorIn.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type)
				.Select(outRef => outRef.Target.Id).FirstOrDefault())
			) throw new FacadeElementException(Values.AlreadyAssimilated_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);

			connectorIn.Repository.AddReference(connectorIn.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type, ((MyDiagram)diagram).InternalIntermediateObject.Identifier);
			var connectorIntermediateObject = connectorIn.InternalIntermediateObject.AddOrUpdateTag(Values.OwningDiagramGuid_Type, ((IModelObject)diagram).Guid);

			connectorIn.Repository.AddObject(connectorIntermediateObject);
		}

		/// <summary>
		/// Attaches a message to this connector.
		/// </summary>
		/// <param name="connector">
		/// The connector to which the new message is attached</param>
		/// <returns>
		/// A newly created messsage that is attached to the specified connector</returns>
		/// <exception cref="FacadeElementException">
		/// <para>
		/// if no parent diagram is found</para>
		/// <para>
		/// or</para>
		/// <para>
		/// if the parent diagram found is null</para>
		/// <para>
		/// or</para>
		/// <para>
		/// if the parent diagram is not a sequence diagram</para>
		/// </exception>
		public static IMyMessage AttachMessage(this IMyConnector connector)
		{
			var connectorIn = connector.Cast<MyNamedElement>();

			var diagramGuid = connectorIn.Repository.GetOutReferences(
				connectorIn.InternalIntermediateObject.Identifier,
				groupName: Values.OwningDiagram_Type)
				.Select(outRef => outRef.Target.Id)
				.FirstOrDefault();

			if (String.IsNullOrEmpty(diagramGuid))
			{
				throw new FacadeElementException(Values.NotAssigned_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}

			var diagram = connectorIn.OwningFactory.GetModelObjectByGuid(diagramGuid) as IMyDiagram;

			if (diagram == null)
			{
				throw new FacadeElementException(Values.ParentNotFound_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}
			if (diagram.DiagramType != DiagramTypes.Sequence)
			{
				throw new FacadeElementException(Values.NotSupportedParentType_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}

			// there is no way to cast IFactory to IUniqueMintFactory from within this project
			var guid = GuidGenerator.GetGuid(Values.GuidPostFix2_Type, connectorIn.Guid);
			// The message copies its name and value properties from the connector's own
			// intermediate object.
			var message = connectorIn.InternalIntermediateObject;

			var metaInfoBuilder = new MetaInfoBuilder();
			var messageBuilder = new IntermediateObjectBuilder(metaInfoBuilder, Identifier.Create(guid));
			messageBuilder.AddOrUpdateProperty(Values.Property_Type, Values.NewMessageName_Type, message.GetPropertyValue(Values.Property_Type, Values.NewMessageName_Type, Values.Type));
			messageBuilder.AddOrUpdateProperty(Values.PropertyType_Type, Values.ValueKind_Type, message.GetPropertyValue(Values.PropertyType_Type, Values.ValueKind_Type, Values.Type));
			messageBuilder.AddOrUpdateProperty(Values.PropertyValue_Type, Values.ValueKind_Type, message.GetPropertyValue(Values.ValueKind_Type, Values.ValueKind_Type, Values.Type));
			messageBuilder.AddOrUpdateProperty(Values.PropertyType2_Type, Values.NewMessageName_Type, message.GetPropertyValue(Values.ValueKind2_Type, Values.ValueKind_Type, Values.Type));
			messageBuilder.AddOrUpdateProperty(Values.PropertyValue2_Type, Values.NewMessageName_Type, Values.Type);
			messageBuilder.AddOrUpdateProperty(Values.Visibility_Type, Values.NewMessageName_Type, VisibilityKinds.Public.ToInvariantString());
			messageBuilder.AddOrUpdateProperty(Values.ViewPropertyValueWrapper_Type, Values.NewMessageName_Type, MessageSorts.SynchCall.ToInvariantString());
			metaInfoBuilder.AddOrUpdateInfoTag(Values.Version_Type, Values.VersionInfoTagValue_Type);
			metaInfoBuilder.AddOrUpdateInfoTag(Values.VersionInfoTag_Type, Values.VersionInfoTagValue_Type);
			metaInfoBuilder.SetUmlType(AllUmlTypes.Message);

			// The message object must exist in the repository before the reference to the
			// connector is added, and before the factory lookup can find it.
			connectorIn.Repository.AddObject(messageBuilder.ToIntermediateObject());

			connectorIn.Repository.AddReference(messageBuilder.Identifier, Values.NewMessageType_Type, message.Identifier);
			return connector.OwningFactory.GetModelObjectByGuid(guid) as IMyMessage;
		}

		/// <summary>
		/// Sets the vertical position of a connector to the vertical position of another connector.
		/// </summary>
		/// <param name="connector">
		/// The connector that shall be adjusted to the vertical position the other connector</param>
		/// <param name="refConnector">
		/// The connector whose vertical position <paramref name="connector"/> shall be adjusted to</param>
		/// <param name="intermediateRepository">The intermediate repository.</param>
		/// <remarks>
		/// Both connectors must belong to the same sequence diagram.
		/// </remarks>
		/// <exception cref="FacadeElementException">
		/// <para>
		/// if no parent diagram is found</para>
		/// <para>
		/// or</para>
		/// <para>
		/// if the parent diagram found is null</para>
		/// <para>
		/// or</para>
		/// <para>
		/// if the parent diagram is not a sequence diagram</para>
		/// </exception>
		public static void SetVerticalPositionSameAs(this IMyConnector connector, IMyConnector refConnector,
			IModelView intermediateRepository)
		{
			var connectorIn = connector.Cast<MyConnector>();
			var refConnectorIn = refConnector.Cast<MyConnector>();
			// Aligning a connector with itself does nothing.
			if (connectorIn.Guid == refConnectorIn.Guid) return;

			var diagramGuid = connectorIn.Repository.GetOutReferences(
				connectorIn.InternalIntermediateObject.Identifier,
				groupName: Values.OwningDiagram_Type)
				.Select(outRef => outRef.Target.Id)
				.FirstOrDefault();

			if (String.IsNullOrEmpty(diagramGuid))
			{
				throw new FacadeElementException(Values.NotAssigned_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}

			var diagram = connectorIn.OwningFactory.GetModelObjectByGuid(diagramGuid) as IMyDiagram;
			if (diagram == null)
			{
				throw new FacadeElementException(Values.ParentNotFound_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}
			if (diagram.DiagramType != DiagramTypes.Sequence)
			{
				throw new FacadeElementException(Values.NotSupportedParentType_Type, connectorIn.InternalIntermediateObject.Identifier, connectorIn.InternalIntermediateObject.MetaInfo);
			}

			var transformedDiagram = diagram.Cast<MyDiagram>();
			// Numbering is normalised first, so the numbers read below are contiguous.
			transformedDiagram.RecreateConnectorSequenceNumbers();

			int seqNo;
			// A missing or non-numeric sequence number reads as 0.
			int.TryParse(connector.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out seqNo);

			int refSeqNo;
			int.TryParse(refConnector.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out refSeqNo);

			int firstSeqNo = seqNo < refSeqNo ? seqNo : refSeqNo;
			int lastSeqNo = seqNo < refSeqNo ? refSeqNo : seqNo;

			// Connectors in the half-open range (first, last] are shifted. For example, seqNo 5
			// and refSeqNo 2 select numbers 3 to 5.
			var transformedDiagramConnectorsBetween = transformedDiagram.Repository
				.GetInReferences(transformedDiagram.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type)
				.Select(inRef => transformedDiagram.OwningFactory.GetModelObjectByGuid(inRef.Source.Id)).OfType<IMyConnector>()
				.Select(c => Tuple.Create(c, c.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault()))
				.Select(t => { int value; int.TryParse(t.Item2, out value); return Tuple.Create(t.Item1, value); })
				.Where(t => firstSeqNo < t.Item2 && t.Item2 <= lastSeqNo).OrderBy(t => t.Item2);

			// A connector that already directly follows the reference keeps its number.
			if (seqNo != refSeqNo + 1)
			{
				// Moving up: for seqNo 5 and ref 2, numbers 3 to 5 become 4 to 6, then the
				// connector is set to 3. Moving down: for seqNo 2 and ref 5, numbers 3 to 5 become
				// 2 to 4, and the connector takes 5.
				if (seqNo > refSeqNo)
				{
					foreach (var pair in transformedDiagramConnectorsBetween)
					{
						pair.Item1.AddOrUpdateTaggedValue(Values.ConnectorSequenceNumber_Type, (pair.Item2 + 1).ToInvariantString());
					}
					connector.AddOrUpdateTaggedValue(Values.ConnectorSequenceNumber_Type, (refSeqNo + 1).ToInvariantString());
				}
				else
				{
					foreach (var pair in transformedDiagramConnectorsBetween)
					{
						pair.Item1.AddOrUpdateTaggedValue(Values.ConnectorSequenceNumber_Type, (pair.Item2 - 1).ToInvariantString());
					}
					connector.AddOrUpdateTaggedValue(Values.ConnectorSequenceNumber_Type, refSeqNo.ToInvariantString());
				}
			}

			var wpSrc = connector.GetTaggedValueByName(Values.DiagramWaypoints_Type, Values.StereotypeName_Type).Select(c => c.Value).FirstOrDefault();
			var srcOffset = ParseDiagramWaypoints(wpSrc);

			var wpRef = refConnector.GetTaggedValueByName(Values.DiagramWaypoints_Type, Values.StereotypeName_Type).Select(c => c.Value).FirstOrDefault();
			var refOffset = ParseDiagramWaypoints(wpRef);

			// The moved connector gets the standard offset of 35. If the reference already had 35,
			// it takes the connector's former offset, so the two swap.
			var originalOffset = wpSrc.SetOffset(35);
			connector.AddOrUpdateTaggedValue(Values.DiagramWaypoints_Type, originalOffset);
			if (refOffset == 35)
			{
				originalOffset = wpRef.SetOffset(srcOffset);
				refConnector.AddOrUpdateTaggedValue(Values.DiagramWaypoints_Type, originalOffset);
			}

			RecreateVerticalConnectorPositions(transformedDiagram, intermediateRepository);
		}

		/// <summary>
		/// Returns one entry per connector of a sequence diagram whose two ends both have graph
		/// nodes on it. A connector with fewer than two named ends throws.
		/// </summary>
		private static IEnumerable<ConnectorAndNodes> GetConnectorsAndNodes(this IMyDiagram diagram, IModelView intermediateRepository)
		{
			var transformedDiagram = diagram.Cast<MyDiagram>();
			if (transformedDiagram.DiagramType != DiagramTypes.Sequence)
				throw new FacadeElementException(Values.NotSupportedParent_Type, (Identifier)transformedDiagram.Guid, transformedDiagram.InternalIntermediateObject.MetaInfo);
			var diagramConnectors = intermediateRepository.GetInReferences(transformedDiagram.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type)
				.Select(inRef => transformedDiagram.OwningFactory.GetModelObjectByGuid(inRef.Source.Id))
				.OfType<IMyConnector>();
			var connectorsAndNodes = new List<ConnectorAndNodes>();
			foreach (var c in diagramConnectors)
			{
				var namedElements = c.OwnedEnds.Select(ce => ce.ConnectedElement).OfType<IMyNamedElement>().ToList();
				if (namedElements.Count < 2)
				{
					var tc = c.Cast<MyConnector>();
					throw new FacadeElementException(Values.NotFound_CandidateElement, (Identifier)tc.Guid, tc.InternalIntermediateObject.MetaInfo);
				}
				var connectedNodes = namedElements.Select(e => transformedDiagram.GraphNodes.FirstOrDefault(gn => gn.Element.Guid == e.Guid)).ToList();

				// Connectors with an end that is not drawn on this diagram are skipped, not
				// rejected.
				if (connectedNodes[0] != null && connectedNodes[1] != null)
				{
					var seqNo = c.GetSequenceNumber(Values.ConnectorSequenceNumber_Type);
					connectorsAndNodes.Add(new ConnectorAndNodes(seqNo, c, connectedNodes[0], connectedNodes[1]));
				}
			}
			return connectorsAndNodes;
		}

		private static int GetSequenceNumber(this IMyConnector connector, string tagName)
		{
			int value;
			int.TryParse(connector.GetTaggedValueByName(tagName, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out value);
			return value;
		}

		/// <summary>
		/// Stores the value under the tag name.
		/// </summary>
		private static void SetSequenceNumber(this IMyConnector connector, string tagName, int value)
		{
			connector.AddOrUpdateTaggedValue(tagName, value.ToInvariantString());
		}

		/// <summary>
		/// Open-ended form: covers every sequence number from seqNoStart on, and every node whose
		/// Top is at or below carrierTop.
		/// </summary>
		private static void AdjustSequenceNumbers(
			List<ConnectorAndNodes> connectorsAndNodesLookup, int seqNoStart,
			List<IMyGraphNode> diagramGraphNodes, int carrierTop, int myOffsetDelta)
		{
			AdjustSequenceNumbers(connectorsAndNodesLookup, seqNoStart, int.MaxValue, diagramGraphNodes, carrierTop, int.MinValue, myOffsetDelta);
		}

		/// <summary>
		/// Shifts connectors with seqNoStart &lt;= SeqNo &lt;= seqNoEnd by myOffsetDelta, and
		/// shifts nodes whose Top lies in [carrierBottom, carrierTop]. Y grows upward, so
		/// carrierTop &gt;= carrierBottom.
		/// </summary>
		private static void AdjustSequenceNumbers(
			List<ConnectorAndNodes> connectorsAndNodesLookup, int seqNoStart, int seqNoEnd,
			List<IMyGraphNode> diagramGraphNodes, int carrierTop, int carrierBottom, int myOffsetDelta)
		{
			var firstSqLowerMove = true;

			foreach (var con in connectorsAndNodesLookup)
			{
				if (seqNoStart <= con.SeqNo && con.SeqNo <= seqNoEnd)
				{
					// Only the first connector in range gets its waypoint offset changed. The
					// connectors after it follow through the shifted positions.
					if (firstSqLowerMove)
					{
						var waypoints = con.Connector.GetTaggedValueByName(Values.DiagramWaypoints_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault();
						var offset = ParseDiagramWaypoints(waypoints) + myOffsetDelta;
						con.Connector.AddOrUpdateTaggedValue(Values.DiagramWaypoints_Type, waypoints.SetOffset(offset));
						firstSqLowerMove = false;
					}

					var position = con.Connector.GetSequenceNumber(Values.DiagramWaypointsShifted_Type) + myOffsetDelta;
					con.Connector.SetSequenceNumber(Values.DiagramWaypointsShifted_Type, position);

					position = con.Connector.GetSequenceNumber(Values.DiagramWaypointsShiftedAbsolute_Type) + myOffsetDelta;
					con.Connector.SetSequenceNumber(Values.DiagramWaypointsShiftedAbsolute_Type, position);
				}

				// The connector just after the range gets the opposite offset change, so
				// connectors below the range keep their place.
				if (!firstSqLowerMove)
				{
					if (con.SeqNo == seqNoEnd + 1)
					{
						var waypoints = con.Connector.GetTaggedValueByName(Values.DiagramWaypoints_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault();
						var offset = ParseDiagramWaypoints(waypoints) - myOffsetDelta;
						con.Connector.AddOrUpdateTaggedValue(Values.DiagramWaypoints_Type, waypoints.SetOffset(offset));
					}
				}
			}

			// Top and Bottom move together, so node heights are kept.
			foreach (var gn in diagramGraphNodes)
			{
				if ((carrierTop >= gn.Top) && (gn.Top >= carrierBottom))
				{
					gn.Top += myOffsetDelta;
					gn.Bottom += myOffsetDelta;
				}
			}
		}

		/// <summary>
		/// Adjusts the vertical positions of the activation instances and comments.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="intermediateRepository">The intermediate repository.</param>
		public static void AdjustVerticalPositions(this IMyDiagram diagram, IModelView intermediateRepository)
		{
			var transformedDiagram = diagram.Cast<MyDiagram>();
			if (transformedDiagram.DiagramType != DiagramTypes.Sequence)
				throw new FacadeElementException(Values.NotSupportedParent_Type, (Identifier)transformedDiagram.Guid, transformedDiagram.InternalIntermediateObject.MetaInfo);

			// Lookup is ordered by sequence number. The nodes are handled from the highest Top,
			// meaning from the top of the diagram downwards.
			var connectorsAndNodesLookup = diagram.GetConnectorsAndNodes(intermediateRepository)
				.OrderBy(t => t.SeqNo).ToList();
			var diagramGraphNodes = transformedDiagram.GraphNodes.OrderByDescending(e => e.Top).ToList();

			foreach (var graphNode in diagramGraphNodes)
			{
				// only activation instances and comments are moved
				var u = graphNode.Element.UmlType;
				if (u != AllUmlTypes.ActionExecutionSpecification && u != AllUmlTypes.BehaviorExecutionSpecification && u != AllUmlTypes.Comment) continue;

				// attach notes to connectors
				AttachComments(diagram, graphNode, false);

				#region move activation instances one step up if there are connectors that end above their top (SQ ND)

				var connectorsWithinNode = connectorsAndNodesLookup
					.Where(nc =>
					{
						var connectorY = nc.Connector.GetSequenceNumber(Values.DiagramWaypointsShifted_Type);
						// Selects connectors at or below the node's Top and at or above its Bottom
						// (Top >= y >= Bottom, since y grows upward).
						return graphNode.Top >= connectorY && !(connectorY < graphNode.Bottom);
					})
					.ToList();
				ConnectorAndNodes previousForeignConnector = null;
				foreach (var nc in connectorsWithinNode)
				{
					// A foreign connector is one that touches neither end of this node.
					if (nc.ConnectedGraphNodes0.Guid != graphNode.Guid && nc.ConnectedGraphNodes1.Guid != graphNode.Guid)
					{
						previousForeignConnector = nc;
					}
					else
					{
						if (previousForeignConnector != null)
						{
							// The delta places the node's first own connector one ZERO_DELTA step
							// below the last foreign connector above it.
							var myOffsetDelta = previousForeignConnector.Connector.GetSequenceNumber(Values.DiagramWaypointsShifted_Type) - (int)graphNode.Top + ZERO_DELTA;
							AdjustSequenceNumbers(connectorsAndNodesLookup, nc.SeqNo, diagramGraphNodes, (int)graphNode.Top, myOffsetDelta);
						}
						break;
					}
				}
				#endregion

				#region move activation instances one step down because of SQ connectors below the node (SQ CN)

				var connectorsWithinNodeReversed = connectorsAndNodesLookup
					.Where(nc =>
					{
						var connectorY = nc.Connector.GetSequenceNumber(Values.DiagramWaypointsShifted_Type);
						return graphNode.Top >= connectorY && !(connectorY < graphNode.Bottom);
					})
					.Reverse()
					.ToList();
				ConnectorAndNodes lastForeignConnector = null;
				foreach (var nc in connectorsWithinNodeReversed)
				{
					// Walks up from the bottom and stops at the first connector that belongs to
					// the node. The remaining foreign connector nearest the node's own connectors
					// is kept.
					if (nc.ConnectedGraphNodes0.Guid == graphNode.Guid || nc.ConnectedGraphNodes1.Guid == graphNode.Guid) break;
					lastForeignConnector = nc;
				}
				if (lastForeignConnector != null)
				{
					var myOffsetDelta = (int)graphNode.Bottom - lastForeignConnector.Connector.GetSequenceNumber(Values.DiagramWaypointsShifted_Type) + ZERO_DELTA;
					// Top - 1 leaves this node itself out of the node shift.
					AdjustSequenceNumbers(connectorsAndNodesLookup, lastForeignConnector.SeqNo, diagramGraphNodes, (int)graphNode.Top - 1, myOffsetDelta);
				}
				#endregion
				#region move activation instances one step down for elements starting at the same level as its attached connector (CN)
				var connectorsSeqLowerBound = graphNode.Element.Connections.OfType<IMyConnector>().OrderBy(c => c.GetSequenceNumber(Values.ConnectorSequenceNumber_Type)).ToList();
				if (connectorsSeqLowerBound.Count > 0)
				{
					var firstConnectorSeqLowerBound = connectorsSeqLowerBound[0];
					var lastConnectorSeqLowerBound = connectorsSeqLowerBound[connectorsSeqLowerBound.Count - 1];
					var firstSeqNoLowerBound = firstConnectorSeqLowerBound.GetSequenceNumber(Values.DiagramWaypointsShifted_Type);
					// If the node's first connector lies above Top + ZERO_DELTA, everything in the
					// node's connector range is pulled down to that level.
					if (firstSeqNoLowerBound > graphNode.Top + ZERO_DELTA)
					{
						var myOffsetDelta = (int)graphNode.Top + ZERO_DELTA - firstSeqNoLowerBound;
						AdjustSequenceNumbers(connectorsAndNodesLookup, firstConnectorSeqLowerBound.GetSequenceNumber(Values.ConnectorSequenceNumber_Type),
							lastConnectorSeqLowerBound.GetSequenceNumber(Values.ConnectorSequenceNumber_Type), diagramGraphNodes, (int)graphNode.Top - 1, (int)graphNode.Bottom, myOffsetDelta);
					}
					var lastSecNoLowerBound = lastConnectorSeqLowerBound.GetSequenceNumber(Values.DiagramWaypointsShifted_Type);
					// When the last connector ends above Bottom - ZERO_DELTA, the node is
					// shortened to it and the connectors after it move up by the same amount.
					if (lastSecNoLowerBound + ZERO_DELTA < graphNode.Bottom)
					{
						var oldBottom = (int)graphNode.Bottom;
						graphNode.Bottom = lastSecNoLowerBound + ZERO_DELTA;
						var myOffsetDelta = (int)graphNode.Bottom - oldBottom;
						AdjustSequenceNumbers(connectorsAndNodesLookup, lastConnectorSeqLowerBound.GetSequenceNumber(Values.ConnectorSequenceNumber_Type) + 1, diagramGraphNodes, oldBottom, myOffsetDelta);
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Measures the specified text in the default font.
		/// </summary>
		/// <param name="text">The text</param>
		/// <returns>The size of the text in pixels</returns>
		public static SizeF GetTextSize(this string text)
		{
			return text.GetTextSize(_font10);
		}

		/// <summary>
		/// Measures the specified text in the specified font.
		/// </summary>
		/// <param name="text">The text</param>
		/// <param name="font">The font</param>
		/// <returns>The size of the text in pixels</returns>
		public static SizeF GetTextSize(this string text, Font font)
		{
			// The Graphics object is shared by every caller, so measuring is serialised.
			lock (_graphics)
			{
				_graphics.PageUnit = GraphicsUnit.Pixel;
				_graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				return _graphics.MeasureString(text, font);
			}
		}

		/// <summary>
		/// Resizes the graph node of a comment so that its body fits in.
		/// </summary>
		/// <param name="commentGraphNode">The graph node of the comment</param>
		public static void AutosizeComment(this IMyGraphNode commentGraphNode)
		{
			var comment = commentGraphNode.Element as IMyComment;
			if (comment == null) return;

			var body = comment.Body;
			var commentSize = new Size(MIN_COMMENT_WIDTH, MIN_COMMENT_HEIGHT);
			if (!string.IsNullOrEmpty(body))
			{
				var textSize = body.GetTextSize(_font8);
				// Example: text measuring 100x12 px gives a width of max(132, 150) = 150 and a
				// height of max(15 + 14, 32) = 32.
				commentSize.Width = Math.Max((int)(textSize.Width * 1.32f), MIN_COMMENT_WIDTH);
				commentSize.Height = (int)(textSize.Height * 1.32f);
				commentSize.Height += 14;
				commentSize.Height = Math.Max(commentSize.Height, MIN_COMMENT_HEIGHT);
			}
			// Y grows upward, so the bottom lies below the top.
			commentGraphNode.Bottom = commentGraphNode.Top - commentSize.Height;
			commentGraphNode.Right = commentGraphNode.Left + commentSize.Width;
		}

		/// <summary>
		/// Places a comment just below its annotated connector and to the right of the leftmost
		/// connected lifeline centre. Unless force is set, only never-placed nodes (Top and Bottom
		/// both 0) are changed.
		/// </summary>
		private static void AttachComments(IMyDiagram diagram, IMyGraphNode graphNode, bool force)
		{
			var comment = graphNode.Element as IMyComment;
			if (comment == null) return;
			if (!((graphNode.Top == 0 && graphNode.Bottom == 0) || force)) return;

			var connectorTag = comment.GetTaggedValueByName(Values.MyUmlAnnotatedElement_Type, Values.StereotypeName_Type).FirstOrDefault();
			var connector = connectorTag == null ? null : comment.OwningFactory.GetModelObjectByGuid(connectorTag.Value) as IMyConnector;
			if (connector == null) return;

			int connectorY;
			int.TryParse(connector.GetTaggedValueByName(Values.DiagramWaypointsShifted_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out connectorY);
			// A connector with no stored vertical position leaves the comment where it is.
			if (connectorY == 0) return;

			graphNode.Top = connectorY - 20;
			// Every connector end is expected to have a graph node on the diagram.
			var leftmostCenter = connector.OwnedEnds.Select(ce => ce.ConnectedElement).OfType<IMyNamedElement>()
				.Select(e => diagram.GraphNodes.FirstOrDefault(gn => gn.Element.Guid == e.Guid))
				.ToList()
				.Min(gn => (gn.Left + gn.Right) / 2);
			graphNode.Left = leftmostCenter + 20;
			graphNode.Bottom = graphNode.Top - MIN_COMMENT_HEIGHT;
			graphNode.Right = graphNode.Left + MIN_COMMENT_WIDTH;
			graphNode.AutosizeComment();
		}

		/// <summary>
		/// Normalizes the vertical distances between the connectors of the specified diagram.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="intermediateRepository">The intermediate repository.</param>
		public static void NormalizeVerticalDistances(this IMyDiagram diagram, IModelView intermediateRepository)
		{
			diagram.AdjustVerticalPositions(intermediateRepository);
			RecreateVerticalConnectorPositions(diagram, true, intermediateRepository);
			diagram.AdjustVerticalPositions(intermediateRepository);
		}

		/// <summary>
		/// Vertical space above the first connector for this lifeline element. A property drawn on
		/// the diagram adds 24 and recurses to its owner, and anything else adds 50. Example: a
		/// property inside a drawn class gives 24 + 50 = 74.
		/// </summary>
		private static int GetOffset(this IMyNamedElement anyElement, IMyDiagram parentDiagram, int offsetEnd = 0)
		{
			if (parentDiagram.GraphNodes.FirstOrDefault(gn => gn.Element.Guid == anyElement.Guid) != null && anyElement is IMyProperty)
			{
				offsetEnd += LIFE_LINE_PROPERTY_HEIGHT;
				offsetEnd = anyElement.Owner.GetOffset(parentDiagram, offsetEnd);
			}
			else
			{
				offsetEnd += LIFE_LINE_ELEMENT_HEIGHT;
			}
			return offsetEnd;
		}

		/// <summary>
		/// Recreates the vertical connector positions.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="intermediateRepository">The intermediate repository.</param>
		public static void RecreateVerticalConnectorPositions(this IMyDiagram diagram, IModelView intermediateRepository)
		{
			RecreateVerticalConnectorPositions(diagram, false, intermediateRepository);
		}

		/// <summary>
		/// Assigns each connector a vertical position in sequence-number order, GUID breaking ties,
		/// and moves attached nodes and lifeline heads with it. Only sequence diagrams are
		/// accepted.
		/// </summary>
		private static void RecreateVerticalConnectorPositions(this IMyDiagram diagram, bool reAdjustToSequenceNumbers, IModelView intermediateRepository)
		{
			var transformedDiagram = diagram.Cast<MyDiagram>();
			if (transformedDiagram.DiagramType != DiagramTypes.Sequence)
				throw new FacadeElementException(Values.NotSupportedParent_Type, (Identifier)transformedDiagram.Guid, transformedDiagram.InternalIntermediateObject.MetaInfo);
			var diagramConnectors = intermediateRepository.GetInReferences(transformedDiagram.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type)
				.Select(inRef => transformedDiagram.OwningFactory.GetModelObjectByGuid(inRef.Source.Id))
				.OfType<IMyConnector>()
				.OrderBy(c => { int value; int.TryParse(c.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out value); return value; }).ThenBy(c => c.Guid).ToList();
			var diagramGraphNodes = transformedDiagram.GraphNodes.ToList();
			var diagramLifelineNodes = diagramGraphNodes.Where(gn => Utility.IsOfLifelineKind(gn)).ToList();
			var initalConnectorPosition = DEFAULT_TOP;
			var firstLifelineNode = diagramLifelineNodes.FirstOrDefault(gn => !(gn is IMyProperty));
			if (firstLifelineNode != null)
			{
				initalConnectorPosition = (int)firstLifelineNode.Top;
			}
			var firstConnectorPosition = initalConnectorPosition - LIFE_LINE_ELEMENT_HEIGHT;
			// The deepest lifeline head decides how far below the first lifeline the first
			// connector may start. With no lifelines this is 0.
			var nodeMaxAdjustSourceGd = diagramLifelineNodes.Select(gn => gn.Element).Select(e => e.GetOffset(diagram)).DefaultIfEmpty(0).Max();
			var nodeMaxAdjustSourceOffset = initalConnectorPosition - nodeMaxAdjustSourceGd;
			var myConnectorOffsetEdges = new List<ConnectorNodePair>();

			#region find the connector each activation instance and comment is attached to
			// Every activation and comment is bound to a connector before positions change, so it
			// can follow that connector.
			foreach (var graphNode in diagramGraphNodes)
			{
				var nodeHeight = graphNode.Top - graphNode.Bottom;
				var umlType = graphNode.Element.UmlType;
				if (umlType != AllUmlTypes.ActionExecutionSpecification && umlType != AllUmlTypes.BehaviorExecutionSpecification && umlType != AllUmlTypes.Comment) continue;

				AttachComments(diagram, graphNode, reAdjustToSequenceNumbers);

				IMyConnector enclosingConnector = null;
				var enclosingDistance = int.MaxValue;
				IMyConnector aboveConnector = null;
				var aboveDistance = int.MaxValue;
				foreach (var candidate in diagramConnectors)
				{
					int connectorY;
					int.TryParse(candidate.GetTaggedValueByName(Values.DiagramWaypointsShifted_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out connectorY);
					if (connectorY == 0) continue;

					// A positive distance means the connector lies above the node's top. Otherwise
					// it is inside the node when the distance is within the node height. An
					// enclosing connector wins over one above.
					var distance = connectorY - graphNode.Top;
					if (distance > 0)
					{
						if (distance < aboveDistance)
						{
							aboveConnector = candidate;
							aboveDistance = (int)distance;
						}
					}
					else
					{
						distance = -distance;
						if (distance <= nodeHeight && distance < enclosingDistance)
						{
							enclosingConnector = candidate;
							enclosingDistance = (int)distance;
						}
					}
				}
				if (enclosingConnector != null)
				{
					myConnectorOffsetEdges.Add(new ConnectorNodePair(enclosingConnector, graphNode));
				}
				else if (aboveConnector != null)
				{
					myConnectorOffsetEdges.Add(new ConnectorNodePair(aboveConnector, graphNode));
				}
			}
			#endregion

			IMyNamedElement lineElement0 = null;
			IMyNamedElement lineElement1 = null;
			var prevSamePreds = false;
			long curSeqNo = firstConnectorPosition;
			foreach (var connector in diagramConnectors)
			{
				var namedElements = connector.OwnedEnds.Select(ce => ce.ConnectedElement).OfType<IMyNamedElement>().ToList();
				if (namedElements.Count < 2)
				{
					var tc = connector.Cast<MyConnector>();
					throw new FacadeElementException(Values.NotFound_CandidateElement, (Identifier)tc.Guid, tc.InternalIntermediateObject.MetaInfo);
				}
				var connectedNodes = namedElements.Select(e => diagramGraphNodes.FirstOrDefault(gn => gn.Element.Guid == e.Guid)).ToList();
				if (connectedNodes[0] != null && connectedNodes[1] != null)
				{
					int previousY;
					int.TryParse(connector.GetTaggedValueByName(Values.DiagramWaypointsShifted_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out previousY);
					var wp = connector.GetTaggedValueByName(Values.DiagramWaypoints_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault();
					var offset = ParseDiagramWaypoints(wp);

					#region insert space between several sequence connector
					if (reAdjustToSequenceNumbers)
					{
						// A connector sharing an end with the previous one, whose offset is near
						// 35, gets exactly 35. Otherwise the first connector takes the head offset
						// once, and a connector after a self connector steps back by
						// SELF_CONNECTOR_HEIGHT.
						if (((lineElement0 != null && lineElement0.Guid == namedElements[0].Guid) ||
							(lineElement1 != null && lineElement1.Guid == namedElements[1].Guid)) &&
							30 <= offset && offset <= 40)
						{
							// use fixed value
							offset = 35;
						}
						else
						{
							// line elements
							var lineOffset = nodeMaxAdjustSourceOffset - firstConnectorPosition;
							// Later connectors compute a line offset of 0, because this is reset
							// after first use.
							nodeMaxAdjustSourceOffset = firstConnectorPosition;
							offset = prevSamePreds ? -SELF_CONNECTOR_HEIGHT : lineOffset;
						}
						wp = wp.SetOffset(offset);
						connector.AddOrUpdateTaggedValue(Values.DiagramWaypoints_Type, wp);
						lineElement0 = namedElements[0];
						lineElement1 = namedElements[1];
					}
					#endregion

					#region adjust the line space between sequences to the sequence number tag

					// Example: starting at -100, an offset of 35 gives -100 + (-35 + 35) = -100,
					// and an offset of 50 gives -85.
					curSeqNo += ZERO_DELTA + offset;
					var curSeq = curSeqNo.ToInvariantString();
					connector.AddOrUpdateTaggedValue(Values.DiagramWaypointsShifted_Type, curSeq);
					var areMyOnePredsTheSame = namedElements[0].Guid == namedElements[1].Guid;
					prevSamePreds = areMyOnePredsTheSame;
					// For a self connector (both ends the same element), the absolute position
					// lies 15 px below the shifted one.
					connector.AddOrUpdateTaggedValue(Values.DiagramWaypointsShiftedAbsolute_Type, areMyOnePredsTheSame ? (curSeqNo - 15).ToInvariantString() : curSeq);
					// Lifeline nodes are re-centred on the connector's y, keeping their height.
					if (namedElements[0].UmlType == AllUmlTypes.Lifeline)
					{
						var r = connectedNodes[0];
						var rh = (r.Top - r.Bottom) / 2;
						r.Top = curSeqNo + rh;
						r.Bottom = curSeqNo - rh;
					}
					if (namedElements[1].UmlType == AllUmlTypes.Lifeline)
					{
						var l = connectedNodes[1];
						var lh = (l.Top - l.Bottom) / 2;
						l.Top = curSeqNo + lh;
						l.Bottom = curSeqNo - lh;
					}
					#endregion

					#region move the graph nodes attached to this connector
					// The shift is measured from the connector's previous stored y, so attached
					// nodes keep their offset to it.
					var nodeDifference = curSeqNo - previousY;
					foreach (var pair in myConnectorOffsetEdges.Where(p => p.Edge.Guid == connector.Guid).ToList())
					{
						pair.Node.Top += nodeDifference;
						pair.Node.Bottom += nodeDifference;
					}
					#endregion
				}
			}
			// Lifelines are extended to end 30 px below the last connector. They are never
			// shortened.
			curSeqNo += -30;
			foreach (var node in diagramLifelineNodes)
			{
				if (curSeqNo < node.Bottom)
				{
					node.Bottom = curSeqNo;
				}
			}
		}

		/// <summary>
		/// Returns the first captured number, or 0 when the string is empty, does not match, or
		/// does not parse.
		/// </summary>
		private static int ParseDiagramWaypoints(string wpString)
		{
			int retVal = 0;
			if (!string.IsNullOrEmpty(wpString))
			{
				var parsedResult = _syValueRegex.Match(wpString);
				if (parsedResult.Success)
				{
					int.TryParse(parsedResult.Groups[1].Value, out retVal);
				}
			}
			return retVal;
		}

		/// <summary>
		/// An empty waypoint string creates a new location. Otherwise every match of the bracket
		/// pattern is replaced with the new offset.
		/// </summary>
		private static string SetOffset(this string diagramWaypointsOffset, int offset)
		{
			if (String.IsNullOrEmpty(diagramWaypointsOffset))
				return string.Format(Values.Location_Type, offset);
			return _syValueRegex.Replace(diagramWaypointsOffset, string.Format(Values.LocationX_Type, offset));
		}

		/// <summary>
		/// Re-creates the connector sequence numbers found in the specified diagram.
		/// </summary>
		/// <param name="diagram">The diagram</param>
		public static void RecreateConnectorSequenceNumbers(this IMyDiagram diagram)
		{
			var transformedDiagram = diagram.Cast<MyDiagram>();
			var diagramConnectors = transformedDiagram.Repository
				.GetInReferences(transformedDiagram.InternalIntermediateObject.Identifier, Values.OwningDiagram_Type)
				.Select(inRef => transformedDiagram.OwningFactory.GetModelObjectByGuid(inRef.Source.Id)).OfType<IMyConnector>()
				.OrderBy(c => { int value; int.TryParse(c.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault(), out value); return value; }).ToList();
			if (diagramConnectors.Count != 0)
			{
				var the1stConnector = diagramConnectors[0];
				var the1stSeqNumber = the1stConnector.GetTaggedValueByName(Values.ConnectorSequenceNumber_Type, Values.StereotypeName_Type).Select(v => v.Value).FirstOrDefault();
				// Numbering is rebuilt only when the lowest connector is numbered "1". Otherwise
				// the diagram is left untouched.
				if (the1stSeqNumber != "1") return;
				var currentSequenceNumber = 1;
				foreach (var connector in diagramConnectors)
				{
					var namedElements = connector.OwnedEnds.Select(ce => ce.ConnectedElement).OfType<IMyNamedElement>().ToList();
					if (namedElements.Count < 2)
					{
						var tc = connector.Cast<MyConnector>();
						throw new FacadeElementException(Values.NotFound_CandidateElement, tc.InternalIntermediateObject.Identifier, tc.InternalIntermediateObject.MetaInfo);
					}
					// this if statement is not very good: there are cases where both ends of a connector are equal (self reference)
					var connectedNodes = namedElements.Select(e => transformedDiagram.GraphNodes.FirstOrDefault(gn => gn.Element.Guid == e.Guid)).ToList();
					// Only connectors with both ends drawn get numbers, contiguous from 1. The
					// rest keep their old value.
					if (connectedNodes[0] != null && connectedNodes[1] != null)
					{
						connector.AddOrUpdateTaggedValue(Values.ConnectorSequenceNumber_Type, currentSequenceNumber.ToInvariantString());
						currentSequenceNumber++;
					}
				}
			}
		}

		/// <summary>
		/// Gets the comments connected to this connectable.
		/// </summary>
		/// <param name="connectable">The connectable</param>
		/// <returns>
		/// An enumeration of the comments connected to <paramref name="connectable"/>
		/// </returns>
		public static IEnumerable<IMyComment> GetComments(this IConnectable connectable)
		{
			var el = connectable as IMyNamedElement;
			if (el == null) return Enumerable.Empty<IMyComment>();
			var factory = el.OwningFactory as IUniqueMintFactory;
			if (factory == null) return Enumerable.Empty<IMyComment>();

			return factory.ModelView.GetInReferences(
				(Identifier)el.Guid, Values.AnnotatedElement_Type)
				.Select(inRef => el.OwningFactory.GetModelObjectByGuid(inRef.Source.Id))
				.Union(
				connectable.Connections
				.Select(c => c.OwnedEnds.FirstOrDefault(ce => !object.Equals(ce.ConnectedElement, connectable))?.ConnectedElement)
				.OfType<IMyNamedElement>())
				.OfType<IMyComment>();
		}

		/// <summary>
		/// Adds a raised exception to the specified operation.
		/// </summary>
		/// <param name="operation">The operation</param>
		/// <param name="raisedException">The exception that is raised by the operation</param>
		public static void AddRaisedException(this IMyOperation operation, IMyNamedElement raisedException)
		{
			var myOp = operation.Cast<MyOperation>();
			var raisedEx = raisedException.Cast<MyNamedElement>();
			myOp.Repository.AddReference(
				myOp.InternalIntermediateObject.Identifier,
				Values.RaisedException_Type,
				raisedEx.InternalIntermediateObject.Identifier);
		}

		/// <summary>
		/// Connects a comment with a connector element within a diagram
		/// </summary>
		/// <param name="comment">The comment</param>
		/// <param name="connector">The connector to connect the element with</param>
		public static void ConnectWithConnector(this IMyComment comment, IMyNamedElement connector)
		{
			var myTaggedValueName = Values.MyUmlAnnotatedElement_Type;
			// Links by GUID tag, which AttachComments reads to place the comment.
			comment.AddOrUpdateTaggedValue(myTaggedValueName, connector.Guid);
		}

		/// <summary>
		/// Adds an image to the ModelStore. The image is stored base64 encoded in a tagged value
		/// of a new class that is owned by the model root.
		/// </summary>
		/// <param name="uniqueMintFactory">the unique mint factory</param>
		/// <param name="name">the name of the image to add. Should be unique in the model.</param>
		/// <param name="image">the image to add</param>
		/// <returns>the identifier of the class</returns>
		public static Identifier AddImage(this IUniqueMintFactory uniqueMintFactory, string name, Image image)
		{
			Identifier imageGuid = null;
			var rootGuid = ReferenceData.Instance.Root;

			var root = uniqueMintFactory.GetModelObjectByGuid(rootGuid.Id) as IMyNamedElement;
			if (root != null)
			{
				string imageExtensionTagValue;

				// Raster formats get the image extension. EMF and WMF get the data extension, and
				// unknown formats fall back to the image extension.
				if (image.RawFormat.Equals(ImageFormat.Bmp) || image.RawFormat.Equals(ImageFormat.Jpeg) || image.RawFormat.Equals(ImageFormat.Png))
				{
					imageExtensionTagValue = Values.ImageExtension_Type;
				}
				else if (image.RawFormat.Equals(ImageFormat.Emf) || image.RawFormat.Equals(ImageFormat.Wmf))
				{
					imageExtensionTagValue = Values.DataExtension_Type;
				}
				else
				{
					imageExtensionTagValue = Values.ImageExtension_Type;
				}

				imageGuid = (Identifier)GuidGenerator.GetGuid(name, imageExtensionTagValue);

				var imginClass = uniqueMintFactory.CreateNewModelObject<IMyClass>(Values.Type, imageGuid.Id);
				imginClass.Owner = root;
				imginClass.Name = name;
				imginClass.AddStereotype(Values.CLASS_IMAGE);
				// The stereotype is expected to have created both tags. SingleOrDefault throws if
				// a tag appears twice.
				var extensionTag = imginClass.GetTaggedValueByName(Values.ExtensionNameTagValueName, Values.CLASS_IMAGE).SingleOrDefault();
				if (extensionTag == null) throw new FacadeElementException("cannot find ExtensionName Tag", (Identifier)imginClass.Guid, (MetaInfo)null);
				extensionTag.Value = imageExtensionTagValue;
				var imageTag = imginClass.GetTaggedValueByName(Values.ImageTagValueName, Values.CLASS_IMAGE).SingleOrDefault();
				if (imageTag == null) throw new FacadeElementException("cannot find Image Tag", (Identifier)imginClass.Guid, (MetaInfo)null);
				byte[] imgData;
				using (var imgStream = new MemoryStream())
				{
					// Saved in its original format, so metafiles stay vector data.
					image.Save(imgStream, image.RawFormat);
					imgData = imgStream.ToArray();
				}
				imageTag.Value = Convert.ToBase64String(imgData);
			}
			return imageGuid;
		}

		/// <summary>
		/// A connector of a sequence diagram together with its sequence number and the graph nodes it connects.
		/// </summary>
		private class ConnectorAndNodes
		{
			public readonly int SeqNo;
			public readonly IMyConnector Connector;
			public readonly IMyGraphNode ConnectedGraphNodes0;
			public readonly IMyGraphNode ConnectedGraphNodes1;

			public ConnectorAndNodes(int seqNo, IMyConnector connector, IMyGraphNode connectedGraphNodes0, IMyGraphNode connectedGraphNodes1)
			{
				SeqNo = seqNo;
				Connector = connector;
				ConnectedGraphNodes0 = connectedGraphNodes0;
				ConnectedGraphNodes1 = connectedGraphNodes1;
			}
		}

		/// <summary>
		/// A graph node that moves together with a connector.
		/// </summary>
		private class ConnectorNodePair
		{
			public readonly IMyConnector Edge;
			public readonly IMyGraphNode Node;

			public ConnectorNodePair(IMyConnector edge, IMyGraphNode node)
			{
				Edge = edge;
				Node = node;
			}
		}
	}
}
