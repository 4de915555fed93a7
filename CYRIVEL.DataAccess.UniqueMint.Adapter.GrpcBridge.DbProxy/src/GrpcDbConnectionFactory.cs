/*
 * Creates a connection under a fresh GUID, registers it with the bridge server and starts its
 * external process. If the start fails, the registration is undone.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy
{
    using System;

    using DatabaseImplementation;

    public class GrpcDbConnectionFactory
    {
        public static GrpcDbConnection CreateDbConnection(string connectionString, string jetExe, int port)
        {
            var guid = Guid.NewGuid().ToString();

            var result = new GrpcDbConnection(guid) { ConnectionString = connectionString };

            // Registration comes before StartJetExe, so the id passed to it can already be looked
            // up.
            GrpcBridgeServer.Instance.RegisterConnection(guid, result);

            var host = UniqueMintSettingsManager.GetSetting("UniqueMint.GrpcBridge.Host", "127.0.0.1");

            try
            {
                result.StartJetExe(jetExe, host, port, guid);
            }
            catch
            {
                GrpcBridgeServer.Instance.DropConnection(guid);

                throw;
            }

            return result;
        }
    }
}
