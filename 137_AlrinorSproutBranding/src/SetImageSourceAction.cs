using System;
using System.Windows;
using System.Windows.Media.Imaging;
using NLog;
using Alrinor.Sprout.Branding.Properties;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Sets an image source on the target element of the supplied property name
    /// </summary>
    public class SetImageSourceAction
    {
        public SetImageSourceAction(string propertyName, Uri uri)
        {
            this.propertyName = propertyName;
            this.uri = uri;
        }

        private readonly String propertyName;
        private readonly Uri uri;

        /// <summary>
        /// Gets the name of the image source property on the framework element that will be used for the value.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// Gets the uri to the image source that will be used for the value.
        /// </summary>
        public Uri Uri
        {
            get { return uri; }
        }

        /// <summary>
        /// Sets a freshly loaded bitmap on the element's public property named PropertyName; it
        /// returns silently when the element is not a FrameworkElement, the inputs are missing, or
        /// no such property exists.
        /// </summary>
        public void DoElementAction(UIElement element)
        {
            var fe = element as FrameworkElement;
            if (fe == null)
                return;

            if (Uri == null || string.IsNullOrEmpty(propertyName))
                return;

            try
            {
                // The lookup is case-sensitive, and it throws AmbiguousMatchException when several
                // properties share that name; that exception is logged below.
                var target = fe.GetType().GetProperty(propertyName);
                if (target == null)
                    return;

                var imageSource = new BitmapImage();
                imageSource.BeginInit();
                imageSource.UriSource = Uri;
                // With a default cache option, decoding can be deferred, so a bad URI may fail
                // later on the rendering side instead of here.
                imageSource.EndInit();

                target.SetValue(fe, imageSource, null);
            }
            catch (Exception ex)
            {
                // Failures are logged only as warnings, and the element keeps its previous value.
                LogManager.GetCurrentClassLogger().WarnException(string.Format(Resources.Log_NO_BRANDING_LOADED, Uri), ex);
            }
        }
    }
}
