using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Provides support for the attached property Topic in the way that the 
    /// application can respond with opening a Manual with the installed Help Provider.
    /// </summary>
    public static class HelpProvider
    {
        /// <summary>
        /// Define a common topic ID for the index page.
        /// </summary>
        public static readonly String IndexTopic = "index.html";
        public const String InspectorTopic = "ID0ETMDM.html";

        /// <summary>
        /// The dependency property for the help topic
        /// </summary>
        public static readonly DependencyProperty TopicProperty;
        /// <summary>
        /// The help browser is resolved on the first help request, not when the static constructor
        /// runs.
        /// </summary>
        private static readonly Lazy<IHelpBrowser> HelpBrowser = new Lazy<IHelpBrowser>(GetHelpBrowser);

        static HelpProvider()
        {
            // The Topic property exists only after this static constructor runs. The class-level
            // binding lets every FrameworkElement handle Help (F1 by default), but no element
            // answers Help until something touches HelpProvider.
            TopicProperty = DependencyProperty.RegisterAttached("Topic", typeof(String), typeof(HelpProvider));
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, Executed, CanExecute));
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static String GetTopic(DependencyObject element)
        {
            return (string)element.GetValue(TopicProperty);
        }

        /// <summary>
        /// Sets the topic.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">element</exception>
        public static void SetTopic(DependencyObject element, string value)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            element.SetValue(TopicProperty, value);
        }

        /// <summary>
        /// Provides access to the help browser.
        /// </summary>
        /// <returns></returns>
        private static IHelpBrowser GetHelpBrowser()
        {
            return ServiceProvider.Current.GetExport<IHelpBrowser>().Value;
        }

        /// <summary>
        /// Indicates whether the CommandBinding should be able to execute.
        /// </summary>
        /// <param name="sender">Command Target</param>
        /// <param name="e">EventArgs</param>
        private static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Every FrameworkElement can execute Help even without a Topic of its own, because
            // Executed looks for one among its ancestors.
            if (sender is FrameworkElement)
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Executed routed event handler
        /// </summary>
        /// <param name="sender">Target of context.</param>
        /// <param name="e">EventArgs</param>
        private static void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DependencyObject element = sender as DependencyObject;
            string topic = GetTopic(element);
            // This walks up the visual tree to the first element with a non-empty topic. For
            // example, a TextBox with no topic inside a panel whose Topic is index.html opens that
            // page. If no ancestor has one, the null or empty topic is still passed to OpenTopic.
            while (element != null && string.IsNullOrEmpty(topic))
            {
                element = VisualTreeHelper.GetParent(element);

                if (element != null)
                {
                    topic = GetTopic(element);
                }
            }

            HelpBrowser.Value.OpenTopic(topic);
        }
    }
}
