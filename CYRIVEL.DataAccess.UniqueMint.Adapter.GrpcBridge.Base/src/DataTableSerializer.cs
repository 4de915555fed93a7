using System.Data;
using System.IO;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base
{
    /// <summary>
    /// Reads a table that the helper sent as DataTable XML with its inline schema
    /// (DataTable.WriteXml with XmlWriteMode.WriteSchema).
    /// </summary>
    public static class DataTableSerializer
    {
        public static DataTable Deserialize(Stream stream)
        {
            var table = new DataTable();
            table.ReadXml(stream);
            return table;
        }
    }
}
