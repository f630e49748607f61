using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    public sealed partial class CodeKindFilter
    {
        /// <summary>
        /// Allows the given code kinds; every other kind is not allowed (as the attribute filters).
        /// </summary>
        public CodeKindFilter(params CodeKind[] codeKinds)
        {
            AllowedCodeKinds = new List<CodeKind>(codeKinds);
            NotAllowedCodeKinds = new List<CodeKind>(Enum.GetValues(typeof(CodeKind)).OfType<CodeKind>().Except(codeKinds));
        }
    }
}
