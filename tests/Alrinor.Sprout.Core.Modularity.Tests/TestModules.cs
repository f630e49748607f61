/*
 * Modules and exports that the bootstrapper discovers when it reads this assembly. Each module's
 * Uninitialize, and the main module's Execute, append a line to Journal so that the tests can
 * check call order; Initialize does nothing. Two IGreeter exports with different versions, and a
 * holder that imports IGreeter through a private property, give the version and import tests
 * something to resolve.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity.Tests
{
    // Modules that the bootstrapper finds when it reads this test assembly from its folder.
    public static class Journal
    {
        /// <summary>
        /// Static and shared by every bootstrapper run in the process, so a test clears it before
        /// relying on what it holds.
        /// </summary>
        public static readonly List<string> Entries = new List<string>();
    }

    /// <summary>
    /// It has no layer attribute and lands in the Default layer as "Test.Main".
    /// </summary>
    [SproutMainModule("Test.Main")]
    public sealed class MainTestModule : ISproutMainModule
    {
        public void Initialize() { }
        public void Uninitialize() { Journal.Entries.Add("uninit Test.Main"); }
        public void Execute() { Journal.Entries.Add("execute Test.Main"); }
    }

    [SproutModule("Test.Discovery")]
    [ModuleCompositionLayer(CompositionLayer.PartDiscovery)]
    public sealed class DiscoveryTestModule : ISproutModule
    {
        public void Initialize() { }
        public void Uninitialize() { Journal.Entries.Add("uninit Test.Discovery"); }
    }

    [SproutModule("Test.Core")]
    [ModuleCompositionLayer(CompositionLayer.Core)]
    public sealed class CoreTestModule : ISproutModule
    {
        public void Initialize() { }
        public void Uninitialize() { Journal.Entries.Add("uninit Test.Core"); }
    }

    public interface IGreeter
    {
        string Greet();
    }

    /// <summary>
    /// Version 1 is below NewGreeter's 3, so this export loses when both are found.
    /// </summary>
    [SproutExport(typeof(IGreeter), 1)]
    public sealed class OldGreeter : IGreeter
    {
        public string Greet() { return "old"; }
    }

    [SproutExport(typeof(IGreeter), 3)]
    public sealed class NewGreeter : IGreeter
    {
        public string Greet() { return "new"; }
    }

    [Export]
    public sealed class GreeterHolder
    {
        /// <summary>
        /// The import sits on a private property, so the container must be able to set non-public
        /// members for Greet to work.
        /// </summary>
        [Import]
        private IGreeter Greeter { get; set; }

        public string Greet() { return Greeter.Greet(); }
    }
}
