namespace AppLocations
{
    /// <summary>
    /// Where the back end runs: it is started on this machine, so it binds and is reached on the local host name.
    /// </summary>
    internal static class EAMem
    {
        internal static string EnterpriseArchitect() => "localhost";
    }
}
