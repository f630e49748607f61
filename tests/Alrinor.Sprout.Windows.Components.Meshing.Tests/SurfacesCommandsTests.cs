using System.Reflection;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    public class SurfacesCommandsTests
    {
        /// <summary>
        /// The part's start registers the surface commands under the keys that the surface ribbon group and the context
        /// menus invoke; creating a surface on an open project stays disabled and adds no surface while the surface
        /// volumes licence can't be checked out (the licence client here refuses). The commands are WPF commands (they
        /// follow CommandManager's requeries), hence a WPF fact.
        /// </summary>
        [WpfFact]
        public void SurfaceCommands_AreRegisteredUnderTheCallersKeys_AndCreateSurfaceRefusesWithoutTheLicence()
        {
            using (var workspace = new Workspace())
            {
                Services.Register();
                Assembly.Initialize();

                foreach (string id in new[]
                {
                    ApplicationCommandKeys.CreateObjectSurface, ApplicationCommandKeys.AddToSurface, ApplicationCommandKeys.RemoveFromSurface,
                    ApplicationCommandKeys.AddBoundaryToSurface, ApplicationCommandKeys.AddExclusionAreaToSurface, ApplicationCommandKeys.AddBreaklineToSurface,
                    ApplicationCommandKeys.RemoveBoundaryFromSurface, ApplicationCommandKeys.RemoveExclusionAreaFromSurface, ApplicationCommandKeys.RemoveBreaklineFromSurface,
                    ApplicationCommandKeys.AddPointsToSurface, ApplicationCommandKeys.RemovePointsFromSurface, ApplicationCommandKeys.RemoveVertices,
                    ApplicationCommandKeys.TrimTriangles, ApplicationCommandKeys.CreateCutFillMapContours, ApplicationCommandKeys.SurfacesParameters,
                })
                {
                    Assert.NotNull(Alrinor.Sprout.ComponentModel.CommandProvider.Instance.GetCommand(id).Command);
                }

                var create = Alrinor.Sprout.ComponentModel.CommandProvider.Instance.GetCommand(ApplicationCommandKeys.CreateObjectSurface).Command;
                var parameters = new CreateSurfaceParameter(new DocumentContextManager().GetProjectDocumentContext(workspace.Project), MeshingMethod.Regular);

                Assert.False(create.CanExecute(parameters));
                create.Execute(parameters);
                Alrinor.Sprout.Operations.Operation.Scheduler.WaitForEmptyQueue();
                Assert.Empty(workspace.Project.QueryCache.Surfaces);
            }
        }

        /// <summary>
        /// Without the surface volumes licence the create surface handlers (as RegisterCommands pairs them, called with the
        /// parameter that the ribbon passes on an open project) keep the command disabled and add no surface; an argument
        /// of another kind is refused before the licence is asked. The handlers are reached directly because each
        /// registered DelegateCommand (part 125) subscribes to PresentationCore's CommandManager when it is made.
        /// </summary>
        [Fact]
        public void CreateSurfaceHandlers_WithoutLicence_StayDisabledAndAddNoSurface()
        {
            using (var workspace = new Workspace())
            {
                Services.Register();
                var context = new DocumentContextManager().GetProjectDocumentContext(workspace.Project);
                var create = new CreateSurfaceParameter(context, MeshingMethod.Regular);

                Assert.False((bool)Handler("CanCreateSurface", create));
                Handler("CreateSurface", create);
                Assert.IsType<ArgumentNotOfExceptedTypeException>(Assert.Throws<TargetInvocationException>(() => Handler("CreateSurface", new AddToSurfaceParameters(context, null))).InnerException);

                Alrinor.Sprout.Operations.Operation.Scheduler.WaitForEmptyQueue();
                Assert.Empty(workspace.Project.QueryCache.Surfaces);
                Assert.False(workspace.Project.Catalog.History.CanUndo);
            }
        }

        /// <summary>Calls a handler of the plug-in's sole Surfaces instance (an internal class).</summary>
        static object Handler(string name, object parameter)
        {
            var surfaces = typeof(Assembly).Assembly.GetType("Alrinor.Sprout.Windows.Components.Meshing.Surfaces");
            return surfaces.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
                .Invoke(surfaces.GetProperty("Instance").GetValue(null), new[] { parameter });
        }
    }
}
