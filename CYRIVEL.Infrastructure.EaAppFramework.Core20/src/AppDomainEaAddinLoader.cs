using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CYRIVEL.Infrastructure.EaAppFramework.Core20
{
    /// <summary>
    /// Builds one child application domain per loader and creates an add-in instance inside it. The
    /// domain is created on the first Load call and reused by later calls, so the name, base folder
    /// and config chosen on that first call stay fixed for the loader's lifetime.
    /// </summary>
    public class AppDomainEaAddinLoader
    {
        /// <summary>
        /// Set by each Load call before the domain is built, because GetAppDomainConfigFile reads
        /// it to find the "&lt;assembly&gt;.config" file next to the add-in assembly.
        /// </summary>
        private string _assemblyFilePath;
        /// <summary>
        /// An empty name is replaced in GetAppDomainSetup. The generic Load uses the type's full
        /// name, and the string-based Load passes this same field, so there it stays empty unless a
        /// constructor supplied one.
        /// </summary>
        private string _defaultDomainName;
        /// <summary>
        /// May hold either a folder or a file path. A file path is reduced to its folder before it
        /// becomes the domain's ApplicationBase.
        /// </summary>
        private string _defaultApplicationBase;

        public AppDomain Domain { get; private set; }

        /// <summary>
        /// Default constructor, basically a convenience overload
        /// This is intended for a default version so the domain name
        /// will be based on the type name passed in.
        /// </summary>
        public AppDomainEaAddinLoader()
            : this(string.Empty, string.Empty)
        { }

        /// <summary>
        /// Constructor for a predefined app domain name.
        /// </summary>
        /// <param name="domainNameIn">The app domain name</param>
        public AppDomainEaAddinLoader(string domainNameIn)
            : this(domainNameIn, string.Empty)
        { }

        /// <summary>
        /// Constructor for a predefined app domain name and application base directory
        /// </summary>
        /// <param name="domainNameIn">The app domain name</param>
        /// <param name="applicationBaseDirectoryIn">The application base directory</param>
        public AppDomainEaAddinLoader(string domainNameIn, string applicationBaseDirectoryIn)
        {
            // Empty strings from the shorter constructors mean "work it out later" and are filled
            // in lazily by GetAppDomainSetup.
            _defaultDomainName = domainNameIn;
            _defaultApplicationBase = applicationBaseDirectoryIn;
        }

        /// <summary>
        /// Returns the config file for the app domain configuration file
        /// </summary>
        public string GetAppDomainConfigFile()
        {
            // Example: for C:\addins\Foo.dll this looks for C:\addins\Foo.dll.config. Before any
            // Load call the field is null, so the lookup becomes just ".config".
            string cachedConfigFile = _assemblyFilePath + ".config";
            if (File.Exists(cachedConfigFile))
                return cachedConfigFile;
            // An empty ConfigurationFile leaves the child domain without an add-in specific config
            // file.
            return string.Empty;
        }

        /// <summary>
        /// Also registers search folders with the resolver and hooks AssemblyResolve on the current
        /// domain. Every call adds another subscription, but it is only called while Domain is
        /// still null.
        /// </summary>
        private AppDomainSetup GetAppDomainSetup(string typeFullName)
        {
            // can't set these arbitrarily in the appdomain
            AppDomainSetup domainSetup =
                new AppDomainSetup
                {
                    DisallowBindingRedirects = false,
                    ConfigurationFile = GetAppDomainConfigFile()
                };

            // Falls back to this framework assembly's own location, which is a file path and is
            // cut down to its folder below.
            if (string.IsNullOrEmpty(_defaultApplicationBase))
                _defaultApplicationBase = Assembly.GetExecutingAssembly().Location; // the CoreEAAddin.dll location

            //https://stackoverflow.com/questions/43819534/how-can-i-specify-absolute-paths-in-apps-configuration-file
            string applicationBase = _defaultApplicationBase;
            // The host process's base folder becomes the child's private bin path, so libraries
            // that sit beside the host can still be probed.
            string privatePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            // File.Exists is false for a directory, so a value that is already a folder passes
            // through unchanged.
            if (File.Exists(applicationBase))
                applicationBase = Path.GetDirectoryName(applicationBase);

            domainSetup.ApplicationBase = applicationBase;
            // Need to set the private binpath. One would think the app domain config file configuration
            // would be able to handle this, but it can't and is really dodgy
            domainSetup.PrivateBinPath = privatePath;

            // Both folders are also searched by the manual resolver, for the cases where normal
            // probing fails.
            AssemblyResolver.AddAssemblySearchDir(applicationBase);
            AssemblyResolver.AddAssemblySearchDir(privatePath);
            // The hook is on the current domain, not the new one, so it handles loads made here,
            // such as unwrapping the proxy type.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.Resolve;

            // add appdomain name if not populated
            if (string.IsNullOrEmpty(_defaultDomainName))
                _defaultDomainName = typeFullName;
            // The domain name is decided only after the setup is built, and the caller reads
            // _defaultDomainName after this returns, so this ordering matters.
            return domainSetup;
        }

        /// <summary>
        /// T must live in an assembly with a real file location, because the child domain loads it
        /// again from that path.
        /// </summary>
        public T Load<T>() where T : EaAddinBase
        {
            // note that I am assuming that only EA add-ins will be used here.
            // Other GenericTypes might complicate this but probably not hugely
            // This is the only important concept here because any child assemblies
            // will still follow the standard .Net pattern for finding and loading
            // (although replacing privatepath with PrivateBinPath in the GetSetup)
            _assemblyFilePath = typeof(T).Assembly.Location;
            // A file path is added as its containing folder, which is how AssemblyResolver handles
            // it.
            AssemblyResolver.AddAssemblySearchDir(_assemblyFilePath);

            // Only the first call builds the domain. Later calls reuse it even when T comes from a
            // different assembly, and that assembly's config file is then not applied.
            if (Domain == null)
            {
                // This must come before CreateDomain because it fills in the domain name when none
                // was given.
                AppDomainSetup appDomainSetup = GetAppDomainSetup(typeof(T).FullName);
                Domain = AppDomain.CreateDomain(_defaultDomainName, AppDomain.CurrentDomain.Evidence, appDomainSetup);
            }

            // A dynamic assembly has an empty Location and never null, so this guard does not
            // catch that case.
            Type genericType = typeof(T);
            if (genericType.Assembly.Location == null)
                throw new ArgumentNullException("GenericType", "Type assembly location not set");

            // The instance lives in the child domain and comes back as a remoting proxy. This
            // relies on EaAddinBase being marshalled by reference across domains.
            return (T)Domain.CreateInstanceFromAndUnwrap(genericType.Assembly.Location,
                genericType.FullName);
        }

        /// <summary>
        /// Loads by file and type name without needing the type here. typeName must be the full,
        /// namespace-qualified name.
        /// </summary>
        public EaAddinBase Load(string assemblyFile, string typeName)
        {
            // note that I am assuming that only EA add-ins will be used here.
            // Other GenericTypes might complicate this but probably not hugely
            // This is the only important concept here because any child assemblies
            // will still follow the standard .Net pattern for finding and loading
            // (although replacing privatepath with PrivateBinPath in the GetSetup)
            _assemblyFilePath = assemblyFile;
            AssemblyResolver.AddAssemblySearchDir(assemblyFile);
            
            if (Domain == null)
            {
                // The domain name is passed in as the type-name fallback. If no name was supplied,
                // the domain is created with an empty name.
                var appDomainSetup = GetAppDomainSetup(_defaultDomainName);
                Domain = AppDomain.CreateDomain(_defaultDomainName, AppDomain.CurrentDomain.Evidence, appDomainSetup);
            }
            
            // The cast succeeds only if the remote type derives from the EaAddinBase loaded in
            // this domain; otherwise it throws InvalidCastException.
            return (EaAddinBase)Domain.CreateInstanceFromAndUnwrap(assemblyFile, typeName);
        }
    }

    /// <summary>
    /// A process-wide singleton that keeps the search folders and remembers which assemblies it
    /// loaded by hand. Its lists are not synchronised.
    /// </summary>
    internal class AssemblyResolver
    {
        private static readonly Lazy<AssemblyResolver> lazy = new Lazy<AssemblyResolver>(() => new AssemblyResolver());
        public static AssemblyResolver Instance => lazy.Value;

        /// <summary>
        /// Entries are stored lower-cased. A file path is stored as the lower-cased folder it sits
        /// in.
        /// </summary>
        private readonly List<string> _searchDirs = new List<string>();
        /// <summary>
        /// Holds simple names, so satellite requests can be matched to their base assembly later.
        /// </summary>
        private readonly List<string> _manuallyLoadedAssemblies = new List<string>();
        
        /// <summary>
        /// Walks each search folder recursively, in the order they were added, and returns the
        /// first match. A folder that does not exist makes Directory.GetFiles throw.
        /// </summary>
        private string GetAssemblyFile(string fileName)
        {
            return Instance._searchDirs
                .Select(dir => Directory.GetFiles(dir, fileName, SearchOption.AllDirectories).FirstOrDefault())
                .FirstOrDefault(item => item != null);
        }

        internal AssemblyResolver()
        {
            // Created lazily by the first Instance access, which ties the same handler to resource
            // lookups in the current domain.
            AppDomain.CurrentDomain.ResourceResolve += AssemblyResolve;
        }

        public static void AddAssemblySearchDir(string dir)
        {
            // The duplicate check compares the lower-cased input. A file path is stored as its
            // folder, so adding the same file again does not match and its folder is added again.
            if (!string.IsNullOrEmpty(dir) && 
                !Instance._searchDirs.Contains(dir.ToLower()))
            {
                if (File.Exists(dir))
                {
                    Instance._searchDirs.Add(Path.GetDirectoryName(dir.ToLower()));
                }
                else
                    Instance._searchDirs.Add(dir.ToLower());
            }
        }

        /// <summary>
        /// This is essentially what fusion is supposed to do
        /// There are some paths where fusion doesn't work
        /// (specifically in this case when the path is too long)
        /// Again, it is possible to copy the microsoft fusion loader
        /// but essentially the concept is searching the directories for the files
        /// The main speed bump is loading required files by names only which it 
        /// can't really do. This is not a viable proposition for site file loading
        /// </summary>
        /// <param name="sender">Assembly Resolve Sender</param>
        /// <param name="args">Assembly Resolve Arguments</param>
        public static Assembly Resolve(Object sender, ResolveEventArgs args)
        {
            // A static entry point so the singleton can be attached as an event handler.
            return Instance.AssemblyResolve(sender, args);
        }

        /// <summary>
        /// This is essentially what fusion is supposed to do
        /// There are some paths where fusion doesn't work
        /// (specifically in this case when the path is too long)
        /// Again, it is possible to copy the microsoft fusion loader
        /// but essentially the concept is searching the directories for the files
        /// The main speed bump is loading required files by names only which it 
        /// can't really do. This is not a viable proposition for site file loading
        /// </summary>
        /// <param name="sender">Assembly Resolve Sender</param>
        /// <param name="args">Assembly Resolve Arguments</param>
        private Assembly AssemblyResolve(Object sender, ResolveEventArgs args)
        {
            // Searches only when no requesting assembly is reported. Otherwise it returns null so
            // the runtime treats the resolve as failed.
            if (args.RequestingAssembly == null)
            {
                // Satellite (culture resource) assemblies are resolved only for assemblies this
                // resolver loaded itself.
                if (!isSatelliteAssembly(args.Name))
                {
                    AssemblyName assemblyName = new AssemblyName(args.Name);
                    string fileName = assemblyName.Name + ".dll";
                    string loadAssemblyFile = GetAssemblyFile(fileName);
                    if (!String.IsNullOrEmpty(loadAssemblyFile))
                    {
                        try
                        {
                            // The name is recorded before loading, so it remains in the list even
                            // when LoadFile throws.
                            Instance._manuallyLoadedAssemblies.Add(assemblyName.Name);
                            // LoadFile loads into no binding context, so the same file may load
                            // more than once if something else also binds it.
                            return Assembly.LoadFile(loadAssemblyFile);
                        }
                        catch
                        {
                            // This is always null here, which tells the runtime the resolve
                            // failed.
                            return args.RequestingAssembly;
                        }
                    }
                }
                else
                {
                    // Assumes a full display name containing a comma. isSatelliteAssembly only
                    // returns true after finding one, so this is safe here.
                    var comma = args.Name.IndexOf(',');
                    var name = args.Name.Substring(0, comma);
                    // Example: "Foo.resources, Culture=de, ..." becomes "Foo", which is then
                    // checked against the manually loaded names.
                    if (name.EndsWith(".resources"))
                        name = name.Substring(0, name.Length - ".resources".Length);
                    if (Instance._manuallyLoadedAssemblies.Contains(name))
                    {
                        AssemblyName assemblyName = new AssemblyName(args.Name);
                        // Searches for "Foo.resources.dll" in the search folders. The first match
                        // is taken, whatever culture folder it sits in.
                        string fileName = assemblyName.Name + ".dll";
                        string loadAssemblyFile = GetAssemblyFile(fileName);
                        if (!String.IsNullOrEmpty(loadAssemblyFile))
                        {
                            try
                            {
                                Instance._manuallyLoadedAssemblies.Add(assemblyName.Name);
                                return Assembly.LoadFile(loadAssemblyFile);
                            }
                            catch
                            {
                                return args.RequestingAssembly;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True only for a name ending in ".resources" before its first comma with a Culture other
        /// than "neutral". A name without a comma, or without a Culture part, throws inside the try
        /// and yields false.
        /// </summary>
        private bool isSatelliteAssembly(string assemblyName)
        {
            int comma = assemblyName.IndexOf(',');
            try
            {
                // Example: "Foo.resources, Culture=de, ..." has its comma at index 13, so the 10
                // characters from index 3 are ".resources".
                if (string.Equals(assemblyName.Substring(comma - 10, 10), ".resources"))
                {
                    // Adding 8 skips past "Culture=". If the text is missing, IndexOf returns -1
                    // and the result becomes 7.
                    int culture = assemblyName.IndexOf("Culture=", comma, StringComparison.InvariantCultureIgnoreCase) + 8;
                    // A Culture part that comes last has no trailing comma, so this returns -1 and
                    // the Substring below throws, giving false.
                    int slash = assemblyName.IndexOf(',', culture);
                    if (!string.Equals(assemblyName.Substring(culture, slash - culture), "neutral"))
                        return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}
