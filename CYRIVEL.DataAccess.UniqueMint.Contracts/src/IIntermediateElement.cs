namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Common base of IIntermediateObject and IntermediateReference: one element of a model stream
    /// (readers, injections and the profile store hand out both kinds mixed).
    /// </summary>
    public interface IIntermediateElement
    {
    }
}
