/*
 * Finds parameter markers in SQL text and converts between marker text and parameter names.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface ISqlCommandParser
    {
        bool IsParameterNameSupported { get; }
        SqlTokenCollection ParseParameterMarkers(string commandText);
        string ExtractParameterName(string parameterText);
        string FormatParameterMarker(string parameterName);
    }
}
