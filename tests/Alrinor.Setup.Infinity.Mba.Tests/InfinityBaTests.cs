/*
 * Each test drives one InfinityBa instance from the engine side and answers from the listener
 * side. An engine callback raises the matching event, and whatever the listener sets on the event
 * arguments comes back to the engine, either as the return value or through a ref parameter.
 */
using Alrinor.Setup.Infinity.Mba.Services;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace Alrinor.Setup.Infinity.Mba.Tests
{
    /// <summary>
    /// The engine calls the application through IBootstrapperApplication; the bundle and the view
    /// models listen through IInfinityBootstrapper. Each test plays the engine's call and answers as
    /// a listener would.
    /// </summary>
    public class InfinityBaTests
    {
        /// <summary>
        /// One instance, seen through the two interfaces below.
        /// </summary>
        private readonly InfinityBa ba = new InfinityBa();

        private IBootstrapperApplication Engine => ba;

        private IInfinityBootstrapper Listeners => ba;

        [Fact]
        public void DetectedRelatedBundleReachesTheListeners()
        {
            string productCode = null;
            Listeners.DetectRelatedBundle += (s, e) => productCode = e.ProductCode;

            Engine.OnDetectRelatedBundle("{old}", RelationType.Upgrade, "", true, 0, RelatedOperation.MajorUpgrade);

            Assert.Equal("{old}", productCode);
        }

        [Fact]
        public void PlannedStateOfARelatedBundleGoesBackToTheEngine()
        {
            Listeners.PlanRelatedBundle += (s, e) => e.State = RequestState.Absent;
            var state = RequestState.Present;

            // The listener's Absent replaces Present in the ref variable.
            Engine.OnPlanRelatedBundle("{old}", ref state);

            Assert.Equal(RequestState.Absent, state);
        }

        [Fact]
        public void CancelAnsweredToExecuteProgressGoesBackToTheEngine()
        {
            int percentage = 0;
            Listeners.ExecuteProgress += (s, e) => { percentage = e.OverallPercentage; e.Result = Result.Cancel; };

            // 40 is the package's progress and 70 the overall one; listeners see the overall
            // value, and their Cancel becomes the return value.
            var result = Engine.OnExecuteProgress("Infinity_x64", 40, 70);

            Assert.Equal(70, percentage);
            Assert.Equal(Result.Cancel, result);
        }

        [Fact]
        public void ErrorAndRestartAnswersGoBackToTheEngine()
        {
            Listeners.Error += (s, e) => e.Result = e.ErrorCode == 1603 ? Result.Retry : Result.Ok;
            Listeners.ApplyComplete += (s, e) => e.Result = e.Restart == ApplyRestart.RestartRequired ? Result.Restart : Result.Ok;

            // Error code 1603 gets Retry from the listener; the restart answer is checked the same
            // way.
            Assert.Equal(Result.Retry, Engine.OnError(ErrorType.WindowsInstaller, "Infinity_x64", 1603, "failed", 0, 0, new string[0], 0));
            Assert.Equal(Result.Restart, Engine.OnApplyComplete(0, ApplyRestart.RestartRequired));
        }
    }
}
