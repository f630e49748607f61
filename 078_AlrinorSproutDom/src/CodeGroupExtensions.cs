using System;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Contains <see cref="ICodeGroup"/> extension methods.
    /// </summary>
    public static class CodeGroupExtensions
    {
        #region Default code group

        /// <summary>
        /// Specifies if this code group is the default code group.
        /// Returns false if the code group is null.
        /// </summary>
        public static bool IsDefault(this ICodeGroup? codeGroup)
        {
            // A null group counts as not default instead of throwing, unlike MakeDefault and
            // RemoveDefault.
            if (codeGroup is null)
            {
                return false;
            }

            return codeGroup.CodeGroupFlags.HasFlag(CodeGroupFlags.Default);
        }

        /// <summary>
        /// Gets the style of the layer that this code group stores.
        /// Returns null if the code group or its layer is null.
        /// </summary>
        public static IShapeStyle? LayerStyle(this ICodeGroup? codeGroup)
        {
            if (codeGroup is null)
            {
                return null;
            }

            // A group without a layer yields null rather than throwing.
            return codeGroup.Layer?.Style;
        }

        /// <summary>
        /// Makes this code group as default code group.
        /// </summary>
        public static void MakeDefault(this ICodeGroup? codeGroup)
        {
            if (codeGroup is null)
            {
                throw new ArgumentNullException(nameof(codeGroup));
            }

            // OR only sets the Default bit and leaves the other flags alone. Calling this again
            // has no further effect.
            codeGroup.CodeGroupFlags = codeGroup.CodeGroupFlags | CodeGroupFlags.Default;
        }

        /// <summary>
        /// Removes the default code group flag.
        /// </summary>
        public static void RemoveDefault(this ICodeGroup? codeGroup)
        {
            if (codeGroup is null)
            {
                throw new ArgumentNullException(nameof(codeGroup));
            }

            // AND with the complement clears only the Default bit. A group that was not default
            // stays unchanged.
            codeGroup.CodeGroupFlags = codeGroup.CodeGroupFlags & ~CodeGroupFlags.Default;
        }

        #endregion Default code group

        #region Deep clone until codes are reached

        internal static ICodeGroup DeepCloneWithoutCodes(this object codeGroup)
        {
            if (codeGroup is CodeGroup group)
            {
                // CodeGroup's own instance method is chosen over this extension, so this call does
                // not recurse. That method is expected to skip the codes rather than copy them and
                // then clear them.
                return group.DeepCloneWithoutCodes();
            }

            // Any other object must implement ICodeGroup. Otherwise the cast throws
            // InvalidCastException.
            ICodeGroup result = ((ICodeGroup)codeGroup)
                .Clone<ICodeGroup>();
            // The codes are cleared on the clone, so the source group keeps its codes. The clone
            // is left as an empty group holding the same settings.
            result.Codes.Clear();

            return result;
        }

        #endregion Deep clone until codes are reached
    }
}
