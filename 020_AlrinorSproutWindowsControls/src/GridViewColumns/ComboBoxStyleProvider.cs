namespace Alrinor.Sprout.Windows.Controls.GridViewColumns
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    /// <summary>
    /// The combo box style provider.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "Reviewed. Suppression is OK here.")]
    public static class ComboBoxStyleProvider
    {
        /// <summary>
        ///     The factory of the combo box style resource.
        /// </summary>
        private static readonly Lazy<Style> ComboBoxStyleFactory = new Lazy<Style>(CreateComboBoxStyle);

        /// <summary>
        /// Gets a <see cref="Style"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="Style"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public static Style GetComboBoxStyle()
        {
            Debug.Assert(ComboBoxStyleFactory != null, "ComboBoxStyleFactory != null");
            // Lazy with the default thread-safety mode builds the style once on first call; every
            // caller after that gets the same Style instance.
            return ComboBoxStyleFactory.Value;
        }

        /// <summary>
        /// Read and create the style from the embeded dictionary file.
        /// </summary>
        /// <returns>
        /// The new combo box style.
        /// </returns>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)")]
        [SuppressMessage("Microsoft.Usage", "CA2241:Provide correct arguments to formatting methods")]
        private static Style CreateComboBoxStyle()
        {
            // The dictionary loads from the component resource of the controls assembly; a failure
            // here, or the missing-key exception below, is cached by Lazy and thrown again on
            // every later call.
            var resourceDictionary = new ResourceDictionary { Source = new Uri(@"/Alrinor.Sprout.Windows.Controls;component/Themes/Alrinor.Sprout.Windows.Controls.GridViewColumns.xaml", UriKind.Relative) };
#pragma warning disable 612,618
            // A public ComboBoxStyle type serves as the key itself; otherwise the key is the
            // string "Telerik.Styles." followed by the type's full name, which must match the
            // x:Key used in the dictionary.
            var key = typeof(ComboBoxStyle).IsPublic ? typeof(ComboBoxStyle) : (object)string.Format(null, "Telerik.Styles.{0}", typeof(ComboBoxStyle).FullName);
#pragma warning restore 612,618
            // Checking first gives a clear error instead of a null cast when the dictionary lacks
            // the expected entry.
            if (resourceDictionary.Contains(key) == false)
            {
                throw new InvalidOperationException("GridViewColumns.Xaml resource data have not the correct format !");
            }

            return (Style)resourceDictionary[key];
        }
    }
}
