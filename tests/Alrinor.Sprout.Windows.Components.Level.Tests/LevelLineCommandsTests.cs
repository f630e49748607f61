using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Level.Tests
{
    public class LevelLineCommandsTests
    {
        /// <summary>
        /// Join, split and reverse are registered under the ids that the level line context menus invoke, and stay
        /// disabled and do nothing while the levelling licence can't be checked out (the licence client here refuses).
        /// </summary>
        [WpfFact]
        public void JoinSplitReverse_AreRegisteredUnderTheMenuIds_AndRefuseWithoutTheLicence()
        {
            Assembly.Initialize();
            var parameters = new LevelLineApplicationParameters(null);

            foreach (string id in new[] { ApplicationCommandKeys.JoinLevelLine, ApplicationCommandKeys.SplitLevelLine, ApplicationCommandKeys.ReverseLevelLine })
            {
                var command = Alrinor.Sprout.ComponentModel.CommandProvider.Instance.GetCommand(id).Command;
                Assert.NotNull(command);
                Assert.False(command.CanExecute(parameters));
                command.Execute(parameters);
            }
        }
    }
}
