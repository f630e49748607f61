using System.Reflection;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Tests
{
    public class AdjustmentCommandsTests
    {
        /// <summary>
        /// The 1D/2D/3D network, loop and pre-analysis commands are registered under the ids that the adjustment and
        /// tools groups' menus invoke, and stay disabled and do nothing while no adjustment licence can be checked out
        /// (the licence client here refuses).
        /// </summary>
        // WPF: each command is a conditioned DelegateCommand, whose constructor subscribes CommandManager.RequerySuggested
        // (PresentationCore); the runs take a BusyManager ticket (a System.Windows.Input.Cursor field).
        [Alrinor.Sprout.Data.Imaging.Tests.WpfFact]
        public void NetworkLoopsAndPreAnalysis_AreRegisteredUnderTheMenuIds_AndRefuseWithoutTheLicence()
        {
            Assembly.Initialize();
            var parameters = new AdjustmentProcessingParameters(null, DimensionKind.XYZ);

            foreach (string id in new[]
            {
                ResourcesKeys.ApplicationCommands.AdjustmentRun1D, ResourcesKeys.ApplicationCommands.AdjustmentRun2D, ResourcesKeys.ApplicationCommands.AdjustmentRun3D,
                "CalculateLoopCommand", "CalculateLoop1DCommand", "CalculateLoop3DCommand",
                "CalculatePreAnalysisCommand", "CalculatePreAnalysis1DCommand", "CalculatePreAnalysis3DCommand",
            })
            {
                var command = Alrinor.Sprout.ComponentModel.CommandProvider.Instance.GetCommand(id).Command;
                Assert.NotNull(command);
                Assert.False(command.CanExecute(parameters));
                command.Execute(parameters);
            }
        }

        /// <summary>
        /// Without an adjustment licence the can-execute handlers that RegisterCommands pairs with the network, loop and
        /// pre-analysis runs (1D, 2D, 3D and the run in its parameters' dimension) keep every run disabled. The handlers are reached
        /// directly because each registered DelegateCommand (part 125) subscribes to PresentationCore's CommandManager when
        /// it is made; they read no argument, which is as well, since the runs' AdjustmentProcessingParameters can't be
        /// made without PresentationFramework (its type initializer builds a WPF multi-value converter).
        /// </summary>
        [Fact]
        public void NetworkLoopsAndPreAnalysisHandlers_WithoutLicence_StayDisabled()
        {
            foreach (var job in new[] { "ComputeNetwork", "ComputeLoops", "PreAnalysis" })
            {
                foreach (var dimension in new[] { "", "1D", "2D", "3D" })
                {
                    var canExecute = typeof(Assembly).GetMethod("Can" + job + dimension, BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(object) }, null);
                    Assert.False((bool)canExecute.Invoke(null, new object[] { null }), job + dimension);
                }
            }
        }
    }
}
