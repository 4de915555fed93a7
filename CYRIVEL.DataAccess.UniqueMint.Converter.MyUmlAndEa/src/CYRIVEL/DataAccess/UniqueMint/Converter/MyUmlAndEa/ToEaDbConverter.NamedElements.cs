/*
 * Finds connectors that link an object's ports to other parts but have no link from that object's
 * own non-port parts, and produces a new intermediate object for each one. It follows references
 * through the shared SourceRepository from ports to connected parts, then to connector ends, then
 * to connectors. Each candidate connector is checked against the end's info tags and its already
 * converted elements. The results are yielded lazily, so none of this work happens until the
 * caller enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : ConverterBase
    {
        /// <summary>
        /// Stops with no output for diagram types listed in _diagTypesWithoutMissingLinks, or when
        /// the object has a null or empty identifier.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertNamedElements(IIntermediateObject intermediateObject, string diagramType)
        {
            if (_diagTypesWithoutMissingLinks.Contains(diagramType)) yield break; // skip this generation step for such diagrams

            var id = intermediateObject.Identifier;
            if ((id == null) || (id == Identifier.Empty))
            {
                yield break;
            }
            // all ports and non-port parts
            var parts = SourceRepository.GetOwned(id);
            // Owned elements are sorted by UML type, and anything that is neither a Port nor a
            // Property is ignored; the hash sets drop duplicates, so a part reached from two ports
            // is counted once.
            var ports = new HashSet<Identifier>();
            var nonPorts = new HashSet<Identifier>();
            foreach (var part in parts)
            {
                var obj = SourceRepository.GetObject(part);
                var umlType = obj.GetUmlType();
                if (umlType == AllUmlTypes.Port)
                    ports.Add(part);
                else if (umlType == AllUmlTypes.Property)
                    nonPorts.Add(part);
            }

            // port -> its connected parts
            var connectedParts = new HashSet<Identifier>();
            foreach (var port in ports)
                connectedParts.UnionWith(SourceRepository.GetOutReferences(port, StringDecoder.Text144()).Select(r => r.Target));

            // connected part -> connector ends
            var connectorEnds = new HashSet<Identifier>();
            foreach (var part in connectedParts)
                connectorEnds.UnionWith(SourceRepository.GetInReferences(part, StringDecoder.Text183()).Select(r => r.Source));

            // connector end -> connector
            var connectors = new HashSet<Identifier>();
            foreach (var end in connectorEnds)
            {
                Identifier potentialConnector;
                try
                {
                    // SingleOrDefault throws if an end has more than one grouped out-reference,
                    // and GetObject may also fail; the catch below turns any such failure into
                    // skipping this end.
                    potentialConnector = SourceRepository.GetOutReferences(end).Where(r => IsReferenceInGroup(r)).Select(r => r.Target).SingleOrDefault();
                    var connectorEnd = potentialConnector != null ? SourceRepository.GetObject(potentialConnector) : null;
                    // An end with no object, or whose Text107 tag equals Text240, gives no
                    // candidate.
                    if (connectorEnd == null || connectorEnd.MetaInfo.GetInfoTag(StringDecoder.Text107()) == StringDecoder.Text240())
                        continue; // connector cannot be connected
                    string partWithPortOrDelegation = connectorEnd.MetaInfo.GetInfoTag(StringDecoder.Text288());
                    // Only ends whose Text288 tag is absent or equal to Text56 go on.
                    if (partWithPortOrDelegation != null && partWithPortOrDelegation != StringDecoder.Text56())
                        continue;
                    // With the tag absent, the decision falls to the converted element carrying
                    // the same identifier, which is skipped if its Text288 tag is not Text56.
                    if (partWithPortOrDelegation == null) // otherwise => must look at the converted elements
                    {
                        var otherConnectorEnd = GetConvertedElements(connectorEnd).OfType<IIntermediateObject>().FirstOrDefault(x => x.Identifier == potentialConnector);
                        if (otherConnectorEnd != null && otherConnectorEnd.MetaInfo.GetInfoTag(StringDecoder.Text288()) != StringDecoder.Text56())
                            continue;
                    }
                }
                catch
                {
                    continue; // no info about the connector => missing link generation is not applicable
                }
                // Inbound references of both the Text295 and Text294 kinds are merged into one
                // list of ends for the superset test.
                var sources = SourceRepository.GetInReferences(potentialConnector, StringDecoder.Text295()).Select(r => r.Source).ToList();
                var targets = SourceRepository.GetInReferences(potentialConnector, StringDecoder.Text294()).Select(r => r.Source).ToList();
                // A connector is kept only when every end found here is already in connectorEnds
                // and it has no inbound Text447 reference; an empty list of ends passes the
                // superset test.
                sources.AddRange(targets);

                // sources contains all connected ends
                if (connectorEnds.IsSupersetOf(sources) && !SourceRepository.GetInReferences(potentialConnector, StringDecoder.Text447()).Any())
                    connectors.Add(potentialConnector);
            }

            // connectors already referenced by non-port parts are not missing
            foreach (var part in nonPorts)
            {
                // Connectors that a non-port part already references with the same Text144 kind
                // are removed, so only the missing ones remain.
                connectors.ExceptWith(SourceRepository.GetOutReferences(part, StringDecoder.Text144()).Select(r => r.Target));
            }

            foreach (var thisId in connectors)
            {
                if ((thisId == null) || (thisId == Identifier.Empty))
                {
                    continue;
                }
                var mib = new MetaInfoBuilder();
                mib.AddOrUpdateInfoTag(StringDecoder.Text288(), StringDecoder.Text962());
                mib.AddOrUpdateInfoTag(StringDecoder.Text232(), StringDecoder.Text401());
                mib.SetCreatedByConversion();
                // The new identifier comes from Text402 together with the owner id and the
                // connector id, so the same owner and connector always give the generator the same
                // input.
                var iob = new IntermediateObjectBuilder(mib, (Identifier)GuidGenerator.GetGuid(StringDecoder.Text402(), id.Id, thisId.Id));
                iob.AddOrUpdateProperty(StringDecoder.Text847(), StringDecoder.Text148(), StringDecoder.Text209());
                iob.AddOrUpdateProperty(StringDecoder.Text848(), StringDecoder.Text148(), StringDecoder.Text963());
                iob.AddOrUpdateProperty(StringDecoder.Text192(), StringDecoder.Text148(), StringDecoder.Text964());

                Logger.Debug(StringDecoder.Text407(), id, thisId, iob.Identifier);
                // The object is yielded before its two references, one to the owner (Text286) and
                // one to the connector (Text144), both with the new identifier as their source.
                yield return iob.ToIntermediateObject();

                yield return new IntermediateReference(iob.Identifier, id, StringDecoder.Text286());
                yield return new IntermediateReference(iob.Identifier, thisId, StringDecoder.Text144());
            }
        }
    }
}
