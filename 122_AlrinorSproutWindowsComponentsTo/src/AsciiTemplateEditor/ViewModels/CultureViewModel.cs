using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels
{
    /// <summary>
    ///  View model define the decimal separator of the data content of the selected file.
    /// </summary>
    public class CultureViewModel
    {
        private readonly string name;
        private readonly string value;

        /// <summary>
        /// Built once on first use and shared, so the local entry keeps the separator of the
        /// culture current at that moment, even if the culture changes later.
        /// </summary>
        private static readonly Lazy<List<CultureViewModel>> DefaultCulturesField = new Lazy<List<CultureViewModel>>(CreateDefaultCultureViewModels);

        /// <summary>
        /// Initializes a new instance of the <see cref="CultureViewModel"/> class.
        /// </summary>
        /// <param name="name">A readable name</param>
        /// <param name="value">A value </param>
        public CultureViewModel(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public static List<CultureViewModel> DefaultCultures
        {
            // Every caller gets the same list instance, so adding or removing an entry changes the
            // choices shown everywhere.
            get { return DefaultCulturesField.Value; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// The first entry's label shows the current culture's decimal separator, for example "."
        /// or ",", through the localized format string.
        /// </summary>
        private static List<CultureViewModel> CreateDefaultCultureViewModels()
        {
            return new List<CultureViewModel>
            {
#if OTHER_DOMAIN_VERSION
                new CultureViewModel(string.Format(Properties.Resources.CultureViewModel_LocalFormat, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), Alrinor.Sprout.Extensions.szYFfaRusv0C2DjDJ0yV.XdGEQHb2uKHgB4ubt12D("\u0005")),
                new CultureViewModel(Alrinor.Sprout.Extensions.szYFfaRusv0C2DjDJ0yV.XdGEQHb2uKHgB4ubt12D("\"C\u0013"), Alrinor.Sprout.Extensions.szYFfaRusv0C2DjDJ0yV.XdGEQHb2uKHgB4ubt12D("\u0012V!!T")),
                new CultureViewModel(Alrinor.Sprout.Extensions.szYFfaRusv0C2DjDJ0yV.XdGEQHb2uKHgB4ubt12D("(T56I"), Alrinor.Sprout.Extensions.szYFfaRusv0C2DjDJ0yV.XdGEQHb2uKHgB4ubt12D("&?7(,")),
#endif
            };
        }
    }
}
