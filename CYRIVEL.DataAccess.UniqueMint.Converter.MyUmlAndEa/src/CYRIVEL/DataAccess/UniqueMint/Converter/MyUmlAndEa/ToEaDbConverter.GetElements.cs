/*
 * Converts objects read from SourceRepository into elements for the EA database model. GetElements
 * looks an object up by identifier and passes it to GetConvertedElements, or returns an empty list
 * when the object is missing. The helpers read properties, tags and outgoing references from
 * SourceRepository. FixElementWithoutOwner writes guid, name and stereotype, and for children of
 * transitions or object flow states it also writes client and supplier ids. It then removes the
 * matching links from the caller's link list. Static enum parsers, a set of reference group names
 * and a list of diagram types are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using App.Resources;
using Hashing;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using EAField = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;

using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
  public partial class ToEaDbConverter : ConverterBase
  {
    /// <summary>
    /// The guid always goes to the builder, but name and stereotype go to the property table only
    /// when they are non-empty. An empty value leaves any earlier table entry unchanged.
    /// </summary>
    private void FixElementWithoutOwner(IntermediateObjectBuilder newIntermediateObject,
      IIntermediateObject intermediateObject, List<IntermediateReference> linksCopy, PropertyBag table)
    {
      // ea_guid
      newIntermediateObject.AddOrUpdateProperty(EAField.ea_guid, RegularColumnNames.ID,
        GetCombinedName(intermediateObject));

      // Name
      var name = intermediateObject.GetPropertyValue(MyUmlField.Name, RegularColumnNames.NAME, string.Empty);

      if (!string.IsNullOrEmpty(name))
      {
        table[EAField.Name] = name;
      }

      // Stereotype
      var stereotype = intermediateObject.GetTagValue(MyUmlField.Stereotype, MyUmlField.Stereotype);

      if (!string.IsNullOrEmpty(stereotype))
      {
        table[EAField.Stereotype] = stereotype;
      }

      var parentIdentifier = SourceRepository.GetOwner(intermediateObject.Identifier);

      if (parentIdentifier != null)
      {
        var parentIntermediateObject = SourceRepository.GetObject(parentIdentifier);

        if (parentIntermediateObject is not null)
        {
          var parentUmlType = parentIntermediateObject.GetUmlType();
          // Only an owner of one of these two types turns the object's Source and Target
          // references into Client and Supplier ids. Any other owner, or no owner at all, leaves
          // both columns unwritten.
          if (parentUmlType == AllUmlTypes.Transition
            || parentUmlType == AllUmlTypes.ObjectFlowState)
          {
            // SingleOrDefault throws if the object has more than one Source reference, and gives
            // null when it has none.
            var source = SourceRepository.GetOutReferences(intermediateObject, MyUmlField.Source)
                    .SingleOrDefault();
            var idSource = string.Empty;

            if (source != null)
            {
              idSource = source.Id;

              // This removes every Source link from this object in linksCopy, not only the one
              // that was read.
              linksCopy.RemoveAll(link => link.GroupName == MyUmlField.Source
                  && link.Source
                  == intermediateObject.Identifier
              );
            }

            // Client is written even when there is no source reference, and then it holds an empty
            // string. Supplier below is written only when a target exists.
            newIntermediateObject.AddOrUpdateProperty(EAField.Client, RegularColumnNames.ID, idSource);

            var target = SourceRepository.GetOutReferences(intermediateObject, MyUmlField.Target)
                    .SingleOrDefault();

            if (target != null)
            {
              linksCopy.RemoveAll(link => link.GroupName
                                          == MyUmlField.Target &&
                                          link.Source
                                          == intermediateObject.Identifier
              );

              newIntermediateObject.AddOrUpdateProperty(EAField.Supplier, RegularColumnNames.ID, target.Id);
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the value of the first tag whose name ends with matchingKey, using an ordinal,
    /// case-sensitive match. An empty value is replaced by result unless result is null. For
    /// example, with tag "a:kind" set to "" and result "x", the call returns "x". If no tag
    /// matches, result itself is returned.
    /// </summary>
    private string FindTagValue(IIntermediateObject intermediateObject, string matchingKey, string result)
    {
      foreach (var tag in intermediateObject.Tags)
      {
        var name = tag.Name;
        var value = tag.Value;

        if (name.EndsWith(matchingKey, StringComparison.Ordinal))
        {
          if (string.IsNullOrEmpty(value) && result is not null)
          {
            value = result;
          }

          return value;
        }
      }

      return result;
    }

    /// <summary>
    /// Follows only the first outgoing reference in the group. Returns null when there is no such
    /// reference.
    /// </summary>
    private IIntermediateObject GetLinkedObject(IIntermediateObject connector, string groupName)
    {
      var reference = SourceRepository.GetOutReferences(connector.Identifier, groupName).FirstOrDefault();

      return reference != null ? SourceRepository.GetObject(reference.Target) : null;
    }

    private static string ToUtcDate(string value)
    {
      return DateExtensions.ToUTCDateString(value);
    }

    /// <summary>
    /// Names are collected only for objects that exist and have a non-empty name. Ids are kept for
    /// every non-empty id, even when its object is missing. Because of this, the joined names and
    /// joined ids can list different counts.
    /// </summary>
    private IEnumerable<IIntermediateElement> AddJoinedNames(IntermediateObjectBuilder newIntermediateObject,
      List<Identifier> identifiers, EaTable table, out string joinedNames)
    {
      var names = new List<string>();
      string joinedIds;

      foreach (var identifier in identifiers)
      {
        var referencedObject = SourceRepository.GetObject(identifier);

        if (referencedObject is not null)
        {
          var name = referencedObject.GetPropertyValue(StringDecoder.Text163(), RegularColumnNames.NAME, string.Empty);

          if (!string.IsNullOrEmpty(name))
          {
            names.Add(name);
          }
        }
      }

      joinedNames = string.Join(StringDecoder.Text277(), names);
      joinedIds = string.Join(StringDecoder.Text278(),
        identifiers.Select(identifier => identifier.Id).Where(id => !string.IsNullOrEmpty(id)));

      return CreateColumnElements(newIntermediateObject, table, StringDecoder.Text279(), joinedIds,
        StringDecoder.Text280());
    }

    public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
    {
      var intermediateObject = SourceRepository.GetObject(identifier);

      if (intermediateObject == null)
      {
        return new List<IIntermediateElement>();
      }

      var intermediateObjects = GetConvertedElements(intermediateObject);

      return intermediateObjects;
    }


    /// <summary>
    /// The parsers are built once per type and shared by all converter instances.
    /// </summary>
    private static Func<string, PseudoStateKinds> _pseudostateKindsParser =
        EnumMethodBuider.GetFastEnumParser<PseudoStateKinds>();

    private static Func<string, PropertyKinds> _propertyKindsParser =
        EnumMethodBuider.GetFastEnumParser<PropertyKinds>();

    /// <summary>
    /// A set of reference group names, which gives a constant-time membership test.
    /// </summary>
    private static HashSet<string?> _referenceWhitelist = new HashSet<string?>
    {
      MyUmlField.State,
      MyUmlField.Owner,
      MyUmlField.Classifier,
      MyUmlField.Parameter,
      MyUmlField.ImplementedInterface,
      MyUmlField.RedefinedElement,
      MyUmlField.Element,
      MyUmlField.Client,
      MyUmlField.Base,
      MyUmlField.Source,
    };

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The diagram types are stored as invariant strings, so they can be compared with string
    /// values.
    /// </summary>
    private static List<string> _diagTypesWithoutMissingLinks = new List<string>
    {
      DiagramTypes.ActivityDiagram.ToInvariantString(),
      DiagramTypes.UseCaseDiagram.ToInvariantString(),
    };

    /// <summary>
    /// Returns the first outgoing Transition reference of the object, or null when it has none.
    /// </summary>
    private IntermediateReference GetFirstOutReference(IIntermediateObject objectFlowState)
    {
      return SourceRepository.GetOutReferences(objectFlowState.Identifier, MyUmlField.Transition).FirstOrDefault();
        
    }

    /// <summary>
    /// The link's source is taken as the diagram object and its target as the connector. Element is
    /// the target of the diagram object's first Element reference, or null when it has none.
    /// </summary>
    private ConnectorEnds CreateConnectorEnds(IntermediateReference connectorLink)
    {
      return new ConnectorEnds
      {
        Connector = connectorLink.Target,
        DiagramObject = connectorLink.Source,
        Element = SourceRepository.GetOutReferences(connectorLink.Source, MyUmlField.Element)
          .Select(reference => reference.Target).FirstOrDefault()
      };
    }

    private class ConnectorEnds
    {
      public Identifier Connector;
      public Identifier DiagramObject;
      public Identifier Element;
    }
  }
}
