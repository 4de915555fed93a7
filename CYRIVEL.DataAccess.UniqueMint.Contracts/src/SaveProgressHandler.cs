namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Delegate that is called when progress is made in IIntermediateRepository.AsyncTask.Save()
    /// </summary>
    /// <param name="connection">The path to the EA model that was just saved</param>
    /// <param name="completedSteps">Number of steps already performed</param>
    /// <param name="totalSteps">Total number of steps to be performed</param>
    public delegate void SaveProgressHandler(string connection, long completedSteps, long totalSteps);
}
