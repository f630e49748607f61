/*
 * Holds the parameters for a report on a shift-rotate-scale result and exposes a one-way converter
 * that builds them from an object array. The constructor rejects a null result. Convert returns
 * null unless the array has exactly three items: a document context, a non-empty report name and a
 * result of the expected type.
 */
using System;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Workspace;


namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public sealed class ShiftRotateScaleReportParameters : ReportCommandParameters {
	    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        private static readonly object converter = ConverterField.Value;

		private readonly ShiftRotateScaleResult result;

        public ShiftRotateScaleReportParameters(IDocumentContext documentContext, string reportName,
            ShiftRotateScaleResult shiftRotateScaleResult)
            : base(documentContext, reportName)
        {
            if (shiftRotateScaleResult == null)
            {
                throw new ArgumentNullException($"{l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1010)}");
            }

            result = shiftRotateScaleResult;
		}

        public static object Converter => converter;

        public ShiftRotateScaleResult ShiftRotateScaleResult => result;

        private static object Convert (object values)  {
			// Example: {context, "R", result} builds the parameters, while two or four items, or a
			// wrong type in any position, give null.
			if (((object[])values).Length != 3) return null;

            var documentContext = ((object[])values)[0] as IDocumentContext;

            if (documentContext == null)
				return null;

            var reportName = ((object[])values)[1] as string;

			if (string.IsNullOrEmpty(reportName))
				return null;

            var shiftRotateScaleResult = ((object[])values)[2] as ShiftRotateScaleResult;

			if (shiftRotateScaleResult == null)
				return null;

			return new ShiftRotateScaleReportParameters (documentContext, reportName, shiftRotateScaleResult);
		}
	}
}
