using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Bit flags. Combine members with | and test them with a bitwise AND.
    /// </summary>
    [Flags, Serializable]
    public enum ReferenceConstraints
    {
        Default = 0,
        /// <summary>
        /// IndependentExistence shares 0 with Default, so HasFlag(IndependentExistence) is true for
        /// every value. Test for it with an equality check against zero.
        /// </summary>
        IndependentExistence = 0,
        ExistentialExistence = 1,
        ReverseExistentialExistence = 2,
        /// <summary>
        /// Both existence bits together: 1 + 2 = 3.
        /// </summary>
        EntangledExistence = ExistentialExistence + ReverseExistentialExistence,
        Update = 4,
        ReverseUpdate = 8,
        /// <summary>
        /// Both update bits together: 4 + 8 = 12.
        /// </summary>
        EntangledUpdate = Update + ReverseUpdate,
        SingleReference = 16,
        IntegralFeature = 32,
        ReverseIntegralFeature = 64,
        /// <summary>
        /// Both integral feature bits together: 32 + 64 = 96.
        /// </summary>
        EntangledIntegralFeature = IntegralFeature + ReverseIntegralFeature,
        Impact = 128,
        ReverseImpact = 256,
        RequiredForUpdate = 512,
        /// <summary>
        /// Every flag: filters that let all flagged references pass.
        /// </summary>
        All = EntangledExistence | EntangledUpdate | SingleReference | EntangledIntegralFeature | Impact | ReverseImpact | RequiredForUpdate,
        FromIntermediate = All,
        /// <summary>
        /// The source cannot exist without the target: deleting the target deletes the source.
        /// </summary>
        MarkDelete = ExistentialExistence,
        Composite = ExistentialExistence,
        Required = RequiredForUpdate,
        /// <summary>
        /// Pairs of out/in filters for widening a diff along the references that carry changes.
        /// </summary>
        PrimaryOut = IntegralFeature,
        SecondaryIn = ReverseIntegralFeature,
        Unidirectional = Update,
        Bidirectional = EntangledUpdate,
        IsAddedTransaction = Update | IntegralFeature,
        IsDeletedTransaction = ReverseUpdate | ReverseIntegralFeature,
    }
}
