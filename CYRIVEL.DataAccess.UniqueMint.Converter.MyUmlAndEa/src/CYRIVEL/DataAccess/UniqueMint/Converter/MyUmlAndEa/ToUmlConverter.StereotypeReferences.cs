/*
 * Turns the serialized virtual-end text of a diagram into connector reference elements, and parses
 * a swimlane property into numbered LinkEntry records. EnumerateStereotypeReferences matches outer
 * groups by source Guid. Inside each group it matches virtual ends, each with paired coordinate
 * captures, reads X, Y, W and H from them, and passes every source and destination pair to
 * BuildConntectorReferences. GetClauses reads the partitions property with PartitionsRegex and
 * derives a Guid for each lane from the prefix, the lane name, its position and the owner id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        /// <summary>
        /// Names the source and destination ends of a connector.
        /// </summary>
        private enum ConnectorEnd
        {
            Src,
            Dest,
        }

        private IEnumerable<IIntermediateElement> EnumerateStereotypeReferences(Identifier diagramIdentifier, string virtualEndSection)
        {
            // A null or empty section makes the iterator finish without yielding anything.
            if (string.IsNullOrEmpty(virtualEndSection))
            {
                yield break;
            }

            foreach (var virtualEndElement in virtualEndElementsRegex.Matches(virtualEndSection).OfType<Match>().Select(match => new KeyValuePair<string, string>(match.Groups["Guid"].Value, match.Groups["Virtuals"].Value)))
            {
                var srcRepresentedElementIdentifier = virtualEndElement.Key;

                // Zip pairs the i-th Coords capture with the i-th Typ capture, so each type letter
                // maps to its number text, and any unpaired extra captures are dropped.
                // Convert.ToChar throws unless the Typ text is exactly one character.
                foreach (var virtualEnd in virtualEndsRegex.Matches(virtualEndElement.Value).OfType<Match>().Select(match => new KeyValuePair<string, List<KeyValuePair<char, string>>>(match.Groups["Guid"].Value, match.Groups["Coords"].Captures.OfType<Capture>().Zip(match.Groups["Typ"].Captures.OfType<Capture>(), (xpos, typ) => new KeyValuePair<char, string>(System.Convert.ToChar(typ.Value), xpos.Value)).ToList())))
                {
                    // Each coordinate stays 0 when its letter is absent. A failed TryParse also
                    // writes 0, and if a letter repeats, the last value parsed wins.
                    long xpos_1 = 0;
                    long ypos_1 = 0;
                    long w = 0;
                    long h = 0;

                    foreach (var coordinate in virtualEnd.Value)
                    {
                        // Letters other than W, X, Y and H are ignored.
                        switch (coordinate.Key)
                        {
                            case 'W':
                                long.TryParse(coordinate.Value, out w);
                                break;
                            case 'X':
                                long.TryParse(coordinate.Value, out xpos_1);
                                break;
                            case 'Y':
                                long.TryParse(coordinate.Value, out ypos_1);
                                break;
                            case 'H':
                                long.TryParse(coordinate.Value, out h);
                                break;
                        }
                    }

                    var destRepresentedElementIdentifier = virtualEnd.Key;

                    // A pair missing either Guid is skipped, so it produces no connector
                    // references.
                    if (string.IsNullOrEmpty(srcRepresentedElementIdentifier) || string.IsNullOrEmpty(destRepresentedElementIdentifier))
                    {
                        continue;
                    }

                    // The destination identifier is passed before the source identifier.
                    foreach (var element in BuildConntectorReferences(diagramIdentifier, (Identifier)destRepresentedElementIdentifier, (Identifier)srcRepresentedElementIdentifier, xpos_1, ypos_1, w, h))
                    {
                        yield return element;
                    }
                }
            }
        }

        private static IEnumerable<LinkEntry> GetClauses(IIntermediateObject partitions, Identifier ownerIdentifier)
        {
            // Positions are 1-based. Pos = pos++ stores the current value before incrementing, so
            // the Guid and Pos of the third lane both use 3, and the same lane name at another
            // position gets a different Guid.
            var pos = 1;

            foreach (Match match in PartitionsRegex.Matches(partitions.GetPropertyValue(MyUmlSchema.SwimLanePropertyName, MyUmlSchema.SwimLanePropertyLabel, string.Empty)))
            {
                var name = match.Groups[nameof(LinkEntry.Name)].Value;
                var size = match.Groups[nameof(LinkEntry.Size)].Value;
                var alias = match.Groups["AliasGuid"].Value;
                var guid = GuidGenerator.GetGuid(MyUmlSchema.SwimLanePropertyPrefix, name, pos.ToInvariantString(), ownerIdentifier.Id);
                var clause = match.Groups["OwnerGuid"].Value;

                yield return new LinkEntry
                {
                    Name = name,
                    Size = size,
                    CalculatedGuid = guid,
                    OriginalGuid = alias,
                    ClauseGuid = clause,
                    Pos = pos++
                };
            }
        }
    }
}
