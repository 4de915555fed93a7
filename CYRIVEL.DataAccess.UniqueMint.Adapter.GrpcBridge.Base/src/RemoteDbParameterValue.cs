namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services
{
    /// <summary>
    /// The parameter's value as a plain object, held in its Data point.
    /// </summary>
    public sealed partial class RemoteDbParameter
    {
        public object Value
        {
            get => Data?.Value;
            set => Data = DataPoint.FromValue(value);
        }
    }
}
