namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Interactivity;

    /// <summary>
    /// Attaches or detaches a behavior when the attached flag that stands for it changes.
    /// </summary>
    internal static class BehaviorHelper
    {
        /// <summary>
        /// A true flag attaches one <typeparamref name="TBehavior"/> (unless one is attached
        /// already); a false flag removes the attached ones.
        /// </summary>
        public static void ReplaceBehaviour<TBehavior>(this DependencyObject d, DependencyPropertyChangedEventArgs e)
            where TBehavior : Behavior, new()
        {
            var behaviors = Interaction.GetBehaviors(d);
            var attached = behaviors.OfType<TBehavior>().ToList();
            if (e.NewValue is bool enabled && enabled)
            {
                if (attached.Count == 0)
                {
                    behaviors.Add(new TBehavior());
                }
            }
            else
            {
                attached.ForEach(b => behaviors.Remove(b));
            }
        }
    }
}
