namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Reporting;
    using Telerik.Reporting.Expressions;

    /// <summary>
    /// A collection of position functions used in reports.
    /// </summary>
    public class PositionFunctions
    {
        /// <summary>
        /// Resolve the first position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the first position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionFirst", Description = "Get the first position")]
        public static string GetPositionFirst(ITechnicalPoint tp)
        {
            // Report expressions that omit the flag get values without unit abbreviations.
            return GetPositionFirst(tp, false);
        }

        /// <summary>
        /// Resolve the first position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the first position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionFirst", Description = "Get the first position")]
        public static string GetPositionFirst(ITechnicalPoint tp, bool showAbbreviation)
        {
            // The shared formatter in ReportContext must be set before the report renders, because
            // these static functions have no other access to the project settings.
            return ReportContext.Formatprovider.PrintFormattedPositionFirst(tp.Position.First.Value, showAbbreviation);
        }

        /// <summary>
        /// Resolve the first position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the first position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionFirst", Description = "Get the first position")]
        public static string GetPositionFirst(IPosition position, ITechnicalPoint tp)
        {
            // The point's own CRS source is used, so the axis dimension comes from that CRS rather
            // than from the project settings alone.
            return GetPositionFirst(position, tp.CrsGkSource, false);
        }

        /// <summary>
        /// Resolve the first position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="dataSource">An interface of a data source, basically the underlying class should be a design, a map, a coordinate system (local source, recevier) or a feature print matching to the technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the first position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionFirst", Description = "Get the first position")]
        public static string GetPositionFirst(IPosition position, IDataSource dataSource, bool showAbbreviation)
        {
            // The data source's CRS decides whether this axis is horizontal or vertical, which
            // picks the unit and digit count.
            return ReportContext.Formatprovider.PrintFormattedFirstOrdinate(position.First.Value, dataSource.Crs, showAbbreviation);
        }

        /// <summary>
        /// Resolve the second position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the second position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionSecond", Description = "Get the second position")]
        public static string GetPositionSecond(ITechnicalPoint tp)
        {
            // This forwards to GetPostionSecond, spelled without the "i", which is the overload
            // that takes the flag.
            return GetPostionSecond(tp, false);
        }

        /// <summary>
        /// Resolve the second position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the second position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionSecond", Description = "Get the second position")]
        public static string GetPostionSecond(ITechnicalPoint tp, bool showAbbreviation)
        {
            // Formats the stored second ordinate using the project's axis order, independent of
            // any CRS.
            return ReportContext.Formatprovider.PrintFormattedPositionSecond(tp.Position.Second.Value, showAbbreviation);
        }

        /// <summary>
        /// Resolve the second position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the second position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionSecond", Description = "Get the second position")]
        public static string GetPositionSecond(IPosition position, ITechnicalPoint tp)
        {
            // The position may differ from the point's own, but its axes are interpreted through
            // the point's CRS source.
            return GetPositionSecond(position, tp.CrsGkSource, false);
        }

        /// <summary>
        /// Resolve the second position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="dataSource">An interface of a data source, basically the underlying class should be a design, a map, a coordinate system (local source, recevier) or a feature print matching to the technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the second position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionSecond", Description = "Get the second position")]
        public static string GetPositionSecond(IPosition position, IDataSource dataSource, bool showAbbreviation)
        {
            return ReportContext.Formatprovider.PrintFormattedSecondOrdinate(position.Second.Value, dataSource.Crs, showAbbreviation);
        }

        /// <summary>
        /// Resolve the third position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the third position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionThird", Description = "Get the third position")]
        public static string GetPositionThird(ITechnicalPoint tp)
        {
            // This forwards to GetPostionThird, spelled without the "i"; the flag is false, so no
            // abbreviation is shown.
            return GetPostionThird(tp, false);
        }

        /// <summary>
        /// Resolve the third position values as a string and add the units
        /// </summary>
        /// <param name="tp">An interface of a technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the third position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPostionThird", Description = "Get the third position")]
        public static string GetPostionThird(ITechnicalPoint tp, bool showAbbreviation)
        {
            // The third ordinate is usually height; the project settings decide whether it uses
            // the vertical or horizontal unit.
            return ReportContext.Formatprovider.PrintFormattedPositionThird(tp.Position.Third.Value, showAbbreviation);
        }

        /// <summary>
        /// Resolve the third position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="tp">An interface of a technical point</param>
        /// <returns>A string with the representation of the third position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionThird", Description = "Get the third position")]
        public static string GetPositionThird(IPosition position, ITechnicalPoint tp)
        {
            // As with the other ordinates, the point supplies only its CRS source, and
            // abbreviations are suppressed.
            return GetPositionThird(position, tp.CrsGkSource, false);
        }

        /// <summary>
        /// Resolve the third position values as a string with unit and the dimension
        /// </summary>
        /// <param name="position">An interface of a position</param>
        /// <param name="dataSource">An interface of a data source, basically the underlying class should be a design, a map, a coordinate system (local source, recevier) or a feature print matching to the technical point</param>
        /// <param name="showAbbreviation">if true show the abbreviation, otherwise suppress it</param>
        /// <returns>A string with the representation of the third position with unit</returns>
        [Function(Category = "Alrinor Position Functions", Namespace = "Position", Name = "GetPositionThird", Description = "Get the third position")]
        public static string GetPositionThird(IPosition position, IDataSource dataSource, bool showAbbreviation)
        {
            // The dimension of the third axis comes from the data source's CRS, so the printed
            // unit follows that CRS.
            return ReportContext.Formatprovider.PrintFormattedThirdOrdinate(position.Third.Value, dataSource.Crs, showAbbreviation);
        }
    }
}
