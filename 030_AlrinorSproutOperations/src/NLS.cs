/*
 * Maps message keys to English texts and formats them with the invariant culture, so the output
 * does not depend on the current culture.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// The texts of the cut/fill map operation's messages, looked up by key; an unknown key is returned as it is.
    /// </summary>
    internal static class NLS
    {
        /// <summary>
        /// Keys are compared with the default ordinal, case-sensitive comparer, so a key that
        /// differs only in case is not found.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "OperationServiceUnavailable", "The service {0} is not available." },
            { "ReferenceToUnavailableSurface", "The map refers to a surface that is not available." },
            { "ModifyCutfillMapRequiredId", "The cut/fill map has no feature id." },
            { "UpdateCutfillMapRequiredSurface", "The cut/fill map has no reference surface." },
            { "ModifyCutfillMapRequiredSurface", "The cut/fill map has no target surface." },
            { "UpdateCutfillMapHasReferenceSurface", "The reference surface and the target surface are the same." },
            { "ModifyCutfillMapCantChangeTargetSurface", "The target surface of a cut/fill map cannot be changed." },
            { "ModifyCutfillMapCantChangeReferenceSurface", "The reference surface of a cut/fill map cannot be changed." },
            { "ModifyCutfillMapInvalidTolerance", "The cut tolerance must be a number above the fill tolerance." },
        };

        internal static string GetString(string key, params object[] args)
        {
            string text;
            // An unknown key comes back with any arguments dropped, so GetString("Foo", 1) gives
            // "Foo".
            if (!Texts.TryGetValue(key, out text))
                return key;
            // With no arguments the text is returned raw, so a placeholder such as {0} stays
            // literal and no FormatException can occur. GetString("OperationServiceUnavailable",
            // "X") gives "The service X is not available."
            return args.Length == 0 ? text : string.Format(CultureInfo.InvariantCulture, text, args);
        }
    }
}
