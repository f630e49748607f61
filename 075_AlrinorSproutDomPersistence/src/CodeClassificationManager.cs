using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Class for managing code classification in this application.
    /// </summary>
    public sealed class CodeClassificationManager
    {
        /// <summary>
        /// Lazy&lt;T&gt; with the default mode is thread-safe, so the manager and its
        /// classification list are built once, on first access to Instance.
        /// </summary>
        private static readonly Lazy<CodeClassificationManager> InstanceField = new Lazy<CodeClassificationManager>(() => new CodeClassificationManager());
        private readonly List<CodeClassification> codeClassifications;

        /// <summary>
        /// for singleton
        /// </summary>
        private CodeClassificationManager()
        {
            codeClassifications = new List<CodeClassification>();

            // The list holds only the two built-in classifications, Basic first and then Advanced,
            // so enumeration order follows that.
            LoadClassifications();
        }

        /// <summary>
        /// Get an instance of CodeClassificationManager 
        /// </summary>
        public static CodeClassificationManager Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// List of CodeClassification
        /// </summary>
        public IEnumerable<CodeClassification> CodeClassifications
        {
            // The live list is handed out as IEnumerable, so callers can cast it back to List and
            // change what every caller sees.
            get { return codeClassifications; }
        }

        /// <summary>
        /// Get all classifications for the specified code.
        /// </summary>
        /// <param name="code">target code</param>
        /// <returns>classifications containing the code</returns>
        public IEnumerable<CodeClassification> GetClassifications(ICode code)
        {
            // Advanced has no rules and always matches, so every non-null code gets at least that
            // one entry; a null code throws from IsContained.
            return CodeClassifications.Where(c => c.IsContained(code));
        }

        /// <summary>
        /// Get restricting classifications corresponding to the specified code,
        /// i.e. the classifications that have rules and contain the code.
        /// </summary>
        /// <param name="code">target codes</param>
        /// <returns>restricting classifications</returns>
        public IEnumerable<CodeClassification> GetRestrictingClassifications(ICode code)
        {
            // Classifications without rules are skipped, so a code that fits only Advanced yields
            // an empty sequence here.
            return CodeClassifications.Where(c => c.HasRules && c.IsContained(code));
        }

        /// <summary>
        /// Load default classifications
        /// </summary>
        private void LoadClassifications()
        {
            codeClassifications.Add(CodeClassification.Basic);
            codeClassifications.Add(CodeClassification.Advanced);
        }
    }
}
