namespace Alrinor.Sprout.Utility.Reporting
{
    using System;

    using DOM = Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Settings;
    using Alrinor.Sprout.Utility.Reporting.Interfaces;

    using Measures = Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model;

    using System.Resources;


    /// <summary>
    /// Formater povider.
    /// </summary>
    public class Formatprovider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Formatprovider"/> class.
        /// </summary>
        /// <param name="projectSettings">The project settings object.</param>
        public Formatprovider(ProjectSettings projectSettings)
        {
            this.ProjectSettings = projectSettings;
        }
               
        /// <summary>
        /// Gets or sets the project settings object.
        /// </summary>
        private ProjectSettings ProjectSettings { get; set; }

        /// <summary>
        /// Converts a DateTime object to a user readable format by using the UserPreferences object. This method uses the short date format.
        /// </summary>
        /// <param name="dateTime"> the DateTime object to be converted.</param>
        /// <returns>A string which represents the DateTime, based on user preferences.</returns>
        private string PrintUserShortDate(DateTime dateTime)
        {
            return this.ProjectSettings.UnitSettings.DateFormatting.PrintUserShortDate(dateTime);
        }

        /// <summary>
        /// Prints the formatted property.
        /// </summary>
        /// <param name="measure">The underlying <see cref="Measures.MeasureBase"/>.</param>
        /// <param name="value">The value of the measure.</param>
        /// <param name="showAbbreviation">A value indicating whether the unit abbreviation should be shown.</param>
        /// <returns>The formatted property.</returns>
        public string PrintFormattedProperty(Measures.MeasureBase measure, object value, bool showAbbreviation)
        {
            // The lambda ignores its parameter and reads the captured value, so whatever is passed
            // to printer, the outer value is the one formatted.
            Func<object, string> printer = o =>
            {
                // Date measures are recognised by the runtime type's simple name only, so a type
                // named "Date" in any namespace takes this branch and any other name is treated as
                // a numeric measure.
                if (measure.GetType().Name.Equals("Date"))
                {
                    // The value is round-tripped through its string form and parsed with the
                    // current culture, so a value whose text the current culture cannot parse as a
                    // date throws FormatException here.
                    return this.PrintUserShortDate(DateTime.Parse(value.ToString()));
                }

                // Values are held in SI units; the unit chosen in the project settings for this
                // measure decides both the conversion and the number of decimals.
                Measures.UnitBase userUnit = this.ProjectSettings.UnitSettings.GetUserUnit(measure);
                // FromSIFactor converts from SI into the user unit; for example, if the user unit
                // were feet, 1 m would become about 3.28.
                double convertTo = userUnit.FromSIFactor(double.Parse(value.ToString()));

                string result;
                if (showAbbreviation)
                {
                    // The "F" format always pads to the unit's digit count, so with two digits 3.5
                    // prints as "3.50", followed by a space and the abbreviation.
                    result = string.Format(@"{0} {1}", convertTo.ToString("F" + userUnit.NumberOfDigits), userUnit.UnitAbbreviation);
                }
                else
                {
                    result = convertTo.ToString("F" + userUnit.NumberOfDigits);
                }

                return result;
            };

            double val;
            // Non-date values are formatted only when their text parses as a double; anything
            // else, such as a label, falls through and is printed unchanged with no unit. A null
            // value throws here on ToString.
            if (measure.GetType().Name.Equals("Date") || double.TryParse(value.ToString(), out val))
            {
                // The parsed val is discarded; the lambda parses the text again with double.Parse,
                // which succeeds because TryParse just did with the same culture.
                return printer(value);
            }

            return value.ToString();
        }

        /// <summary>
        /// Prints the formatted property.
        /// </summary>
        /// <param name="propertyMetadata">The underlying <see cref="IPropertyMetadata"/>.</param>
        /// <param name="metadataProvider">The underlying <see cref="IMetadataProvider"/>.</param>
        /// <param name="showAbbreviation">A value indicating whether the unit abbreviation should be shown.</param>
        /// <returns>The formatted property.</returns>
        public string PrintFormattedProperty(IPropertyMetadata propertyMetadata, IMetadataProvider metadataProvider, bool showAbbreviation)
        {
            // The metadata supplies the measure, and the provider supplies the raw value for that
            // property.
            return this.PrintFormattedProperty(propertyMetadata.Measure, metadataProvider.GetValue(propertyMetadata), showAbbreviation);
        }

        /// <summary>
        /// Prints the formatted property.
        /// </summary>
        /// <param name="propertyMetadata">The underlying <see cref="IPropertyMetadata"/>.</param>
        /// <param name="extendedProperty">The underlying <see cref="Interfaces.IExtendedProperty"/>.</param>
        /// <param name="showAbbreviation">A value indicating whether the unit abbreviation should be shown.</param>
        /// <returns>The formatted property.</returns>
        public string PrintFormattedProperty(IPropertyMetadata propertyMetadata, IExtendedProperty extendedProperty, bool showAbbreviation)
        {
            return this.PrintFormattedProperty(propertyMetadata.Measure, extendedProperty.Value, showAbbreviation);
        }

        /// <summary>
        /// Prints the formatted property.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="measures">The underlying <see cref="Interfaces.IExtendedMeasures"/>.</param>
        /// <param name="showAbbreviation">A value indicating whether the unit abbreviation should be shown.</param>
        /// <returns>The formatted property.</returns>
        public string PrintFormattedProperty(string propertyName, IExtendedMeasures measures, bool showAbbreviation)
        {
            // The property name is used both to look up the shared metadata and as the key into
            // the measures' items, so it must exist in both or the lookup fails.
            return this.PrintFormattedProperty(PropertyMetadataProvider.Instance.GetPropertyMetadata(propertyName), measures.Items[propertyName], showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value with dimension in the first
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedPositionFirst(double value, bool showAbbreviation)
        {
            // Project settings decide whether the first stored axis is horizontal or vertical,
            // which selects the measure key and so the user unit and digit count applied.
            if (this.ProjectSettings.UnitSettings.PositionDimension.First == Dimension.Horizontal)
            {
                // The value is taken as meters, so the position must already be stored in meters
                // for the conversion to the user unit to be right.
                return this.PrintFormattedProperty(Measures.Distance.HorizontalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
            }

            return this.PrintFormattedProperty(Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedPositionSecond(double value, bool showAbbreviation)
        {
            // Same axis selection as the first ordinate, applied to the second axis in the
            // project's axis order.
            if (this.ProjectSettings.UnitSettings.PositionDimension.Second == Dimension.Horizontal)
            {
                return this.PrintFormattedProperty(Measures.Distance.HorizontalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
            }

            return this.PrintFormattedProperty(Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedPositionThird(double value, bool showAbbreviation)
        {
            // Unlike the first two, this tests for Vertical, so any setting other than Vertical,
            // not just Horizontal, is printed with the horizontal key.
            if (this.ProjectSettings.UnitSettings.PositionDimension.Third == Dimension.Vertical)
            {
                return this.PrintFormattedProperty(Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
            }

            return this.PrintFormattedProperty(Measures.Distance.HorizontalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="crs">underlying coordinate reference system</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedFirstOrdinate(double value, ICoordinateReferenceSystem crs, bool showAbbreviation)
        {
            // Here the coordinate reference system, not the project settings, decides the
            // dimension of the axis named by the project's first position, so the same value can
            // print with a different unit than PrintFormattedPositionFirst.
            return this.PrintFormattedProperty(crs.GetDimension(this.ProjectSettings.UnitSettings.PositionDimension.First) == Dimension.Horizontal ? Measures.Distance.HorizontalKey : Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="crs">underlying coordinate reference system</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedSecondOrdinate(double value, ICoordinateReferenceSystem crs, bool showAbbreviation)
        {
            // The CRS maps the project's second axis to a dimension; Horizontal selects the
            // horizontal distance key, anything else the vertical one.
            return this.PrintFormattedProperty(crs.GetDimension(this.ProjectSettings.UnitSettings.PositionDimension.Second) == Dimension.Horizontal ? Measures.Distance.HorizontalKey : Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }

        /// <summary>
        /// Used to get print foramtted ordinate from a position value
        /// </summary>
        /// <param name="value">value to be represented</param>
        /// <param name="crs">underlying coordinate reference system</param>
        /// <param name="showAbbreviation">if true show the user abbreviation as well, otherwise supress it</param>
        /// <returns>The value as string with or without abbreviation</returns>
        public string PrintFormattedThirdOrdinate(double value, ICoordinateReferenceSystem crs, bool showAbbreviation)
        {
            // Unlike PrintFormattedPositionThird, this compares against Horizontal, so a dimension
            // that is neither horizontal nor vertical is printed as vertical here.
            return this.PrintFormattedProperty(crs.GetDimension(this.ProjectSettings.UnitSettings.PositionDimension.Third) == Dimension.Horizontal ? Measures.Distance.HorizontalKey : Measures.Distance.VerticalKey, Measures.Distance.Create(value, Measures.Distance.MeterUnit), showAbbreviation);
        }
    }
}
