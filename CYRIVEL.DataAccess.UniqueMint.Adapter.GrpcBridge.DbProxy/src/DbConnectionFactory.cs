/*
 * Installs an assembly-resolve redirect once per process and hands connection creation to
 * GrpcDbConnectionFactory, using the port of the shared bridge server. The static constructor runs
 * before the type is first used, so the redirect is in place before CreateDbConnection runs. The
 * first CreateDbConnection call also starts the server through GrpcBridgeServer.Instance.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;

    using DatabaseImplementation;

    public class DbConnectionFactory
    {
        static DbConnectionFactory()
        {
            // Each pair names an assembly and the version it is redirected to.
            Tuple<string, string>[] redirects =
            {
                new Tuple<string, string>("System.Runtime", "2.6.10.0"),
                new Tuple<string, string>("System.Threading.Tasks", "2.6.10.0"),
                new Tuple<string, string>("System.Numerics.Vectors", "4.1.4.0"),
                new Tuple<string, string>("System.Runtime.CompilerServices.Unsafe", "4.0.6.0"),
                new Tuple<string, string>("System.Buffers", "4.0.3.0"),
            };

            try
            {
                AppDomain.CurrentDomain.AssemblyResolve +=
                    (sender, eventArgs) =>
                        {
                            var assemblyName = new AssemblyName(eventArgs.Name);
                            // A request matches only if its name is listed and its version is
                            // below the listed one. For example, a lower System.Buffers request is
                            // loaded again at the listed version, while an equal or higher version
                            // falls through to null.
                            var tuple = redirects.FirstOrDefault(r =>
                                                                     r.Item1 == assemblyName.Name && assemblyName.Version < new Version(r.Item2));
                            if (tuple != null)
                            {
                                assemblyName.Version = new Version(tuple.Item2);
                                return Assembly.Load(assemblyName);
                            }

                            return null;
                        };
            }
            catch
            {
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Reflection.PropertyInfo.SetValue(System.Object,System.Object)")]
        public static GrpcDbConnection CreateDbConnection(string connectionString, string jetExe)
        {
            return GrpcDbConnectionFactory.CreateDbConnection(connectionString, jetExe, GrpcBridgeServer.Instance.BoundPort);
        }
    }
}
