namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ModelViews
{
    /// <summary>
    /// The object that is responsible for making data Objects available on only their sub-models
    /// </summary>
    public interface IViewFilter
    {
        /// <summary>
        /// Determines if the object is visible in the Model represented by the view
        /// </summary>
        /// <param name="id">Id of intermediate object to be tested for visibility within the filter</param>
        /// <param name="view">Information about current view</param>
        /// <returns>if visible, returns id, otherwise null</returns>
        Identifier Filter(Identifier id, IModelView view);

        /// <summary>
        /// Assigns a filtered IIntermediateObject to a view. This will be used by the read operation.
        /// </summary>
        /// <param name="o">Intermediate object</param>
        /// <param name="view">View names in which objects are currently assigned</param>
        /// <returns>Intermediate object with correct visibility</returns>
        IIntermediateObject Filter(IIntermediateObject o, IModelView view);

        /// <summary>
        /// Reference counterpart of the two overloads above: applies the same view to a single
        /// reference, as Filter does for an identifier and an object.
        /// </summary>
        IntermediateReference Filter(IntermediateReference reference, IModelView view);
    }
}
