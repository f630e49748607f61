/*
 * Reports the orthophoto processing mode and sampling stored in an image's MVS processing result,
 * which is read through a lazily evaluated field. Both properties read MvsProcessingResult and
 * fall back to Unknown or NaN when there is no result or parameter.
 */
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Imaging
{
    public sealed class ExtendedGeoreferencedImage : ExtendedImage
    {
        private readonly FastLazy<IMvsProcessingResult> mvsProcessingResult;

        public IMvsProcessingResult MvsProcessingResult
        {
            get
            {
                // A null lazy field yields a null result instead of being evaluated.
                var mvsProcessingResult = this.mvsProcessingResult;
                return mvsProcessingResult != null ? mvsProcessingResult.Value : null;
            }
        }

        public ProcessingMode OrthophotoProcessingMode
        {
            get
            {
                // No result means no parameter, and the mode is then reported as Unknown.
                var orthophotoParameter =
                    (this.MvsProcessingResult != null) ? (IMvsProcessingParameter)this.MvsProcessingResult.Parameter : null;
                if (orthophotoParameter == null)
                    return ProcessingMode.Unknown;
                var mode = orthophotoParameter.OrthophotoProcessingMode;
                // A stored mode of Unknown is reported as Precise, so Unknown here only means no
                // parameter is available.
                return (mode != ProcessingMode.Unknown) ? mode : ProcessingMode.Precise;
            }
        }

        public double OrthophotoSampling
        {
            get
            {
                var orthophotoParameter =
                    (this.MvsProcessingResult != null) ? this.MvsProcessingResult.Parameter : null;
                // The sampling stays null when the result or its parameter is missing.
                double? sampling = (orthophotoParameter != null)
                    ? (double?)orthophotoParameter.OrthophotoSampling
                    : null;
                // NaN marks a missing value, so callers must test with double.IsNaN; comparing to
                // zero or to NaN with == never detects it.
                return sampling.HasValue ? sampling.GetValueOrDefault() : double.NaN;
            }
        }
    }
}
