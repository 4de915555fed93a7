/*
 * Wraps a DbTransaction on a given connection. Start opens the connection if it is closed or
 * broken, waits until it is open, begins the transaction at the chosen isolation level and watches
 * the connection's state. While watched, a close after the connection was open throws
 * GenericTransactionException. Commit or Rollback ends the transaction and stops the watch. A
 * Dummy instance has no connection, so all three calls do nothing.
 */
using System.Data;
using System.Data.Common;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// An object to use in place of for example "MySqlTransaction".
    /// </summary>
    public class EaDbTransaction
    {
        public enum TransactionType
        {
            Dummy, Read, Write
        }

        public TransactionType Type { get; set; }

        public DbTransaction DbTransaction;
        private readonly DbConnection _dbConnection;
        private readonly IsolationLevel _isolationLevel;
        /// <summary>
        /// Set once the connection is seen open; only then does a later close count as unexpected.
        /// </summary>
        private bool _connectionWasAlreadyOpen;

        public EaDbTransaction()
        {
            Type = TransactionType.Dummy;
        }

        public EaDbTransaction(TransactionType type, DbConnection dbconnection, IsolationLevel isolationLevel)
        {
            Type = type;
            _dbConnection = dbconnection;
            _isolationLevel = isolationLevel;
        }

        public void Start()
        {
            if (_dbConnection != null)
            {
                CheckConnectionState();

                DbTransaction = _dbConnection.BeginTransaction(_isolationLevel);
                // Subscribed after the transaction begins so that opening the connection in
                // CheckConnectionState does not reach the handler.
                _dbConnection.StateChange += OnConnectionStateChanged;

                if (_dbConnection.State == ConnectionState.Open)
                {
                    _connectionWasAlreadyOpen = true;
                }
            }
        }

        public void Commit()
        {
            if (DbTransaction != null)
            {
                DbTransaction.Commit();
                // Unsubscribing here lets the caller close the connection afterwards without
                // triggering the exception.
                _dbConnection.StateChange -= OnConnectionStateChanged;
            }
        }

        public void Rollback()
        {
            if (DbTransaction != null)
            {
                DbTransaction.Rollback();
                _dbConnection.StateChange -= OnConnectionStateChanged;
            }
        }

        private void OnConnectionStateChanged(object sender, StateChangeEventArgs e)
        {
            if (e.CurrentState == ConnectionState.Open)
            {
                _connectionWasAlreadyOpen = true;
                return;
            }

            // Thrown inside the StateChange handler, so it surfaces from whatever call closed the
            // connection.
            if (e.CurrentState == ConnectionState.Closed && _connectionWasAlreadyOpen)
            {
                throw new GenericTransactionException("Connection to database was unexpectedly closed.");
            }
        }

        private void CheckConnectionState()
        {
            if (_dbConnection.State == ConnectionState.Broken || _dbConnection.State == ConnectionState.Closed)
            {
                _dbConnection.Open();
            }

            //Wait till connection has the state open and is not connecting
            while (_dbConnection.State != ConnectionState.Open || _dbConnection.State == ConnectionState.Connecting)
            {
                // Polls every 10 ms, with no timeout, until the state reads Open.
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
