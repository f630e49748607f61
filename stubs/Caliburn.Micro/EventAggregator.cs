// Stands in for Caliburn.Micro: delivers a published message to every live subscriber that handles its type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Caliburn.Micro
{
    public class EventAggregator : IEventAggregator
    {
        // Runs each handler call; by default on the publishing thread.
        public static Action<Action> DefaultPublicationThreadMarshaller = action => action();

        private readonly List<WeakReference> subscribers = new List<WeakReference>();

        public virtual void Subscribe(object subscriber)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            lock (subscribers)
            {
                if (!subscribers.Any(s => s.Target == subscriber))
                    subscribers.Add(new WeakReference(subscriber));
            }
        }

        public virtual void Unsubscribe(object subscriber)
        {
            lock (subscribers)
                subscribers.RemoveAll(s => s.Target == subscriber || !s.IsAlive);
        }

        public virtual void Publish(object message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            object[] targets;
            lock (subscribers)
            {
                subscribers.RemoveAll(s => !s.IsAlive);
                targets = subscribers.Select(s => s.Target).Where(t => t != null).ToArray();
            }
            var messageType = message.GetType();
            foreach (var target in targets)
            {
                foreach (var handler in target.GetType().GetInterfaces())
                {
                    if (handler.IsGenericType && handler.GetGenericTypeDefinition() == typeof(IHandle<>)
                        && handler.GetGenericArguments()[0].IsAssignableFrom(messageType))
                    {
                        var method = handler.GetMethod("Handle");
                        var receiver = target;
                        // The marshaller gets one call per matching handler; Caliburn.Micro hands
                        // it the whole delivery as a single action.
                        DefaultPublicationThreadMarshaller(() =>
                        {
                            try
                            {
                                method.Invoke(receiver, new[] { message });
                            }
                            catch (TargetInvocationException e)
                            {
                                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                            }
                        });
                    }
                }
            }
        }
    }
}
