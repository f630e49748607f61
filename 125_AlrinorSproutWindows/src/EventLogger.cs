/*
 * Subscribes a logging handler to every public event of an object, found by reflection on its
 * runtime type. Each raised event's name, sender and arguments are forwarded to the caller's
 * callback. Attach builds one handler per event as a compiled expression tree and records it by
 * event name. Detach uses those records to unsubscribe, and Dispose detaches when attached.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Windows;
using NLog;

namespace Alrinor.Sprout.Windows
{
    public sealed class EventLogger : IDisposable
    {
        private static readonly MethodInfo HandleDepMethod;

        private static readonly MethodInfo HandleMethod;

        private static readonly Logger Logger;

        private readonly object eventSource;

        private readonly Action<string, object, object> logCallback;

        private readonly Dictionary<string, Delegate> registeredHandlers = new Dictionary<string, Delegate>();

        static EventLogger()
        {
            // Both target methods are internal, which reflection treats as non-public, hence
            // BindingFlags.NonPublic.
            HandleDepMethod = typeof(EventLogger).GetMethod(nameof(LogDependencyPropertyEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            HandleMethod = typeof(EventLogger).GetMethod(nameof(LogEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            Logger = LogManager.GetCurrentClassLogger();
        }

        public EventLogger(object eventSource, Action<string, object, object> logCallback)
        {
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }

            if (logCallback == null)
            {
                throw new ArgumentNullException("logCallback");
            }

            this.eventSource = eventSource;
            this.logCallback = logCallback;
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            // A repeat call while attached does nothing.
            if (this.IsAttached)
            {
                return;
            }

            foreach (EventInfo eventInfo in eventSource.GetType().GetEvents())
            {
                try
                {
                    LambdaExpression expr;
                    // DependencyPropertyChangedEventArgs is a struct and not an EventArgs, so
                    // these events need a lambda with that parameter type that calls
                    // LogDependencyPropertyEvent.
                    if (eventInfo.EventHandlerType == typeof(DependencyPropertyChangedEventHandler))
                    {
                        var senderParam = Expression.Parameter(typeof(object), "sender");
                        var depParam = Expression.Parameter(typeof(DependencyPropertyChangedEventArgs), "args");
                        expr = Expression.Lambda(
                            eventInfo.EventHandlerType,
                            Expression.Call(Expression.Constant(this), HandleDepMethod, Expression.Constant(eventInfo.Name), senderParam, depParam),
                            senderParam,
                            depParam);
                    }
                    else
                    {
                        var senderParam = Expression.Parameter(typeof(object), "sender");
                        var argsParam = Expression.Parameter(typeof(EventArgs), "args");
                        // The lambda has the event's own delegate type and embeds the event name
                        // as a constant, so one logging method serves every event.
                        expr = Expression.Lambda(
                            eventInfo.EventHandlerType,
                            Expression.Call(Expression.Constant(this), HandleMethod, Expression.Constant(eventInfo.Name), senderParam, argsParam),
                            senderParam,
                            argsParam);
                    }

                    Delegate handlerDelegate = expr.Compile();
                    eventInfo.AddEventHandler(eventSource, handlerDelegate);
                    registeredHandlers.Add(eventInfo.Name, handlerDelegate);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, string.Format("Error registering probe for '{0}'.", eventInfo.Name));
                }
            }

            // Set even when some events failed to attach.
            IsAttached = true;
        }

        public void Detach()
        {
            foreach (KeyValuePair<string, Delegate> registeredHandler in registeredHandlers)
            {
                // The event is looked up again by its stored name, so exactly the delegate that
                // was added is removed.
                EventInfo eventInfo = eventSource.GetType().GetEvent(registeredHandler.Key);
                if (eventInfo != null)
                {
                    eventInfo.RemoveEventHandler(eventSource, registeredHandler.Value);
                }
            }

            this.registeredHandlers.Clear();

            IsAttached = false;
        }

        public void Dispose()
        {
            if (IsAttached)
            {
                Detach();
            }
        }

        internal void LogDependencyPropertyEvent(string eventName, object sender, DependencyPropertyChangedEventArgs args)
        {
            // The DependencyPropertyChangedEventArgs struct is boxed when passed to the callback
            // as object.
            logCallback(eventName, sender, args);
        }

        internal void LogEvent(string eventName, object sender, EventArgs args)
        {
            logCallback(eventName, sender, args);
        }
    }
}
