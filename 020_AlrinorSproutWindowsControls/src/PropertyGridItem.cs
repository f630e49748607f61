/*
 * A headered content control for a single property row. It forces plain text content to appear as
 * a read-only TextBox. A string is copied as-is, while a TextBlock has its Text copied and also
 * logs an error. The header can be limited by a style and by minimum and maximum widths, and
 * FocusOnLoad asks for keyboard focus after the row has loaded.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using NLog;

namespace Alrinor.Sprout.Windows.Controls
{
    public class PropertyGridItem : HeaderedContentControl
    {
        public static readonly DependencyProperty FocusOnLoadProperty = DependencyProperty.Register("FocusOnLoad", typeof(bool), typeof(PropertyGridItem), new PropertyMetadata(false));
        public static readonly DependencyProperty HeaderStyleProperty = DependencyProperty.Register("HeaderStyle", typeof(Style), typeof(PropertyGridItem), new PropertyMetadata(null));
        /// <summary>
        /// The default header width is unbounded: from 0 up to positive infinity.
        /// </summary>
        public static readonly DependencyProperty MaxHeaderWidthProperty = DependencyProperty.Register("MaxHeaderWidth", typeof(double), typeof(PropertyGridItem), new PropertyMetadata(double.PositiveInfinity));
        public static readonly DependencyProperty MinHeaderWidthProperty = DependencyProperty.Register("MinHeaderWidth", typeof(double), typeof(PropertyGridItem), new PropertyMetadata(0.0));
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        static PropertyGridItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridItem), new FrameworkPropertyMetadata(typeof(PropertyGridItem)));
        }

        public PropertyGridItem()
        {
            // Loaded can fire again each time the element re-enters the visual tree, so the focus
            // request can repeat.
            Loaded += OnPropertyGridItemLoaded;
        }

        public bool FocusOnLoad
        {
            get { return (bool)GetValue(FocusOnLoadProperty); }
            set { SetValue(FocusOnLoadProperty, value); }
        }

        public Style HeaderStyle
        {
            get { return (Style)GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        public double MaxHeaderWidth
        {
            get { return (double)GetValue(MaxHeaderWidthProperty); }
            set { SetValue(MaxHeaderWidthProperty, value); }
        }

        public double MinHeaderWidth
        {
            get { return (double)GetValue(MinHeaderWidthProperty); }
            set { SetValue(MinHeaderWidthProperty, value); }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            if (newContent is string text)
            {
                // When this runs, Content already holds the new string, so this cast gives null
                // and a new read-only TextBox becomes the content. Assigning Content calls this
                // method again with the TextBox, which falls through to base. For example, Content
                // = "42" ends with a read-only TextBox whose Text is "42".
                var textbox = Content as TextBox;
                if (textbox == null)
                {
                    Content = textbox = new TextBox { IsReadOnly = true };
                }

                textbox.Text = text;
                return;
            }

            if (newContent is TextBlock textBlock)
            {
                Logger.Error("Do not use a TextBlock in the property grid template");
                var textbox = Content as TextBox;
                if (textbox == null)
                {
                    Content = textbox = new TextBox { IsReadOnly = true };
                }

                // Only the TextBlock's Text is carried over. Its formatting and any inline
                // elements are not copied.
                textbox.Text = textBlock.Text;
                return;
            }

            base.OnContentChanged(oldContent, newContent);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Exposes the row to UI Automation through a generic framework element peer.
            return new FrameworkElementAutomationPeer(this);
        }

        private void OnPropertyGridItemLoaded(object sender, RoutedEventArgs e)
        {
            if (FocusOnLoad)
            {
                // Focus is deferred to ApplicationIdle priority, so it runs only after
                // higher-priority dispatcher work, such as layout and rendering, has been
                // processed.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new System.Action(() => { Focus(); }));
            }
        }
    }
}
