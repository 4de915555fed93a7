/*
 * Describes a diagram that holds more than one link for the same connector, keeping both ids
 * beside a message built from the DuplicateDiagramLink resource. The category is fixed to
 * InvalidInput and the code to DuplicateDiagramLink. Equals, GetHashCode and the operators all
 * compare the base fields plus both ids, so two reports match only when the diagram and the
 * connector agree.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Duplicate Diagram Link", "Multiple diagram links for the same connector were found on a diagram.")]
    public sealed class DuplicateDiagramLinkErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The ids fill the resource's placeholders in order, with diagramId as {0} and connectorId
        /// as {1}.
        /// </summary>
        public DuplicateDiagramLinkErrorInfo(int diagramId, int connectorId)
            : base(string.Format(Resources.DuplicateDiagramLink, diagramId, connectorId), Category.InvalidInput, ErrorCode.DuplicateDiagramLink)
        {
            DiagramId = diagramId;
            ConnectorId = connectorId;
        }

        public int DiagramId { get; }

        public int ConnectorId { get; }

        /// <summary>
        /// Swapped ids do not match: reports built from (5, 12) and (12, 5) have different
        /// DiagramId values, so this returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DuplicateDiagramLinkErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && DiagramId == other.DiagramId
                   && ConnectorId == other.ConnectorId;
        }

        /// <summary>
        /// Hashes every field that Equals compares, so equal instances get equal hashes; a field
        /// added to Equals must be mixed in here as well.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 1219437879;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + DiagramId.GetHashCode();
            hc = (hc * -1521134295) + ConnectorId.GetHashCode();
            return hc;
        }


        /// <summary>
        /// EqualityComparer.Default treats two nulls as equal and a single null as unequal before
        /// it calls the overridden Equals.
        /// </summary>
        public static bool operator ==(DuplicateDiagramLinkErrorInfo left, DuplicateDiagramLinkErrorInfo right)
        {
            return EqualityComparer<DuplicateDiagramLinkErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(DuplicateDiagramLinkErrorInfo left, DuplicateDiagramLinkErrorInfo right)
        {
            return !(left == right);
        }
    }
}
