/*
 * Base for table readers that holds the table name and SQL factory and reads binary columns.
 * ReadBinaryDataRaw returns a column's bytes, and ReadBinaryData turns them into Base64 text for
 * storage as a string property.
 */
using System;
using System.Data;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  public abstract class TableReaderBase
  {
    public ISqlFactory SqlFactory { get; set; }

    protected string TableName { get; private set; }

    internal TableReaderBase(string tableName, ISqlFactory sqlFactory)
    {
      TableName = tableName;
      SqlFactory = sqlFactory;
    }

    public byte[] ReadBinaryDataRaw(IDataReader reader, int ordinal)
    {
      byte[] val = null;
      long dataIndex = 0;

      // for the sqlite data reader, perform a different read which returns us the correct byte data
      try
      {
        // With the SQLite factory the whole value is taken as a byte array; if that throws, the
        // exception is swallowed and val stays null, so the generic path below runs.
        if (SqlFactory is SqliteFactory)
        {
          val = (byte[]) reader.GetValue(ordinal);
          dataIndex = val.Length;
        }
      }
      catch { }

      if (val == null)
      {
        // A null buffer makes GetBytes return the field length, which sizes the array.
        dataIndex = reader.GetBytes(ordinal, 0, null, 0, 0);
        val = new byte[dataIndex];
        var isizeBuffer = (int) Math.Min(dataIndex, int.MaxValue); // buffer size, for getbytes
        long lIndex = 0; // index 
        var ibufferindex = 0; // index of buffer, for getbytes
        // Reads in chunks of at most int.MaxValue bytes; a 10-byte field is read in one call with
        // offset 0 and size 10.
        while (lIndex < dataIndex)
        {
          if (ibufferindex + isizeBuffer > dataIndex) isizeBuffer = (int) dataIndex - ibufferindex;
          lIndex += reader.GetBytes(ordinal, ibufferindex, val, ibufferindex, isizeBuffer);
          ibufferindex += isizeBuffer;
        }
      }

      return val;
    }

    public string ReadBinaryData(IDataReader reader, int ordinal)
    {
      // Base64 keeps the raw bytes intact inside a string property.
      return Convert.ToBase64String(ReadBinaryDataRaw(reader, ordinal));
    }
  }
}
