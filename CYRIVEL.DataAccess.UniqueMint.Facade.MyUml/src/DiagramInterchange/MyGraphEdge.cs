/*
 * Wraps a stored diagram link as a graph edge. The represented model element comes from the
 * "Represents" reference, and the hidden flag lives in the "MyUmlExt" property namespace. The edge
 * route is parsed on demand from the tagged value "EA Specifics 1.0::Path". Entries that cannot be
 * parsed are logged with the edge's Guid and skipped, so reading the route never throws on bad
 * coordinates.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.DiagramInterchange
{
    internal class MyGraphEdge : MyNamedElement, IMyGraphEdge
    {
        /// <summary>
        /// Shared by all edges; used only to warn about coordinates that cannot be parsed.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public MyGraphEdge(Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        public CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyNamedElement Element
        {
            get { return this.GetSingleReference<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyNamedElement>("Represents"); }
            set { AddReference("Represents", value); }
        }

        public bool IsHidden
        {
            // Passes false as the default value to GetPropertyValue.
            get => IntermediateObject.GetPropertyValue("IsHidden", "MyUmlExt", false);
            set => SetPropertyValue("IsHidden", "MyUmlExt", value.ToInvariantString());
        }



        /// <summary>
        /// The list is rebuilt from the tag on every read. For example, "10.5:20;30:40" yields
        /// [[10.5, 20], [30, 40]]. A missing tag gives "", which splits into one empty entry and so
        /// yields an empty result.
        /// </summary>
        public IEnumerable<ICollection<double>> WayPoints
        {
            get
            {
                // Eine spezielle eigene Implementation von EALink, welche den Pfad
                // mit einem Doppelpunkt zwischen den x- und y-Koordinaten darstellt
                // und mit einem Strichpunkt voneinander trennt.

                var diagramLinkStr = IntermediateObject.GetTagValue("EA Specifics 1.0::Path", "") ?? "";

                // Entpacken der EALink-Relation in eine benutzbarere Doppel-Liste.
                ICollection<ICollection<double>> wayPoints = new Collection<ICollection<double>>();
                foreach (var coordinate in diagramLinkStr.Split(';'))
                {
                    var coordinateValues = coordinate.Split(':');

                    // Entries without exactly one colon, such as the empty entry after a trailing
                    // ';', are skipped without a log entry.
                    if (coordinateValues.Length != 2) continue;

                    // Coordinates are parsed with the invariant culture, so the dot is always the
                    // decimal separator regardless of the machine running it.
                    if (!double.TryParse(coordinateValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var xCoordinate))
                    {
                        // The whole path string and the edge's Guid are logged, so the faulty
                        // diagram link can be found.
                        _logger.Warn("Couldn't convert the Waypoint X-Coordinate; path value='" +  diagramLinkStr + "', coordinate value='" + coordinate + "', Object guid='" + Guid + "'");
                        continue;
                    }

                    if (!double.TryParse(coordinateValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var yCoordinate))
                    {
                        _logger.Warn("Couldn't convert the Waypoint Y-Coordinate; path value='" + diagramLinkStr + "', coordinate value='" + coordinate + "', Object guid='" + Guid + "'");
                        continue;
                    }

                    // Each waypoint is a two-element list with x first, then y.
                    wayPoints.Add(new List<double> { xCoordinate, yCoordinate });
                }
                return wayPoints;
            }
        }
        // End Pfad-Implementierung
    }
}
