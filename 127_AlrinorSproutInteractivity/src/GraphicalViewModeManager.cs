/*
 * Keeps a table from view modes to the handlers that serve them and switches the active handler
 * when a mode is requested. Handlers are registered per mode, and the first handler registered for
 * a mode keeps it. Switching resets the outgoing handler, activates the new one and then raises
 * OnViewModeChanged. Modes with no handler fall back to the Default mode, so a handler for Default
 * must be registered before that fallback or SetDefaultMode runs.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Extensions;

using NLog;

namespace Alrinor.Sprout.Interactivity
{
    public class GraphicalViewModeManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Stored by the one-argument constructor.
        /// </summary>
        private readonly IViewModeHandler defaultHandler;
        private readonly Dictionary<GraphicalViewMode, IViewModeHandler> handlers;

        private GraphicalViewMode activeMode;

        public GraphicalViewModeManager()
        {
            handlers = new Dictionary<GraphicalViewMode, IViewModeHandler>();
        }

        /// <summary>
        /// Registers the default handler for its view modes and makes it the active handler.
        /// </summary>
        public GraphicalViewModeManager(IViewModeHandler defaultHandler) : this()
        {
            this.defaultHandler = defaultHandler;
            RegisterHandler(defaultHandler);
            // ActiveHandler must be non-null before ActivateMode or SetDefaultMode runs, because
            // both call Reset on it first; the parameterless constructor leaves it unset.
            ActiveHandler = defaultHandler;
        }

        public event EventHandler<ViewModeChangedEventArgs> OnViewModeChanged = (sender, e) => { };

        public IViewModeHandler ActiveHandler { get; set; }

        /// <summary>
        /// Assigning this is the same as calling ActivateMode with a null parameter.
        /// </summary>
        public GraphicalViewMode ActiveMode
        {
            get { return activeMode; }
            set { ActivateMode(value, null); }
        }

        public Dictionary<GraphicalViewMode, IViewModeHandler> Handlers { get { return handlers; } }

        public void ActivateMode(GraphicalViewMode mode, object parameter)
        {
            // An unknown mode logs an error and falls back to Default, not to the previous mode.
            if (!Handlers.TryGetValue(mode, out var requestedModeHandler))
            {
                Logger.Error("Mode {0} not available.", mode);
                SetDefaultMode();
            }
            else
            {
                // The outgoing handler is reset before being replaced, and the new handler is
                // activated before listeners hear of the change.
                activeMode = mode;
                ActiveHandler.Reset();
                ActiveHandler = requestedModeHandler;
                ActiveHandler.Activate(mode, parameter);

                PublishModeChangedEvent(mode, requestedModeHandler);
            }
        }


        public void RegisterHandler(IViewModeHandler handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            foreach (var possibleViewMode in handler.ViewModes)
            {
                // TryAdd keeps the existing entry, so a second handler claiming the same mode is
                // ignored except for the log line.
                if (!Handlers.TryAdd(possibleViewMode, handler))
                {
                    Logger.Error("Viewmode {0} is already handled by {1}", possibleViewMode, Handlers[possibleViewMode]);
                }
            }
        }

        public void SetDefaultMode()
        {
            activeMode = GraphicalViewMode.Default;
            ActiveHandler.Reset();
            // Throws KeyNotFoundException if no handler was registered for Default. The handler is
            // switched and the event is published, but Activate is not called here.
            ActiveHandler = Handlers[GraphicalViewMode.Default];
            PublishModeChangedEvent(GraphicalViewMode.Default, ActiveHandler);
        }

        public void Uninitialize() { }

        public void UnregisterHandler(IViewModeHandler handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            foreach (var possibleViewMode in handler.ViewModes)
            {
                // Removes each mode the handler lists, whichever handler that mode currently maps
                // to.
                Handlers.Remove(possibleViewMode);
            }
        }

        private void PublishModeChangedEvent(GraphicalViewMode mode, IViewModeHandler handler)
        {
            OnViewModeChanged?.Invoke(this, new ViewModeChangedEventArgs(mode, handler));
        }
    }
}
