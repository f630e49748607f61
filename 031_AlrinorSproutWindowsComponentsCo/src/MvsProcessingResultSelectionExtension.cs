/*
 * Holds an extended MVS processing result, an image group and an MVS kernel result as settable
 * values, exposes the inner processing result through a derived read-only property, and gives the
 * holder value equality. Equals compares the three parts through the metadata AreEqual helpers,
 * and GetHashCode combines the same three parts with different multipliers.
 */
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    ///     Represents an extension class expose at the components interface.
    ///     This class wraps the dom type MvsProcessingResult.
    /// </summary>
    public sealed class MvsProcessingResultSelectionExtension
    {
        #region private fields

        private ExtendedMvsProcessingResult _extendedMvsProcessingResult;
        private IImageGroup _imageGroup;
        private IMvsKernelResult _mvsKernelResult;

        #endregion

        #region public properties

        /// <summary>
        ///     The extended Mvs processing result.
        /// </summary>
        public ExtendedMvsProcessingResult ExtendedMvsProcessingResult
        {
            get { return _extendedMvsProcessingResult; }
            set { _extendedMvsProcessingResult = value; }
        }


        /// <summary>
        ///     The Image group
        /// </summary>
        public IImageGroup ImageGroup
        {
            get { return _imageGroup; }
            set { _imageGroup = value; }
        }

        /// <summary>
        ///     The Mvs kernel result.
        /// </summary>
        public IMvsKernelResult MvsKernelResult
        {
            get { return _mvsKernelResult; }
            set { _mvsKernelResult = value; }
        }

        /// <summary>
        ///     Gets the Mvs processing result.
        /// </summary>
        public IMvsProcessingResult MvsProcessingResult
        {
            get
            {
                // A missing extended result yields null rather than throwing, so Equals and
                // GetHashCode can read this property on an instance where nothing is set.
                if (ExtendedMvsProcessingResult == null)
                {
                    return null;
                }
                return ExtendedMvsProcessingResult.MvsProcessingResult;
            }
        }

        #endregion

        #region overrides

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // A null or any other type gives false. The derived inner result is compared, not the
            // extended wrapper, so two instances wrapping different extended objects around equal
            // inner results count as equal.
            var candidate = obj as MvsProcessingResultSelectionExtension;
            return (candidate != null) &&
                   (MvsProcessingResultMetadata.AreEqual(MvsProcessingResult, candidate.MvsProcessingResult)) &&
                   (MvsKernelResultMetadata.AreEqual(MvsKernelResult, candidate.MvsKernelResult)) &&
                   (ImageGroupMetadata.AreEqual(ImageGroup, candidate.ImageGroup));
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            var result = 0;
            // The ?. and ?? turn a null part into 0. For example, with only a kernel result whose
            // hash is 2, the total is 2 * 31 = 62.
            result += (MvsProcessingResult?.GetHashCode() * 17) ?? 0;
            result += (MvsKernelResult?.GetHashCode() * 31) ?? 0;
            result += (ImageGroup?.GetHashCode() * 37) ?? 0;
            return result;
        }

        #endregion
    }
}
