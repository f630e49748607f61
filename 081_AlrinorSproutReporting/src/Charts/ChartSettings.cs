using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Reporting.Charts
{
    /// <summary>
    /// The Settings for a chart renderer
    /// </summary>
    public class ChartSettings
    {
        /// <summary>
        /// One shared default instance serves every chart built without unit settings.
        /// </summary>
        private static readonly IUnitSettings DefaultUnitSettings;

        static ChartSettings()
        {
            // Built once in the static constructor, before any instance constructor falls back to
            // it.
            DefaultUnitSettings = new UnitSettings();
        }
        
        private DateTimeFormat dateTimeFormat;

        private int height;

        /// <summary>
        /// Only the constructor substitutes the default for null; setting the property to null
        /// afterwards stores null.
        /// </summary>
        private IUnitSettings unitSettings;

        private int width;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSettings"/> class.
        /// </summary>
        /// <param name="width">The width of the chart</param>
        /// <param name="height">The height of the chart</param>
        /// <param name="unitSettings">The unit settings</param>
        /// <param name="dateTimeFormat">The date time format for the chart</param>
        public ChartSettings(int width, int height, IUnitSettings unitSettings, DateTimeFormat dateTimeFormat = null)
        {
            this.Width = width;
            this.Height = height;
            // A null argument falls back to the shared default, so a newly built instance never
            // holds null unit settings.
            this.UnitSettings = unitSettings ?? DefaultUnitSettings;
            // Null is allowed here and is kept as null, with no default format applied.
            this.DateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// Gets or sets the date/time format
        /// </summary>
        public DateTimeFormat DateTimeFormat
        {
            get => this.dateTimeFormat;
            set => this.dateTimeFormat = value;
        }

        /// <summary>
        /// Gets or sets the height of the chart
        /// </summary>
        public int Height
        {
            get => this.height;
            set => this.height = value;
        }

        /// <summary>
        /// Gets or sets the unit settings
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get => this.unitSettings;
            set => this.unitSettings = value;
        }

        /// <summary>
        /// Gets or sets the width of the chart
        /// </summary>
        public int Width
        {
            get => this.width;
            set => this.width = value;
        }
    }
}
