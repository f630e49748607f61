// Stands in for Caliburn.Micro's Message.Attach: "[Event E] = [Action M(args)]" entries, separated by ';',
// call method M on the element's DataContext when the element raises E.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        /// <summary>
        /// Only the long form is matched; Caliburn.Micro also accepts a bare method name bound to
        /// the element's default event.
        /// </summary>
        private static readonly Regex Entry = new Regex(@"\[\s*Event\s+(?<event>\w+)\s*\]\s*=\s*\[\s*Action\s+(?<method>\w+)\s*(\((?<args>[^)]*)\))?\s*\]");

        public static string GetAttach(DependencyObject d) => (string)d.GetValue(AttachProperty);

        public static void SetAttach(DependencyObject d, string value) => d.SetValue(AttachProperty, value);

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is string text))
            {
                return;
            }

            foreach (Match match in Entry.Matches(text))
            {
                EventInfo eventInfo = d.GetType().GetEvent(match.Groups["event"].Value);
                if (eventInfo == null)
                {
                    continue;
                }

                string method = match.Groups["method"].Value;
                string[] args = match.Groups["args"].Success
                    ? match.Groups["args"].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray()
                    : new string[0];
                Action<object> invoke = eventArgs => Invoke(d, method, args, eventArgs);
                MethodInfo handle = typeof(Handler).GetMethod(nameof(Handler.Handle));
                eventInfo.AddEventHandler(d, Delegate.CreateDelegate(eventInfo.EventHandlerType, new Handler(invoke), handle));
            }
        }

        private static void Invoke(DependencyObject source, string method, string[] args, object eventArgs)
        {
            object target = (source as FrameworkElement)?.DataContext ?? (source as FrameworkContentElement)?.DataContext;
            // Only this element's DataContext is searched and a miss is ignored; Caliburn.Micro
            // walks up the tree and by default throws.
            MethodInfo info = target?.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info == null)
            {
                return;
            }

            // Literals arrive as plain strings, unconverted, unlike Caliburn.Micro.
            object[] values = args.Select(a =>
                a.Equals("$this", StringComparison.OrdinalIgnoreCase) || a.Equals("$source", StringComparison.OrdinalIgnoreCase) ? source :
                a.Equals("$eventArgs", StringComparison.OrdinalIgnoreCase) ? eventArgs :
                a.Equals("$dataContext", StringComparison.OrdinalIgnoreCase) ? target : (object)a).ToArray();
            info.Invoke(target, values);
        }

        private sealed class Handler
        {
            private readonly Action<object> invoke;

            public Handler(Action<object> invoke)
            {
                this.invoke = invoke;
            }

            public void Handle(object sender, EventArgs e) => this.invoke(e);
        }
    }
}
