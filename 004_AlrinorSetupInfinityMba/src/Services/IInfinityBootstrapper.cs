/*
 * Exposes the Burn bootstrapper events and the launch command to the rest of the application.
 * Detect events fire during IEngine.Detect, Plan events during IEngine.Plan and the register,
 * cache, execute and unregister events during IEngine.Apply. Handlers receive the engine's event
 * args, several of which carry a Result the handler can set to steer or cancel the engine.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace Alrinor.Setup.Infinity.Mba.Services
{
    /// <summary>
    /// Bootstrapper service interface with bundle events.
    /// </summary>
    public interface IInfinityBootstrapper
    {
        /// <summary>
        /// ApplyBegin and ApplyComplete bracket the Apply phase; the register, cache, execute and
        /// unregister events fire between them.
        /// </summary>
        event EventHandler<ApplyBeginEventArgs> ApplyBegin;

        event EventHandler<ApplyCompleteEventArgs> ApplyComplete;

        /// <summary>
        /// Reports how many phases Apply will run, which a handler can use to scale per-phase
        /// progress into one bar.
        /// </summary>
        event EventHandler<ApplyPhaseCountArgs> ApplyPhaseCount;

        /// <summary>
        /// Cache events track getting payloads into the package cache, nested as CacheBegin,
        /// CachePackageBegin, acquire and verify pairs, then their Complete events.
        /// </summary>
        event EventHandler<CacheAcquireBeginEventArgs> CacheAcquireBegin;

        event EventHandler<CacheAcquireCompleteEventArgs> CacheAcquireComplete;

        event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;

        event EventHandler<CacheBeginEventArgs> CacheBegin;

        event EventHandler<CacheCompleteEventArgs> CacheComplete;

        event EventHandler<CachePackageBeginEventArgs> CachePackageBegin;

        event EventHandler<CachePackageCompleteEventArgs> CachePackageComplete;

        event EventHandler<CacheVerifyBeginEventArgs> CacheVerifyBegin;

        event EventHandler<CacheVerifyCompleteEventArgs> CacheVerifyComplete;

        /// <summary>
        /// Per-package detection results arrive between DetectPackageBegin and
        /// DetectPackageComplete, and DetectComplete ends the phase.
        /// </summary>
        event EventHandler<DetectBeginEventArgs> DetectBegin;

        event EventHandler<DetectCompatiblePackageEventArgs> DetectCompatiblePackage;

        event EventHandler<DetectCompleteEventArgs> DetectComplete;

        event EventHandler<DetectForwardCompatibleBundleEventArgs> DetectForwardCompatibleBundle;

        event EventHandler<DetectMsiFeatureEventArgs> DetectMsiFeature;

        event EventHandler<DetectPackageBeginEventArgs> DetectPackageBegin;

        event EventHandler<DetectPackageCompleteEventArgs> DetectPackageComplete;

        event EventHandler<DetectPriorBundleEventArgs> DetectPriorBundle;

        event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle;

        event EventHandler<DetectRelatedMsiPackageEventArgs> DetectRelatedMsiPackage;

        event EventHandler<DetectTargetMsiPackageEventArgs> DetectTargetMsiPackage;

        event EventHandler<DetectUpdateEventArgs> DetectUpdate;

        event EventHandler<DetectUpdateBeginEventArgs> DetectUpdateBegin;

        event EventHandler<DetectUpdateCompleteEventArgs> DetectUpdateComplete;

        /// <summary>
        /// Elevate fires during Apply before the engine starts its elevated process for per-machine
        /// work.
        /// </summary>
        event EventHandler<ElevateEventArgs> Elevate;

        /// <summary>
        /// Error can fire in any phase; the handler sets its Result to tell the engine whether to
        /// retry, ignore or cancel.
        /// </summary>
        event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// ExecutePackageComplete carries each package's status and restart need once it has run.
        /// </summary>
        event EventHandler<ExecuteBeginEventArgs> ExecuteBegin;

        event EventHandler<ExecuteCompleteEventArgs> ExecuteComplete;

        /// <summary>
        /// Lists files held open by running processes, giving the handler a chance to ask the user
        /// to close them.
        /// </summary>
        event EventHandler<ExecuteFilesInUseEventArgs> ExecuteFilesInUse;

        event EventHandler<ExecuteMsiMessageEventArgs> ExecuteMsiMessage;

        event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete;

        event EventHandler<ExecutePatchTargetEventArgs> ExecutePatchTarget;

        event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        event EventHandler<LaunchApprovedExeBeginArgs> LaunchApprovedExeBegin;

        event EventHandler<LaunchApprovedExeCompleteArgs> LaunchApprovedExeComplete;

        /// <summary>
        /// PlanPackageBegin lets a handler change a package's requested state before PlanComplete
        /// ends planning.
        /// </summary>
        event EventHandler<PlanBeginEventArgs> PlanBegin;

        event EventHandler<PlanCompatiblePackageEventArgs> PlanCompatiblePackage;

        event EventHandler<PlanCompleteEventArgs> PlanComplete;

        event EventHandler<PlanMsiFeatureEventArgs> PlanMsiFeature;

        event EventHandler<PlanPackageBeginEventArgs> PlanPackageBegin;

        event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;

        event EventHandler<PlanRelatedBundleEventArgs> PlanRelatedBundle;

        event EventHandler<PlanTargetMsiPackageEventArgs> PlanTargetMsiPackage;

        /// <summary>
        /// Progress reports overall completion, separate from the cache and execute progress
        /// events.
        /// </summary>
        event EventHandler<ProgressEventArgs> Progress;

        event EventHandler<RegisterBeginEventArgs> RegisterBegin;

        event EventHandler<RegisterCompleteEventArgs> RegisterComplete;

        /// <summary>
        /// Fires when a payload is missing at its source; a handler can supply a path, e.g. through
        /// IEngine.SetLocalSource.
        /// </summary>
        event EventHandler<ResolveSourceEventArgs> ResolveSource;

        event EventHandler<RestartRequiredEventArgs> RestartRequired;

        /// <summary>
        /// Startup fires first and Shutdown last in the application's life in the engine.
        /// </summary>
        event EventHandler<ShutdownEventArgs> Shutdown;

        event EventHandler<StartupEventArgs> Startup;

        /// <summary>
        /// Fires when Windows asks to end the session while setup runs, so a handler can refuse
        /// during an install.
        /// </summary>
        event EventHandler<SystemShutdownEventArgs> SystemShutdown;

        event EventHandler<UnregisterBeginEventArgs> UnregisterBegin;

        event EventHandler<UnregisterCompleteEventArgs> UnregisterComplete;

        /// <summary>
        /// CommandAction, CommandDisplay and CommandResume expose the launch command: the requested
        /// action, UI level and resume reason.
        /// </summary>
        LaunchAction CommandAction { get; }

        Display CommandDisplay { get; }

        ResumeType CommandResume { get; }
    }
}
