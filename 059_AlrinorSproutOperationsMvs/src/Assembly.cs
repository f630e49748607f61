/*
 * Registers how MvsProcessingResult entities are deleted and subscribes a project event listener
 * to the active session's event aggregator. Uninitialize undoes both steps.
 */
using System;

using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region Assembly
    public abstract class Assembly
    {
        /// <summary>Initializes the assembly.</summary>
        public static void Initialize()
        {
            // Maps the MvsProcessingResult type to a factory that builds its delete operation from
            // the given context. Uninitialize removes this entry by the same type key.
            OperationProviders.Add<MvsProcessingResult>(ctx => new DeleteMvsProcessingResultOperation(ctx));

            var session = ((SessionManager)SessionManager.Instance)
                .ActiveSession;
            // With no active session the provider stays registered, but no listener is subscribed.
            if (session == null)
            {
                return;
            }

            session.EventAggregator
                .Subscribe(ProjectEventListener.Value);
        }

        /// <summary>Uninitializes the asssembly.</summary>
        public static void Uninitialize()
        {
            // Removes only the provider added by Initialize; other assemblies keep theirs.
            OperationProviders.TryRemove(typeof(MvsProcessingResult), out Func<DeleteContext, DeleteOperation> _);

            var session = SessionManager.Instance
                .ActiveSession;
            if (session == null)
            {
                return;
            }

            session.EventAggregator
                .Unsubscribe(ProjectEventListener.Value);
        }

        /// <summary>
        /// Lazy returns the same listener instance on every access, so Unsubscribe removes exactly
        /// the object that Subscribe added.
        /// </summary>
        private static readonly Lazy<ProjectEventListener> ProjectEventListener = new Lazy<ProjectEventListener>();
    }
    #endregion Assembly
}
