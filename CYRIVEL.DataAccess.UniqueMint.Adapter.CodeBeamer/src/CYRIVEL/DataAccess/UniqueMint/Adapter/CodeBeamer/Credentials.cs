namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    /// <summary>
    /// Class which contains all credentials (username and password) that are needed to log in at the REST API of CodeBeamer.
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Empty by default; used for login when UseAccessToken is false.
        /// </summary>
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
    }
}
