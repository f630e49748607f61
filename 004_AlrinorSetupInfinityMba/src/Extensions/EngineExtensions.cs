/*
 * Reads a bootstrapper string variable and expands it through the engine's formatting, giving an
 * empty string when the variable is absent or empty.
 */
namespace Alrinor.Setup.Infinity.Mba.Extensions
{
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    internal static class EngineExtensions
    {
        public static string FormatStringVariable(this Engine engine, string variableName)
        {
            if (!engine.StringVariables.Contains(variableName))
            {
                return string.Empty;
            }

            var value = engine.StringVariables[variableName];
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return engine.FormatString(value);
        }
    }
}
