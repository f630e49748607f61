/*
 * Keeps a catalog of setting declarations for the whole process. It finds them by reflection over
 * the assemblies loaded from the application base directory and indexes them by group name, then
 * by setting name. It also holds an array of storage providers ordered by descending priority.
 * Initialize builds both under a lock, publishes the new declaration list and group index only
 * after the scan completes, sets IsInitialized, and subscribes to AssemblyLoad so each later
 * assembly load repeats the whole build. Contains, GetSettingDeclarations, GetSettingKinds and
 * QuerySettingDeclaration call EnsureInitialized before reading the index. The GetProvider
 * overloads pick a provider by exact type or by shared capability bits.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using Alrinor.Sprout.Application;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Configuration
{
    /// <summary>
    /// Provides a meta description of all settings in the system.
    /// </summary>
    internal sealed partial class SettingInventory
    {
        /// <summary>
        /// Created eagerly by the static field initializer, and returned by Instance.
        /// </summary>
        private static SettingInventory instance = new SettingInventory();
        /// <summary>
        /// Serializes runs of Initialize(bool, ...), including the runs started by AssemblyLoad, so
        /// two rebuilds of the index never interleave.
        /// </summary>
        private readonly object myLock = new object();
        /// <summary>
        /// Keyed by settings type; ClearForUnitTests empties the one held by the singleton.
        /// </summary>
        private Dictionary<Type, ApplicationSettingsBase> applicationSettingsCache = new Dictionary<Type, ApplicationSettingsBase>();
        private ISettingStorageProvider[] settingProviders;
        private byte[] inventoryData;
        /// <summary>
        /// A plain list filled by RegisterAssemblyLoadType, so adding the same type twice gives two
        /// entries.
        /// </summary>
        private List<Type> assemblyLoadRegister = new List<Type>();
        private Dictionary<Type, Type> settingTypesByInterface;
        /// <summary>
        /// Flat list of every declaration from the last completed Initialize, including ungrouped
        /// ones that the group index skips; it is replaced as a whole rather than edited in place.
        /// </summary>
        private List<SettingMetadata> settingDeclarations = new List<SettingMetadata>();
        private Dictionary<Type, Type> settingTypesByReadonlyInterface;
        /// <summary>
        /// Maps group name to (setting name to declaration). The outer dictionary uses the default
        /// case-sensitive comparer, while each inner one ignores case, so "Mail"/"Port" and
        /// "Mail"/"PORT" find the same entry but "mail"/"Port" does not.
        /// </summary>
        private Dictionary<string, Dictionary<string, SettingMetadata>> sortedSettings = new Dictionary<string, Dictionary<string, SettingMetadata>>();
        /// <summary>
        /// Providers in descending Priority order with nulls removed; it stays null until the first
        /// Initialize(bool, ...) completes its provider step, and ReInitializeOnAssemblyLoad passes
        /// it back in.
        /// </summary>
        private ISettingStorageProvider[] settingProvidersAsArray;
        private bool isInitialized;

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <value>The singleton.</value>
        /// <remarks>
        /// Do not use this property from the constructor to avoid re-entrancy!
        /// </remarks>
        public static SettingInventory Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return instance; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
        internal bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isInitialized; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.isInitialized = value; }
        }

        /// <summary>
        /// Indicates whether the inventory contains the specified settings by name.
        /// This method is typically used in a function which can encounter random settings, for example a UI tool, ...
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>
        /// A bool value indicating whether the setting inventory contains the specified settings by name.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">groupName - groupName can not be null or empty.</exception>
        /// <exception cref="System.ArgumentNullException">settingName - settingName can not be null or empty.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(string groupName, string settingName)
        {
            // Empty strings are rejected along with null, and both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(groupName)) { throw new ArgumentNullException("groupName", "groupName can not be null or empty."); }
            if (string.IsNullOrEmpty(settingName)) { throw new ArgumentNullException("settingName", "settingName can not be null or empty."); }
            this.EnsureInitialized();
            // The group lookup is case-sensitive and the setting lookup ignores case, following
            // the comparers of the two dictionary levels.
            return this.sortedSettings.ContainsKey(groupName) && this.sortedSettings[groupName].ContainsKey(settingName);
        }

        /// <summary>
        /// Provides a list of all plain types, usually used for DI-managed settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Type> GetAllPlainDotnetSettingClasses()
        {
            // Reads the flat list without calling EnsureInitialized, so before the first
            // Initialize it yields nothing. The query is deferred but bound to the list current at
            // the call, and a later rebuild publishes a new list that this enumeration does not
            // see.
            return settingDeclarations.Where(s => s.DefaultInstanceType != null && s.IsPlainDotnet).Select(s => s.DefaultInstanceType);
        }

        /// <summary>
        /// Gets the setting declarations.
        /// </summary>
        /// <returns>An enumeration of settings declarations.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<ISettingMetadata> GetAllSettingDeclarations()
        {
            // Ungrouped declarations never appear, because Initialize leaves them out of the
            // index; without an EnsureInitialized call, an uninitialized inventory yields an empty
            // sequence.
            return this.sortedSettings.SelectMany(pair => pair.Value.Values);
        }
        
        /// <summary>
        /// Provides a list of all SettingRW interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Type> GetAllSettingRWInterfaces()
        {
            Contract.Ensures(Contract.Result<List<Type>>() != null);
            var result = new List<Type>();

            // One entry is added per grouped declaration, in the order the group index enumerates
            // them, after AssertConsistency has run on it.
            foreach (var declaration in this.GetAllSettingDeclarations())
            {
                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.GetAllSettingRWInterfaces() iterating over declaration: \"{0}\"", declaration);
                this.AssertConsistency(declaration);

                result.Add(declaration.SettingRWInterface);
            }

            return result;
        }

        /// <summary>
        /// Gets the default instance of a settings object.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Setting value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetDefaultInstance(Type type)
        {
            // A null type gives null instead of an exception.
            if (type == null)
            {
                return null;
            }

            // Takes the first declaration in list order whose default instance type is assignable
            // to the requested type, so asking for a base class or interface matches the first
            // implementing declaration. Declarations without a default instance type never match,
            // since IsAssignableFrom(null) is false.
            SettingMetadata settingMetadata = settingDeclarations.FirstOrDefault(s => type.IsAssignableFrom(s.DefaultInstanceType));
            // Without a match, the static SettingMetadata.CreateDefaultInstance builds from the
            // requested type itself.
            return settingMetadata != null ? settingMetadata.CreateDefaultInstance() : SettingMetadata.CreateDefaultInstance(type);
        }

        /// <summary>
        /// Gets the setting declaration.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>A setting declaration.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISettingMetadata GetSettingDeclaration(string groupName, string settingName)
        {
            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Entering SettingInventory.GetSettingDeclaration(groupName={0}, settingName={1})", groupName, settingName);

            Contract.Requires(!string.IsNullOrEmpty(groupName), "!string.IsNullOrEmpty(groupName) not true in SettingInventory.GetSettingDeclaration(string, string)");
            Contract.Requires(!string.IsNullOrEmpty(settingName), "!string.IsNullOrEmpty(settingName) not true in SettingInventory.GetSettingDeclaration(string, string)");
            Contract.Ensures(Contract.Result<ISettingMetadata>() != null, "Contract.Result<ISettingMetadata>() != null not true in SettingInventory.GetSettingDeclaration(string, string)");

            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Exiting SettingInventory.GetSettingDeclaration(groupName={0}, settingName={1})", groupName, settingName);

            // QuerySettingDeclaration initializes the inventory on demand before the lookup.
            return this.QuerySettingDeclaration(groupName, settingName);
        }

        /// <summary>
        /// Gets the type from interface.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns>A type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type GetSettingTypeFromInterface(Type interfaceType)
        {
            Contract.Requires(interfaceType != null);
            Contract.Ensures(Contract.Result<Type>() != null);

            // Returns the default instance type of the first grouped declaration whose RW
            // interface equals the argument exactly; a derived interface does not match.
            foreach (SettingMetadata declaration in this.GetAllSettingDeclarations())
            {
                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.GetSettingTypeFromInterface(type={0}) iterating over declaration: \"{1}\"", interfaceType, declaration);

                if (declaration.SettingRWInterface == interfaceType)
                {
                    return declaration.DefaultInstanceType;
                }
            }

            // Reached when no grouped declaration has that RW interface, including when the
            // inventory is still empty.
            throw new ArgumentException("No type found for given interface", "interfaceType");
        }

        /// <summary>
        /// Gets the type from interface.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns>A type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type GetSettingTypeFromReadonlyInterface(Type interfaceType)
        {
            Contract.Requires(interfaceType != null);
            Contract.Ensures(Contract.Result<Type>() != null);

            foreach (var declaration in this.GetAllSettingDeclarations())
            {
                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.GetSettingTypeFromReadonlyInterface(type={0}) iterating over declaration: \"{1}\"", interfaceType, declaration);

                if (declaration.SettingsReadInterface == interfaceType)
                {
                    // A read-interface match is mapped back through its RW interface, so the
                    // second scan returns the first declaration with that RW interface, which need
                    // not be the one matched here.
                    return this.GetSettingTypeFromInterface(declaration.SettingRWInterface);
                }
            }

            throw new ArgumentException("No type found for given interface", "interfaceType");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearForUnitTests()
        {
            // Works on the singleton's cache, whichever instance the tests use otherwise.
            Dictionary<Type, ApplicationSettingsBase> cache = instance.applicationSettingsCache;

            cache.Clear();
        }

        /// <summary>
        /// Gets the setting declaration.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <returns>A setting declaration.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IEnumerable<ISettingMetadata> GetSettingDeclarations(string groupName)
        {
            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Entering SettingInventory.GetSettingDeclaration(groupName={0})", groupName);

            Contract.Requires(!string.IsNullOrEmpty(groupName), "!string.IsNullOrEmpty(groupName) not true in SettingInventory.GetSettingDeclarations(string)");
            Contract.Ensures(Contract.Result<IEnumerable<ISettingMetadata>>() != null, "Contract.Result<IEnumerable<ISettingMetadata>>() != null not true in SettingInventory.GetSettingDeclaration(string, string)");

            this.EnsureInitialized();

            Dictionary<string, SettingMetadata> settingDeclarations;

            if (this.sortedSettings.TryGetValue(groupName, out settingDeclarations))
            {
                // A copy is returned as an array, so a later rebuild or AddToSortedSettings does
                // not change what the caller holds.
                return settingDeclarations.Values.ToArray();
            }
            else
            {
                // An unknown group gives an empty list, whereas GetSettingKinds throws for it.
                return new List<ISettingMetadata>();
            }
        }

        /// <summary>
        /// Provides a list of several property values about a setting.
        /// </summary>
        /// <param name="groupName">The group name.</param>
        /// <returns>An enumeration of kinds for a groupname.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ISet<SettingKind> GetSettingKinds(string groupName)
        {
            Contract.Requires(!string.IsNullOrEmpty(groupName));
            Contract.Ensures(Contract.Result<ISet<SettingKind>>() != null);
            Contract.Ensures(Contract.Result<ISet<SettingKind>>().Count != 0);
            this.EnsureInitialized();
            if (!this.sortedSettings.ContainsKey(groupName))
            {
                throw new ArgumentException("Setting group could not be found", "groupName");
            }

            ISet<SettingKind> result = CollectionFactory.CreateSetWithEnumValues<SettingKind>();

            var settingsForGroup = this.sortedSettings[groupName];
            foreach (var pairOfKeyAndSettingDeclaration in settingsForGroup)
            {
                // Being a set, the result keeps each kind once even when many settings of the
                // group share it.
                result.Add(pairOfKeyAndSettingDeclaration.Value.SettingKind);
            }

            if (result.Count == 0)
            {
                throw new InvalidOperationException("No setting kind for given group found.");
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Initialize()
        {
            // A lone bool binds to Initialize(bool, params ...) with an empty provider array, so
            // only the built-in provider is used.
            this.Initialize(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Initialize(params ISettingStorageProvider[] otherProviders)
        {
            var argsCount = otherProviders == null ? 0 : otherProviders.Length;
            var providers = new List<ISettingStorageProvider>(1 + argsCount);
            // The built-in provider is added here and false is passed on, so it appears once,
            // together with the given providers before sorting by priority.
            providers.Add(new BuiltInSettingStorageDotnet());

            if (otherProviders != null)
            {
                providers.AddRange(otherProviders);
            }

            this.Initialize(false, providers.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Initialize(bool useBuildInProvider, params ISettingStorageProvider[] otherProviders)
        {
            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Entering SettingInventory.Initialize()");

            AssertionManager.Enable();
            lock (this.myLock)
            {
                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.Initialize(): lock taken");

                // The index and the declaration list are built in new collections and published
                // only when complete, so a caller still reading the previous ones is not disturbed.
                var groupIndex = new Dictionary<string, Dictionary<string, SettingMetadata>>();
                var declarationList = new List<SettingMetadata>();
                // Cleared first, so IsInitialized reads false during the rebuild and stays false
                // if a step below throws, while the previous collections remain published.
                this.IsInitialized = false;

                // Removing before adding leaves one handler per instance however often Initialize
                // runs. The handler calls back into this method; Monitor locks are re-entrant, so
                // an assembly load on this thread inside the lock starts a nested rebuild.
                AppDomain.CurrentDomain.AssemblyLoad -= new AssemblyLoadEventHandler(this.ReInitializeOnAssemblyLoad);
                AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(this.ReInitializeOnAssemblyLoad);

                /*------------------------------
                 * Build providers array
                    -----------------------------*/
                var providers = new List<ISettingStorageProvider>();
                // The params overload passes false here because it has already put a built-in
                // provider into otherProviders.
                if (useBuildInProvider)
                {
                    providers.Add(new BuiltInSettingStorageDotnet());
                }

                if (otherProviders != null)
                {
                    foreach (var otherProvider in otherProviders)
                    {
                        // With failure logging enabled a null provider goes to a contract
                        // assertion; otherwise it is handed to EnvironmentService.FailFast.
                        if (AssertionManager.IsFailureLoggingEnabled)
                        {
                            Contract.Assert(otherProvider != null, "performing internal work: initializing set of providers should not contain null values");
                        }
                        else
                        {
                            if (otherProvider == null)
                            {
                                EnvironmentService.FailFast("View CS assertions for help");
                            }
                        }

                        providers.Add(otherProvider);
                    }
                }

                // Sorted by Priority, highest first; OrderByDescending is stable, so equal
                // priorities keep their order. Example: built-in at 0, then A at 5 and B at 5,
                // yields A, B, built-in.
                this.settingProvidersAsArray = providers.Select(
                    sp =>
                     new
                     {
                         Instance = sp,
                         Priority = sp.Priority
                     })
                    .OrderByDescending(o => o.Priority)
                    .Select(o => o.Instance)
                    .ToArray();

                if (this.settingProvidersAsArray == null)
                { 
                    throw new InvalidOperationException("Setting providers array could not be built."); 
                }

                // Drops null entries while keeping the order of the rest.
                this.settingProvidersAsArray = (from o in this.settingProvidersAsArray where o != null select o).ToArray();

                if (this.settingProvidersAsArray == null)
                { 
                    throw new InvalidOperationException("After eliminating all null entries: Setting providers array could not be built."); 
                }

                /*------------------------------
                 * Build serializers array
                    -----------------------------*/
                var serializers = new List<ISettingFormatter>();
                // Only the built-in formatter is created, and its Initialize runs again on every
                // rebuild.
                serializers.Add(new BuiltInSettingFormatterDotnet());

                foreach (var serializer in serializers.ToList())
                {
                    if (AssertionManager.IsFailureLoggingEnabled)
                    {
                        Contract.Assert(serializer != null, "performing internal work: initializing set of serializers should not contain null values");
                    }
                    else
                    {
                        if (serializer == null)
                        {
                            EnvironmentService.FailFast("View CS assertions for help");
                        }
                    }

                    serializer.Initialize();
                }

                /*------------------------------
                 * and now fill the cache
                    -----------------------------*/
                var allTypesAndAllAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.Location.StartsWith(AppDomain.CurrentDomain.BaseDirectory, StringComparison.OrdinalIgnoreCase)).SelectMany(a => a.GetTypesNoException()).ToArray();

                // First pass: every concrete type implementing ISettingDeclaration is loaded as
                // metadata.
                declarationList.AddRange(from t in allTypesAndAllAssemblies
                                                  where typeof(ISettingDeclaration).IsAssignableFrom(t) 
                                                  where !t.IsAbstract
                                                  select SettingMetadata.Load(t));

                // Second pass: concrete classes carrying the RW or read-only declaration
                // attribute, looked up without inheritance; a type found by both passes is loaded
                // twice and reaches the duplicate check below.
                declarationList.AddRange(from t in allTypesAndAllAssemblies
                                                  where !t.IsInterface && !t.IsAbstract
                                                  where
                                                      t.GetCustomAttributes(typeof(ISettingDeclarationRWAttribute), false).Length > 0
                                                      || t.GetCustomAttributes(typeof(ISettingDeclarationReadonlyAttribute), false).Length > 0
                                                  select SettingMetadata.Load(t));

                var remainigSettingDeclarations = new List<SettingMetadata>();
                // Third pass: metadata built from public interfaces is kept only when neither its
                // RW nor its read interface is already used by a declaration from the first two
                // passes, so an explicit declaration takes precedence over its interfaces.
                remainigSettingDeclarations.AddRange(
                    from t in SettingMetadata.LoadPublicInterfaces(allTypesAndAllAssemblies)
                    where !declarationList.Select(sd => sd.SettingRWInterface).Contains(t.SettingRWInterface)
                    && !declarationList.Select(sd => sd.SettingsReadInterface).Contains(t.SettingsReadInterface)
                    select t);

                foreach (var remainigSettingDeclaration in remainigSettingDeclarations)
                {
                    // Because entries are appended one by one, these assertions also compare the
                    // third-pass entries against each other, which the filter above did not.
                    Contract.Assert(!declarationList.Any(sd => sd.SettingRWInterface == remainigSettingDeclaration.SettingRWInterface), "!this.settingDeclarations.Any(sd => sd.SettingRWInterface == remainigSettingDeclaration.SettingRWInterface)");
                    Contract.Assert(!declarationList.Any(sd => sd.SettingsReadInterface == remainigSettingDeclaration.SettingsReadInterface), "!this.settingDeclarations.Any(sd => sd.SettingsReadInterface == remainigSettingDeclaration.SettingsReadInterface)");
                    Contract.Assert(!declarationList.Contains(remainigSettingDeclaration), "!this.settingDeclarations.Contains(remainigSettingDeclaration)");
                    declarationList.Add(remainigSettingDeclaration);
                }

                IEnumerable<SettingMetadata> settingDeclarationsSnapshot = declarationList;

                foreach (SettingMetadata declaration in settingDeclarationsSnapshot)
                {
                    this.AssertConsistency(declaration);

                    MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.Initialize() iterating over declaration: \"{0}\"", declaration);

                    // Ungrouped declarations stay in the flat list but get no index entry.
                    if (string.IsNullOrEmpty(declaration.Group))
                    {
                        continue;
                    }

                    if (!groupIndex.ContainsKey(declaration.Group)) 
                    {
                        // Each group's inner dictionary compares setting names ignoring case.
                        groupIndex.Add(declaration.Group, new Dictionary<string, SettingMetadata>(StringComparer.OrdinalIgnoreCase)); 
                    }

                    Dictionary<string, SettingMetadata> settingDeclarations = groupIndex[declaration.Group];

                    // A second declaration whose name differs at most in case is accepted silently
                    // when Equals reports it equal to the first, which stays indexed. An unequal
                    // one throws ArgumentException, and nothing from this run is published.
                    if (!settingDeclarations.ContainsKey(declaration.Name))
                    {
                        settingDeclarations.Add(declaration.Name, declaration);
                    }
                    else
                    {
                        const string DuplicateInventoryEntryFormat = "Duplicate Inventory entry {0}/{1}";
                        if (!declaration.Equals(settingDeclarations[declaration.Name]))
                        {
                            string message = string.Format(CultureInfo.InvariantCulture, DuplicateInventoryEntryFormat, declaration.Group, declaration.Name);
                            throw new ArgumentException(message);
                        }
                    }
                }

                // Publishing happens only here, once the whole index is built: both fields are
                // swapped, then IsInitialized is raised.
                this.settingDeclarations = declarationList;
                this.sortedSettings = groupIndex;
                this.IsInitialized = true;

                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.Initialize() end, lock will be released");
                MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), string.Concat("Exiting SettingInventory.Initialize(): ", this.IsInitialized ? "did" : "did not", " succeed"));
            }
        }

        /// <summary>
        /// Gets the setting declaration.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>
        /// A setting declaration.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SettingMetadata QuerySettingDeclaration(string groupName, string settingName)
        {
            this.EnsureInitialized();
            Dictionary<string, SettingMetadata> match;
            // The key is compared case-insensitively, like the dictionary's comparer. An unknown
            // group gives null.
            return this.sortedSettings.TryGetValue(groupName, out match)
                ? match.Where(d => string.Equals(d.Key, settingName, StringComparison.OrdinalIgnoreCase))
                    .Select(d => d.Value)
                    .FirstOrDefault()
                : null;
        }

        /// <summary>
        /// Calls are compiled away unless DEBUG is defined. Only the thread id and a stack trace
        /// are written; the value argument is not used.
        /// </summary>
        [Conditional("DEBUG")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TraceInspection(object value)
        {
#pragma warning disable 162
            var message = string.Format(CultureInfo.InvariantCulture, "Inspection ({0}):{1}\t{2}", Thread.CurrentThread.ManagedThreadId, Environment.NewLine, EnvironmentService.CreateStackTraceAsString()); 

            Console.WriteLine(message);
#pragma warning restore 162
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTypeName(Type type)
        {
            // FullName can be null, for example for generic type parameters.
            return type.FullName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterAssemblyLoadType(Type type)
        {
            assemblyLoadRegister.Add(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToSortedSettings(SettingMetadata declaration)
        {
            // An initialized inventory is expected to hold at least one group.
            AssertionManager.Assert(!this.IsInitialized || this.sortedSettings.Count != 0);

            // Ungrouped declarations are ignored, as in Initialize.
            if (string.IsNullOrEmpty(declaration.Group))
            {
                return;
            }

            if (!this.sortedSettings.ContainsKey(declaration.Group))
            {
                try
                {
                    if (AssertionManager.IsFailureLoggingEnabled)
                    {
                        this.AssertConsistency(declaration);
                    }
                }
                finally
                {
                    // Being in finally, the group's dictionary is added even when
                    // AssertConsistency throws, so the group exists before the exception leaves
                    // the method.
                    this.sortedSettings.Add(declaration.Group, new Dictionary<string, SettingMetadata>(StringComparer.OrdinalIgnoreCase));
                }
            }

            var settingDeclarations = this.sortedSettings[declaration.Group];
            // On a duplicate name the new declaration is never stored; it is compared with the
            // stored one, exceptions from the two consistency checks are swallowed, and the
            // duplicate is traced in every case.
            if (settingDeclarations.ContainsKey(declaration.Name))
            {
                if (AssertionManager.IsFailureLoggingEnabled)
                {
                    Contract.Assert(declaration.Equals(settingDeclarations[declaration.Name]));
                }
                else
                {
                    Assertions.HardCon(declaration.Equals(settingDeclarations[declaration.Name]));
                }

                try
                {
                    this.AssertConsistency(declaration);
                    this.AssertConsistency(settingDeclarations[declaration.Name]);
                }
                catch (Exception)
                {
                }
                finally
                {
                    MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Duplicate Inventory entry {0}/{1}", declaration.Group, declaration.Name);
                }
            }
            else
            {
                try
                {
                    if (AssertionManager.IsFailureLoggingEnabled)
                    {
                        this.AssertConsistency(declaration);
                    }
                }
                finally
                {
                    // Being in finally, the declaration is stored even when the consistency check
                    // throws, so the exception propagates after the entry is already indexed.
                    settingDeclarations.Add(declaration.Name, declaration);
                }
            }
        }

        /// <summary>
        /// This runs for every assembly loaded into the AppDomain and rebuilds the whole inventory
        /// under the lock. The providers from the previous Initialize call are passed again, so
        /// they are kept when an assembly loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReInitializeOnAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "SettingInventory.ReInitializeOnAssemblyLoad()");
            this.IsInitialized = false;
            // True is passed only when no provider array exists yet, adding the built-in provider
            // on a first build; otherwise the sorted array already holds it and is reused, sorted
            // and filtered again. IsInitialized is lowered before the lock is taken.
            this.Initialize(this.settingProvidersAsArray == null, this.settingProvidersAsArray);
            MethodTracer.TraceVerbose(Global.GetLoggerFor<SettingInventory>(), "Exiting SettingInventory.ReInitializeOnAssemblyLoad()");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ContractVerification(true)]
        private System.Lazy<ISettingStorageProvider> GetProvider(Type providerType, ProviderCapabilities requestCapabilities)
        {
            Contract.Requires(providerType != null);
            Contract.Ensures(Contract.Result<System.Lazy<ISettingStorageProvider>>() != null);
            // Matches the exact runtime type, so a subclass of providerType does not count; it
            // needs a completed provider step from Initialize, since the array is null before
            // that.
            var provider = this.settingProvidersAsArray.FirstOrDefault(p => p.GetType() == providerType);

            if (provider == null)
            {
                throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "No provider type \"{0}\" was loaded.", providerType.AssemblyQualifiedName));
            }

            if (AssertionManager.IsFailureLoggingEnabled)
            {
                Contract.Assert(provider.Capabilities != ProviderCapabilities.None);
            }
            else
            {
                AssertionManager.Assert(provider.Capabilities != ProviderCapabilities.None);
            }

            // Any shared bit is enough: a request of 0b011 against a provider with 0b010 gives
            // 0b010, which is nonzero, so the provider is returned.
            if ((requestCapabilities & provider.Capabilities) > 0)
            {
                // The Lazy wraps an instance already chosen, so its Value is that same provider.
                return new System.Lazy<ISettingStorageProvider>(() => provider);
            }

            // Reached when the provider exists but shares no bit with the requested capabilities.
            throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "Provider {0} could be loaded, but capability check failed: {1}", providerType.Namespace, provider.Capabilities));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ContractVerification(true)]
        private System.Lazy<ISettingStorageProvider> GetProvider(ProviderCapabilities requestCapabilities)
        {
            Contract.Assert(this.settingProvidersAsArray != null, "this.settingProvidersAsArray != null");
            Contract.Assert(this.settingProvidersAsArray.Count() > 0, "this.settingProvidersAsArray.Count() > 0");
            Contract.Assert(this.settingProvidersAsArray.All(p => p != null), "this.settingProvidersAsArray.All(p => p != null)");

            // Because the array is sorted by descending priority, the first provider sharing any
            // requested bit is the highest-priority one that qualifies.
            var provider = this.settingProvidersAsArray.FirstOrDefault(p => (requestCapabilities & p.Capabilities) > 0);

            if (provider != null)
            {
                Contract.Assume(provider != null);
                return new System.Lazy<ISettingStorageProvider>(() => provider);
            }

            throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "No provider could be found for capabilities {0}.", requestCapabilities));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterAssembly(Assembly assembly)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitializationFlag(bool value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ContractVerification(false)]
        private void InitializeWithAzureStorage()
        {
            // Goes through the params overload, so the built-in provider is added and this
            // provider joins it before priority sorting.
            this.Initialize(new SettingStorageAzure());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingInventory"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingInventory()
        {
        }
    }
}
