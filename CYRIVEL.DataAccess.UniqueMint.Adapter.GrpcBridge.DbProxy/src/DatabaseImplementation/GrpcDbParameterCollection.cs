/*
 * Keeps a list of GrpcDbParameter objects in step with the Parameters list of the RemoteDbCommand
 * it was built for, so the same index refers to the same parameter in both lists. Every change is
 * applied to both lists, which lets the command send its parameters without copying them. Only
 * GrpcDbParameter instances are accepted, and name lookups use case-sensitive ordinal string
 * equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    public class GrpcDbParameterCollection : DbParameterCollection
    {
        private RemoteDbCommand _remoteCommand;
        private readonly List<GrpcDbParameter> _params = new List<GrpcDbParameter>();

        public GrpcDbParameterCollection(RemoteDbCommand remoteCommand)
        {
            _remoteCommand = remoteCommand;
        }
        public override int Add(object value)
        {
            var param = (GrpcDbParameter) value;
            _remoteCommand.Parameters.Add(param.RemoteDbParameter);
            _params.Add(param);
            // Returns the index of the new item, for example 0 for the first parameter added.
            return _params.Count - 1;
        }

        public override bool Contains(object value)
        {
            return _params.Contains((GrpcDbParameter) value);
        }

        public override void Clear()
        {
            _params.Clear();
            _remoteCommand.Parameters.Clear();
        }

        public override int IndexOf(object value)
        {
            return _params.IndexOf((GrpcDbParameter)value);
        }

        public override void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public override void Remove(object value)
        {
            var param = (GrpcDbParameter) value;
            _params.Remove(param);
            // Removed from both lists by reference; a parameter not in the collection leaves both
            // lists unchanged.
            _remoteCommand.Parameters.Remove(param.RemoteDbParameter);
        }

        public override void RemoveAt(int index)
        {
            _params.RemoveAt(index);
            _remoteCommand.Parameters.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            // Walks backwards so that removing an index does not shift entries still to be
            // checked. Every parameter with the name is removed, not just the first.
            for (int i = _params.Count - 1; i >= 0; i--)
            {
                if (_params[i].ParameterName.Equals(parameterName))
                {
                    RemoveAt(i);
                }
            }
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            var param = (GrpcDbParameter) value;
            _params[index] = param;
            // Replaces the parameter in both lists at the same index, keeping them aligned.
            _remoteCommand.Parameters[index] = param.RemoteDbParameter;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            // Only the first matching parameter is replaced; an unknown name changes nothing and
            // raises no error.
            for (int i = 0; i < _params.Count; i++)
            {
                if (_params[i].ParameterName.Equals(parameterName))
                {
                    SetParameter(i, value);
                    return;
                }
            }
        }

        public override int Count => _params.Count;
        public override object SyncRoot { get; }

        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < _params.Count; i++)
            {
                if (_params[i].ParameterName.Equals(parameterName))
                {
                    return i;
                }
            }

            // Returns -1 for a name that is not present, while GetParameter(string) throws in the
            // same case.
            return -1;
        }

        /// <summary>
        /// Enumerates only the local list, which matches RemoteDbCommand.Parameters as long as
        /// every change goes through this collection.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            return _params.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return _params[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            for (int i = 0; i < _params.Count; i++)
            {
                if (_params[i].ParameterName.Equals(parameterName))
                {
                    return _params[i];
                }
            }

            throw new ArgumentException("Parameter '" + parameterName + "' not found!");
        }

        public override bool Contains(string parameterName)
        {
            return _params.Any(i => i.ParameterName.Equals(parameterName));
        }

        public override void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }

        public override void AddRange(Array values)
        {
            // All items are checked before any is added, so a wrong type anywhere in the array
            // leaves the collection unchanged.
            foreach (var value in values)
            {
                // This is an exact type check, so subclasses of GrpcDbParameter are rejected here
                // even though Add accepts them.
                if (value.GetType() != typeof(GrpcDbParameter))
                {
                    throw new ArgumentException("Only items of type GrpcDbParameter allowed!");
                }
            }
            foreach (var value in values)
            {
                Add(value);
            }
        }

        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;
    }
}
