/*
 * Process exit codes: zero for success, nonzero for argument or server-start failures.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
    public enum BackendExitCode
    {
        Ok = 0,
        WrongArguments = 1,
        ServerFailedToStart = 2
    }
}
