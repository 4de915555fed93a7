namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Delegate that is called when progress is made in IModelReader.GetRootIdentifiers()
    /// </summary>
    /// <param name="completedSteps">Number of steps already performed</param>
    /// <param name="totalSteps">Total number of steps to be performed</param>
    public delegate void ReadProgressHandler(long completedSteps, long totalSteps);
}
