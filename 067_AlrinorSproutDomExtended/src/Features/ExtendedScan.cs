/*
 * Wraps a scan with two lazily computed values: its processing result, looked up by id in the
 * perspective's query cache, and a display source name. The threshold and resolution properties
 * read from that result's Parameter. When there is no result or no parameter they fall back to
 * NaN, 0 or the default Resolution. Each lazy value is computed on first access and then reused.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public class ExtendedScan : ExtendedFeature
    {
        public ExtendedScan(IScan scan, IPerspective perspective) : base(scan, perspective)
        {
            // The cache is only queried when the scan carries a result with a non-empty Result id;
            // otherwise the lazy value is null, so the dependent properties return their
            // fallbacks.
            mvsProcessingResult = new FastLazy<IMvsProcessingResult>(
                () => scan.MvsProcessingResult is { } result && !string.IsNullOrEmpty(result.Result)
                                                                 ? perspective.QueryCache.MvsProcessingResults.Find(
                                                                     result.Result)
                                                                 : null);
            source = new Lazy<string>(() =>
            {
                var dataSourceName = scan.DataSource()?.Name ?? String.Empty;
                // A scan with a processing result takes the name of the image group mapped to it
                // in the cache; any other scan uses its data source name, or an empty string when
                // it has none.
                return scan.MvsProcessingResult != null
                       && ((IDictionary<IScan, ImageGroup>)Perspective.QueryCache.ScanToImageGroup)[scan] is { } group
                               ? group.Name
                               : dataSourceName;
            });
        }
        public IMvsProcessingResult MvsProcessingResult => mvsProcessingResult?.Value;

        public double APrioriSigmaFilterThreshold => MvsProcessingResult is { Parameter: { } param }
                                                         ? param.APrioriSigmaFilterThreshold
                                                         : double.NaN;

        public int NumberOfObservationsFilterThreshold => MvsProcessingResult is { Parameter: { } param }
                                                              ? param
                                                                       .NumberOfObservationsFilterThreshold
                                                              : 0;

        public Resolution Resolution => MvsProcessingResult is { Parameter: { } param }
                                            ? param.Resolution
                                            : default(Resolution);
        public string Source => source?.Value ?? string.Empty;
        private readonly FastLazy<IMvsProcessingResult> mvsProcessingResult;
        private readonly Lazy<string> source;
    }
}
