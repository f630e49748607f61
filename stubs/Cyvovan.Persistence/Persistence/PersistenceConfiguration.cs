// Stand-in for the Cyvovan.Persistence configuration of an entity manager factory.
using System;
using Cyvovan.Persistence.Bindings;

namespace Cyvovan.Persistence
{
    public sealed class PersistenceConfiguration
    {
        public PersistenceConfiguration()
        {
            this.Binding = new BindingContext();
        }

        /// <summary>A copy whose bindings can be changed without changing those of <paramref name="other"/>.</summary>
        public PersistenceConfiguration(PersistenceConfiguration other)
        {
            this.Binding = new BindingContext(other.Binding);
            this.RootNamespace = other.RootNamespace;
            this.UseAsyncTableScanner = other.UseAsyncTableScanner;
            this.MutatorSpec = other.MutatorSpec;
            this.ReviewScanSpec = other.ReviewScanSpec;
        }

        /// <summary>The namespace the factory's tables live in, from the system root ("/").</summary>
        public string RootNamespace { get; set; } = "/";

        public BindingContext Binding { get; }

        /// <summary>The stand-in scans synchronously either way.</summary>
        public bool UseAsyncTableScanner { get; set; }

        public MutatorSpec MutatorSpec { get; set; }

        /// <summary>Called with every scan of the entity managers before it runs, to narrow it.</summary>
        public Action<Table, ScanSpec> ReviewScanSpec { get; set; }
    }
}
