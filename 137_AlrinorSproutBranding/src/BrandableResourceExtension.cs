using System;
using System.Windows.Markup;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// XAML markup extension that returns a branded resource by id, or the built-in DefaultValue
    /// when the id has no resource or the lookup throws.
    /// </summary>
    public class BrandableResourceExtension : MarkupExtension
    {
        #region data members

        private readonly string _brandingId;
        private object _defaultValue;
        private bool _isValueTypeFixed;
        private Type _valueType;
        /// <summary>
        /// Holds the fallback value, which is written only through the DefaultValue setter.
        /// </summary>
        private object _buildInValue;

        #endregion

        #region constructor

        public BrandableResourceExtension()
        {

        }

        public BrandableResourceExtension(string brandingId)
        {
            _brandingId = brandingId;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the identifier of the <see cref="BrandableResource"/>.
        /// </summary>
        public string BrandingId
        {
            get { return _brandingId; }
        }

        /// <summary>
        /// Gets or sets the built in value to use if the branding fails.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
                _buildInValue = value;
            }
        }

        public Type ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                _valueType = value;
                // Once set, ValueType replaces the target property's type as the type to
                // instantiate, even if it is set to null.
                _isValueTypeFixed = true;
            }
        }

        #endregion

        #region methods

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The fallback is used whenever the id has no resource, including when the
            // parameterless constructor left the id null.
            object value = _buildInValue;
            bool valueExists = BrandingResource.HasResource(_brandingId);
            if (valueExists)
            {
                try
                {
                    // get the object type of the XAML element's property to which this extension has been set
                    var provideValueTarget = (System.Windows.Markup.IProvideValueTarget)serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget));
                    var targetProperty = provideValueTarget.TargetProperty as System.Windows.DependencyProperty;
                    // Targets that are not dependency properties, such as CLR properties or
                    // setters, fall back to object.
                    Type providerType = targetProperty != null ? targetProperty.PropertyType : typeof(object);

                    // using the specification value type (the result type of the providing object)
                    //             only when ValueType was set; otherwise no instance is needed
                    object resultObject = _isValueTypeFixed ? Activator.CreateInstance(ValueType) : null;

                    // The wrapper path runs only when ValueType was given and the created instance
                    // is a DependencyObject; any other result receives the raw branded value.
                    if (_valueType != null && resultObject is System.Windows.DependencyObject)
                    {
                        // call setter from XAML and indirectly VM implementation to provide result object with value data
                        resultObject.GetType().GetProperty("Value").SetValue(resultObject, BrandingResource.GetValue(_brandingId), null);

                        value = resultObject;
                    }
                    else
                        value = BrandingResource.GetValue(_brandingId);
                }
                catch
                {
                    // Any failure, such as a type with no public parameterless constructor or no
                    // writable Value property, silently returns the built-in value.
                    value = _buildInValue;
                }
            }

            return value;
        }

        #endregion
    }
}
