/*
 * Sets up the meshing component at application start. Initialize first registers this assembly
 * with Caliburn.Micro, then has the shared Surfaces instance register its commands. Uninitialize
 * does nothing. The file also gives Surfaces a private two-value Add/Remove type.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    internal sealed partial class Surfaces
    {
        /// <summary>
        /// Marks whether a surface operation adds or removes surfaces.
        /// </summary>
        private enum SurfaceOperationType
        {
            Add,
            Remove
        }
    }

    public abstract class Assembly
    {
        public static void Initialize()
        {
            RegisterViewModels();
            RegisterCommands();
        }

        public static void Uninitialize()
        { }

        static void RegisterCommands()
        {
            Surfaces.Instance.RegisterCommands();
        }

        private static void RegisterViewModels()
        {
            // Adding the assembly lets Caliburn.Micro's view and view-model locators find the
            // types declared here.
            AssemblySource.Instance.Add(typeof(Assembly).Assembly);
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    /// <summary>
    /// Defines the namespace with which the assembly provides extensions to the whole
    /// application.
    /// </summary>
    internal class NamespaceDoc
    { }
}
