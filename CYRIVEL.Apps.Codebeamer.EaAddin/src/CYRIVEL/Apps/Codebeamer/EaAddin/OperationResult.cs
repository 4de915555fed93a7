/*
 * Carries an operation's outcome; success defaults to true and the message defaults to empty.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
    public class OperationResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public OperationResult(bool success = true, string message = "")
        {
            Success = success;
            Message = message;
        }
    }
}
