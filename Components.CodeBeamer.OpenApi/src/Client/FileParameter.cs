namespace Components.CodeBeamer.OpenApi.Client
{
    /// <summary>
    /// A file sent as one part of a multipart/form-data request.
    /// </summary>
    public class FileParameter
    {
        public string Name { get; set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public byte[] Content { get; set; }
    }
}
