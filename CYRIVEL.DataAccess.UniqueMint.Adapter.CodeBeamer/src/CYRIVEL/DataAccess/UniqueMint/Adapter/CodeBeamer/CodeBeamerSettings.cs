using SELDAZO.Components.CodeBeamer.OpenApi;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    /// <summary>
    /// Connection settings for one tracker; every string defaults to empty rather than null.
    /// </summary>
    public class CodebeamerSettings
    {
        /// <summary>
        /// The URL to the REST API
        /// </summary>
        public string Url { get; set; } = string.Empty;
        /// <summary>
        /// Id of the tracker whose items are read and written.
        /// </summary>
        public int TrackerId { get; set; }
        /// <summary>
        /// The credentials needed for the REST call.
        /// </summary>
        public Credentials Credentials { get; set; } = new Credentials();

        /// <summary>
        /// If the API should enable access tokens. Can be used instead of <see cref="Credentials"/>
        /// </summary>
        public bool UseAccessToken { get; set; } = false;

        /// <summary>
        /// The access token to use if <see cref="UseAccessToken"/> is enabled.
        /// </summary>
        public string AccessToken { get; set; } = string.Empty;

        /// <summary>
        /// Name that will be used for the node that is disconnected from the tree hierarchy
        /// </summary>
        public string ObsoleteItemsName { get; set; } = "TO_BE_DELETED";
    }

}
