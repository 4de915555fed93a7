namespace CYRIVEL.DataModels.MyUml.DiagramInterchange
{

    /// <summary>
    ///     The orientations a diagram can have.
    /// </summary>
    public enum DiagramOrientationKinds
    {
        /// <summary>
        ///     The orientation is not specified.
        /// </summary>
        None,
        
        /// <summary>
        ///     Portrait orientation.
        /// </summary>
        Portrait,

        /// <summary>
        ///     Landscape orientation.
        /// </summary>
        Landscape

    }

    /// <summary>
    ///     The types a diagram can be of.
    /// </summary>
    public enum DiagramTypes
    {
        /// <summary>
        ///     The diagram type is not specified.
        /// </summary>
        None,

        /// <summary>
        ///     Possibilities describing the diagram type taken from the UML2 specifications.
        /// </summary>
        Activity,
        /// <summary>
        /// Every member after Activity is left without its own summary, so the summary above covers
        /// the whole list. New members belong before or after these, never between them, because
        /// the numeric value of each one follows from its position.
        /// </summary>
        Analysis,
        Collaboration,
        Component,
        CompositeStructure,
        Custom,
        Deployment,
        InteractionOverview,
        Logical,
        Object,
        Package,
        Sequence,
        Statechart,
        Timing,
        UseCase,
        // Display types that the converter sets or lists.
        ActivityDiagram,
        UseCaseDiagram,
        FeatureDiagram,
        local_UseCase

    }
}
