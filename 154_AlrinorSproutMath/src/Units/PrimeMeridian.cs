namespace Alrinor.Sprout.Math.Units
{
    using System;

    /// <summary>
    /// Defines the PrimeMeridian.
    /// </summary>
    public sealed class PrimeMeridian
    {
        /// <summary>
        /// The Antwerp to greenwich offset.
        /// </summary>
        public const double AntwerpToGreenwich = 4.24d;

        /// <summary>
        /// The Athens to greenwich offset.
        /// </summary>
        public const double AthensToGreenwich = 23.4258815d;

        /// <summary>
        /// The Bern to greenwich offset.
        /// </summary>
        public const double BernToGreenwich = 7.26225d;

        /// <summary>
        /// The Bogota to greenwich offset.
        /// </summary>
        public const double BogotaToGreenwich = -74.04513d;

        /// <summary>
        /// The Brussels to greenwich offset.
        /// </summary>
        public const double BrusselsToGreenwich = 4.220471d;

        /// <summary>
        /// The Ferro to greenwich offset.
        /// </summary>
        public const double FerroToGreenwich = -17.4d;

        /// <summary>
        /// The Jakarta to greenwich offset.
        /// </summary>
        public const double JakartaToGreenwich = 106.482779d;

        /// <summary>
        /// The Lisbon to greenwich offset.
        /// </summary>
        public const double LisbonToGreenwich = -9.0754862d;

        /// <summary>
        /// The Madrid to greenwich offset.
        /// </summary>
        public const double MadridToGreenwich = -3.411658d;

        /// <summary>
        /// The Oslo to greenwich offset.
        /// </summary>
        public const double OsloToGreenwich = 10.43225d;

        /// <summary>
        /// The Paris to greenwich offset.
        /// </summary>
        public const double ParisToGreenwich = 2.2014025d;

        /// <summary>
        /// The Rome to greenwich offset.
        /// </summary>
        public const double RomeToGreenwich = 12.27084d;

        /// <summary>
        /// The Saint Petersburg to greenwich offset.
        /// </summary>
        public const double SaintPetersburgToGreenwich = 30.194209d;

        /// <summary>
        /// The Stockholm to greenwich offset.
        /// </summary>
        public const double StockholmToGreenwich = 18.03298d;

        /// <summary>
        /// The Greenwich to Selected offset in DMS format.
        /// </summary>
        public double FromGreenwich { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public PrimeMeridianType Name { get; set; }

        /// <summary>
        /// Converts the specified longitude name to greenwhich.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="longitude">The longitude.</param>
        /// <returns>A longitude value.</returns>
        public static double ToGreenwich(PrimeMeridianType name, double longitude)
        {
            // Holds the selected meridian's offset east of Greenwich; negative values lie west, as
            // with Lisbon, Madrid, Bogota and Ferro.
            double result = 0.0;
            // Each case only picks an offset; adding a member to PrimeMeridianType without a case
            // here silently falls into the zero-offset default.
            switch (name)
            {
                case PrimeMeridianType.Antwerp:
                    result = PrimeMeridian.AntwerpToGreenwich;
                    break;
                case PrimeMeridianType.Athens:
                    result = PrimeMeridian.AthensToGreenwich;
                    break;
                case PrimeMeridianType.Bern:
                    result = PrimeMeridian.BernToGreenwich;
                    break;
                case PrimeMeridianType.Bogota:
                    result = PrimeMeridian.BogotaToGreenwich;
                    break;
                case PrimeMeridianType.Brussels:
                    result = PrimeMeridian.BrusselsToGreenwich;
                    break;
                case PrimeMeridianType.Ferro:
                    result = PrimeMeridian.FerroToGreenwich;
                    break;
                case PrimeMeridianType.Jakarta:
                    result = PrimeMeridian.JakartaToGreenwich;
                    break;
                case PrimeMeridianType.Lisbon:
                    result = PrimeMeridian.LisbonToGreenwich;
                    break;
                case PrimeMeridianType.Madrid:
                    result = PrimeMeridian.MadridToGreenwich;
                    break;
                case PrimeMeridianType.Oslo:
                    result = PrimeMeridian.OsloToGreenwich;
                    break;
                case PrimeMeridianType.Paris:
                    result = PrimeMeridian.ParisToGreenwich;
                    break;
                case PrimeMeridianType.Rome:
                    result = PrimeMeridian.RomeToGreenwich;
                    break;
                case PrimeMeridianType.SaintPetersburg:
                    result = PrimeMeridian.SaintPetersburgToGreenwich;
                    break;
                case PrimeMeridianType.Stockholm:
                    result = PrimeMeridian.StockholmToGreenwich;
                    break;
                // Any meridian not listed, including Greenwich itself or an undefined enum value,
                // gets a zero offset, so the input longitude passes through unchanged and no error
                // is raised.
                default:
                    result = 0.0;
                    break;
            }

            // The table offsets are written in the DecimalDMS unit, not decimal degrees, so they
            // are wrapped in a Longitude of that unit before adding; using the raw double directly
            // would mix units.
            Longitude value = new Longitude(result, AngularUnit.DecimalDMS);
            // The sum goes through the Longitude addition operator rather than plain double
            // addition, so any unit handling it applies also covers the offset. The caller's
            // longitude is added to the meridian's Greenwich offset, so an input of zero returns
            // just the offset.
            return (value + longitude).Value;
        }

        /// <summary>
        /// Converts the specified longitude name to greenwhich.
        /// </summary>
        /// <param name="name">Parameter name.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="angularUnit">The angular unit.</param>
        /// <returns>A longitude value.</returns>
        public static double ToGreenwich(PrimeMeridianType name, double longitude, AngularUnit angularUnit)
        {
            // The longitude is first converted from the given unit with ToLongitude, then handed
            // to the two-argument overload, which expects a value ready to add to a DecimalDMS
            // offset.
            return PrimeMeridian.ToGreenwich(
                name,
                longitude.ToLongitude(angularUnit));   
        }
    }
}
