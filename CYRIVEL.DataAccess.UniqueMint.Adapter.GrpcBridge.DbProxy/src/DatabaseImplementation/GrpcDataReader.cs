namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Threading;

    using Base.Services;

    using Google.Protobuf;

    using NLog;

    using DataRow = Base.Services.DataRow;

    /// <summary>
    /// Data reader filled from helper result messages; rows wait in a bounded queue of 10000 until
    /// the caller reads them.
    /// </summary>
    public class GrpcDataReader : DbDataReader
    {
        private readonly BlockingCollection<DataRow> _records = new BlockingCollection<DataRow>(10000);

        private readonly Dictionary<string, int> _nameOrdinalsDict = new Dictionary<string, int>();

        private DataTable _schemaTable;

        private DataRow _currentRecord; // = null;

        private bool _eof; // = false;

        private Exception _readError; // = null;

        internal DataTable SchemaTable
        {
            get { return _schemaTable; }
            set
            {
                _schemaTable = value;

                // map the other way around
                _nameOrdinalsDict.Clear();
                var ordinal = 0;
                // Ordinals follow schema row order, with column names stored in lower case.
                foreach (System.Data.DataRow row in _schemaTable.Rows)
                {
                    // alphabetical ordering may not be applied by all sql engines -- just assume that
                    // schema fields are returned in the same order as data is returned.
                    // A repeated column name keeps the ordinal of its first column.
                    _nameOrdinalsDict.TryAdd(row[0].ToString().ToLower(), ordinal);

                    ordinal++;
                }
            }
        }

        public int TimeOutMs { get; set; }

        public long RequestId { get; internal set; }

        /// <summary>
        /// A read error, if any, is thrown by Read once the rows received before it are read.
        /// </summary>
        public void CompleteAdding(Exception readError = null)
        {
            _readError = readError;
            _records.CompleteAdding();
        }

        public void RecordsReceivedMessage(CallResult item, CancellationToken cancellationToken)
        {
            if (item.IsError)
            {
                // An error result throws at once; rows from earlier messages stay queued.
                throw new GrpcException(@"Error on read.", item.ErrorMessage);
            }

            foreach (var row in item.Rows)
            {
                // Blocks when 10000 rows are already waiting, until the reader takes some or the
                // token is cancelled.
                _records.Add(row, cancellationToken);
            }
        }

        public override string GetName(int ordinal)
        {
            // trivial 'caseless' comparison on both ends is somewhat inefficient;
            // but get someting working first.
            var column = _nameOrdinalsDict.FirstOrDefault(i => i.Value == ordinal);
            return column.Key;
        }

        public override int GetValues(object[] values)
        {
            // Copies only as many values as both the array and the row hold; the return is still
            // the row's full column count.
            for (var idx = 0; idx < Math.Min(values.Length, _currentRecord.Columns.Count); ++idx)
            {
                values[idx] = _currentRecord.Columns[idx].Value;
            }

            return _currentRecord.Columns.Count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return _currentRecord.Columns[ordinal].DbNull;
        }

        /// <summary>
        /// Zero until a schema has been set.
        /// </summary>
        public override int FieldCount => _schemaTable?.Rows.Count ?? 0;

        public override object this[int ordinal] => _currentRecord.Columns[ordinal].Value;

        public override object this[string name] => _currentRecord.Columns[GetOrdinal(name)].Value;

        /// <summary>
        /// Becomes false only after a Read finds nothing, so it is true before any row is read.
        /// </summary>
        public override bool HasRows => !_eof;

        public override bool IsClosed => _eof;

        public override int RecordsAffected => -1;

        /////////// from interface

        public override bool NextResult()
        {
            return false;
        }

        public override bool Read()
        {
            try
            {
                // Only a completed stream is the end of data: for example with TimeOutMs 5000 and
                // no row arriving within 5 seconds, Read throws. TimeOutMs 0 waits without limit.
                if (!_records.TryTake(out _currentRecord, TimeOutMs > 0 ? TimeOutMs : Timeout.Infinite))
                {
                    // nothing found in time.
                    _currentRecord = null;
                    _eof = true;
                    if (_readError != null)
                    {
                        throw _readError as GrpcException ?? new GrpcException(@"Error on read.", _readError.Message);
                    }

                    if (!_records.IsCompleted)
                    {
                        throw new TimeoutException(@"No rows received within " + TimeOutMs + @" ms.");
                    }

                    return false;
                }

                return true;
            }
            catch (OperationCanceledException)
            {
                _eof = true;
                return false;
            }
        }

        public override int Depth => 0;

        /////////// IDataRecord

        /// <summary>
        /// Return the ordinal of a column based on its name. This functions does its best to evaluate if the column exists by
        /// - returning column ordinal if the name is identical
        /// - returning column ordinal if the name is different but with regard to case only, using a modified dictionary.
        /// - throwing an exception if not found at all
        /// </summary>
        /// <param name="name">column name to look up</param>
        /// <returns>ordinal number of column</returns>
        public override int GetOrdinal(string name)
        {
            if (!_nameOrdinalsDict.TryGetValue(name, out var columnOrdinal)) // exact match
            {
                var name2 = name.ToLower();
                if (!_nameOrdinalsDict.TryGetValue(name2, out columnOrdinal)) // match case-insensitive
                {
                    throw new ArgumentException(@"Column '" + name + @"' not found!");
                }

                // The original spelling is cached so the next lookup hits the exact-match path.
                _nameOrdinalsDict[name] = columnOrdinal; // save, so that next time we'll find it by exact match
            }

            return columnOrdinal;
        }

        #region unused

        public override bool GetBoolean(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override byte GetByte(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            // Non-binary columns report zero bytes instead of throwing.
            if (_currentRecord.Columns[ordinal].DataCase != DataPoint.DataOneofCase.BinaryValue)
            {
                return 0;
            }

            var columnData = _currentRecord.Columns[ordinal].BinaryValue;
            if (columnData == null)
            {
                throw new Exception(@"columnData is null");
            }

            if (bufferOffset >= columnData.Length)
            {
                return 0;
            }

            // A zero length returns the total size, letting callers size a buffer before copying.
            if (length == 0)
            {
                return columnData.Length;
            }

            // Clamps the copy to the bytes left: data of 100 bytes, offset 90, length 50 copies
            // 10.
            var lengthToRead = dataOffset + length > columnData.Length
                                   ? columnData.Length - dataOffset
                                   : length;

            // Whole-value request: copy straight in without building an intermediate array.
            if ((dataOffset == 0) && (bufferOffset == 0) && (length == buffer.Length) && (lengthToRead == columnData.Length))
            {
                columnData.CopyTo(buffer, 0);
            }
            else
            {
                Array.Copy(columnData.ToByteArray(), dataOffset, buffer, bufferOffset, lengthToRead);
            }

            return lengthToRead;
        }

        public override char GetChar(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            throw new NotImplementedException();
        }

        public override Guid GetGuid(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override short GetInt16(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override int GetInt32(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override long GetInt64(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override DateTime GetDateTime(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override string GetString(int ordinal)
        {
            return _currentRecord.Columns[ordinal].StringValue;
        }

        public override decimal GetDecimal(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override double GetDouble(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override float GetFloat(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override string GetDataTypeName(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override Type GetFieldType(int ordinal)
        {
            throw new NotImplementedException();
        }

        public override object GetValue(int ordinal)
        {
            return _currentRecord.Columns[ordinal].Value;
        }

        public override IEnumerator GetEnumerator()
        {
            throw new NotImplementedException();
        }

        /////////// DbDataReader specifics

        public override DataTable GetSchemaTable()
        {
            return _schemaTable;
        }

        #endregion
    }
}
