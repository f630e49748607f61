/*
 * Provides a header control whose text lives in the Header dependency property, registered with a
 * null default and no change callback, and read or written through a plain CLR property wrapper.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    /// Interaktionslogik für WindowHeader.xaml
    /// </summary>
    public partial class WindowHeader : UserControl
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(String), typeof(WindowHeader), new PropertyMetadata(null));

        public WindowHeader()
        {

            InitializeComponent();


        }

        public String Header
        {
            get { return (String)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }


    }
}
