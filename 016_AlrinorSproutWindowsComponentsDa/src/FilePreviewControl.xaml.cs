/*
 * Hosts a file preview as a WPF user control whose Preview dependency property defaults to null
 * and sends each change of value through a static callback to an instance handler.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Data {
    /// <summary>
    /// Displays a preview of a file, with a caption.
    /// </summary>
    public partial class FilePreviewControl : UserControl {
        public static readonly DependencyProperty PreviewProperty = DependencyProperty.Register(
            "Preview", typeof(Preview), typeof(FilePreviewControl), new PropertyMetadata(
                null, OnPreviewPropertyChanged));

        public FilePreviewControl() {
            InitializeComponent();
        }

        public Preview Preview {
            get {
                return (Preview)GetValue(PreviewProperty);
            }
            set {
                SetValue(PreviewProperty, value);
            }
        }

        /// <summary>
        /// Dependency property callbacks are static, so this casts the owner to FilePreviewControl
        /// and forwards the change arguments to the instance method of the same name.
        /// </summary>
        private static void OnPreviewPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((FilePreviewControl)d).OnPreviewPropertyChanged(e);
        }

        private void OnPreviewPropertyChanged(DependencyPropertyChangedEventArgs e) {
        }
    }
}
