/*
 * Wraps a 64-bit code in which every named value sets exactly one bit, so codes can be merged with
 * Combine or the | operator into a bit set. The merged result can be read back as a ulong or as
 * hex text. Most named values lie at or above bit 0x40000000, while the last block, from 0x800000
 * to 0x20000000, sits in lower bits. Nothing in the type checks which values are mixed.
 */
using static System.Convert;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling {
    public struct ErrorCode {
        public static ErrorCode UnexpectedType             { get; } = new ErrorCode(0x40000000);
        public static ErrorCode MissingReference           { get; } = new ErrorCode(0x80000000);
        public static ErrorCode ReferenceNotSet            { get; } = new ErrorCode(0x100000000);
        public static ErrorCode DuplicateGuid              { get; } = new ErrorCode(0x200000000);
        public static ErrorCode GuidMismatch               { get; } = new ErrorCode(0x400000000);
        public static ErrorCode AggregationKindNotDefined  { get; } = new ErrorCode(0x800000000);
        public static ErrorCode DuplicateReference         { get; } = new ErrorCode(0x1000000000);
        public static ErrorCode PropertyKindNotDefined     { get; } = new ErrorCode(0x2000000000);
        public static ErrorCode UnexpectedMetaTag          { get; } = new ErrorCode(0x4000000000);
        public static ErrorCode UnexpectedPropertyValue    { get; } = new ErrorCode(0x8000000000);
        public static ErrorCode WrongPinDirection          { get; } = new ErrorCode(0x10000000000);
        public static ErrorCode SuperfluousObjectEntry     { get; } = new ErrorCode(0x20000000000);
        public static ErrorCode TypeMismatch               { get; } = new ErrorCode(0x40000000000);
        public static ErrorCode PrimaryStereotypeXrefNotExisting { get; } = new ErrorCode(0x80000000000);
        public static ErrorCode StereotypeXrefIncomplete   { get; } = new ErrorCode(0x100000000000);
        public static ErrorCode StereotypeXrefTargetMissing { get; } = new ErrorCode(0x200000000000);
        public static ErrorCode StereotypeXrefTargetNotApplicable { get; } = new ErrorCode(0x400000000000);
        public static ErrorCode CustomPropertyConflictingValues { get; } = new ErrorCode(0x800000000000);
        public static ErrorCode DuplicateDiagramLink       { get; } = new ErrorCode(0x1000000000000);

        
        /// <summary>
        /// Unlike its neighbours, this value sits in a low bit (0x20000), below the 0x800000 to
        /// 0x20000000 block.
        /// </summary>
        public static ErrorCode InconclusiveStereotypeFQName { get; } = new ErrorCode(0x20000);
        public static ErrorCode ClauseReferencedMultipleTimes { get; } = new ErrorCode(0x4000000000000);
        public static ErrorCode UnsupportedStereotypeImageTyp { get; } = new ErrorCode(0x8000000000000);
        public static ErrorCode ConflictingStereotypeDeclaration { get; } = new ErrorCode(0x10000000000000);
        
        
        /// <summary>
        /// These bits lie below the error kinds above, so a code can carry one of them beside an
        /// error kind: Reader | DuplicateGuid gives 0x2000000 | 0x200000000 = 0x202000000.
        /// </summary>
        public static ErrorCode Viwi                       { get; } = new ErrorCode(0x800000);
        public static ErrorCode NmXmi                      { get; } = new ErrorCode(0x1000000);
        public static ErrorCode IntermediateRepository     { get; } = new ErrorCode(0x1000000);
        public static ErrorCode Reader                     { get; } = new ErrorCode(0x2000000);
        public static ErrorCode Converter                  { get; } = new ErrorCode(0x4000000);
        public static ErrorCode MyUml                      { get; } = new ErrorCode(0x8000000);
        public static ErrorCode EaDb                       { get; } = new ErrorCode(0x10000000);
        public static ErrorCode Profile                    { get; } = new ErrorCode(0x20000000);

        private const string Prefix = "0x";

        /// <summary>
        /// The only state; default(ErrorCode) holds 0, which has no bit set.
        /// </summary>
        private ulong _code;

        public ErrorCode(ulong code) {
            _code = code;
        }

        /// <summary>
        /// Combine ORs all argument codes into a value that starts at 0, so no arguments gives 0
        /// and a repeated code changes nothing; Reader and Converter give 0x2000000 | 0x4000000 =
        /// 0x6000000.
        /// </summary>
        public static ErrorCode Combine(params ErrorCode[] args) {
            ulong code = 0;
            foreach (var ec in args) {
                code |= ec._code;
            }
            return new ErrorCode(code);
        }

        public static implicit operator ulong(ErrorCode e) {
            return e._code;
        }

        /// <summary>
        /// Wraps both operands in a params array for Combine, so a | b | c folds left into one
        /// code.
        /// </summary>
        public static ErrorCode operator |(ErrorCode e1, ErrorCode e2) {
            return Combine(e1, e2);
        }

        /// <summary>
        /// Writes uppercase hex digits without padding after the prefix, so 0x6000000 prints as
        /// "0x6000000" and the zero code prints as "0x0".
        /// </summary>
        public override string ToString() {
            return Prefix + _code.ToString("X");
        }
    }
}
