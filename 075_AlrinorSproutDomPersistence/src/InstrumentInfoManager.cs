/*
 * Works out the EDM carrier wavelength for a total station measurement. It looks up an instrument
 * record by the setup's family or type name and falls back to a fixed default whenever something
 * is missing. The shared singleton holds those records in a name-keyed dictionary that the lookup
 * only reads. A static helper loads an instrument XML file, validates it against a schema embedded
 * in the assembly and deserializes it into an InstrumentInfo. It reports only the first schema
 * error, and only after the whole document has been read.
 */
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Persistence
{
    public sealed class InstrumentInfoManager : ManagerConfiguration
    {
        /// <summary>
        /// Returned whenever no instrument-specific value applies: a non-instrument measurement, no
        /// setup info, no names, no matching record, or no specified carrier value.
        /// </summary>
        private const double DefaultEdmWaveLength = 7.8e-07;

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on first access, even with
        /// concurrent callers.
        /// </summary>
        private static readonly Lazy<InstrumentInfoManager> InstanceField = new Lazy<InstrumentInfoManager>(() => new InstrumentInfoManager());
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Read by EdmWaveLength for exact and substring name matching; the exact matching uses the
        /// dictionary's own key comparer.
        /// </summary>
        private readonly Dictionary<string, TPSInstrument> tpsInstruments;

        public static InstrumentInfoManager Instance
        {
            get
            {
                return InstrumentInfoManager.InstanceField.Value;
            }
        }

        public static DateTime SourceFileLastModified
        {
            get
            {
                // The pattern match fails on a null path, so the file-time epoch acts as a "no
                // file" sentinel instead of throwing.
                return ManagerConfiguration.GetPredefinedFullFileName("InstrumentInfo.xml") is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Comprehensive type checking needed.")]
        public double EdmWaveLength(ITPSMeasurement tpsMeasurement)
        {
            if (tpsMeasurement == null)
            {
                throw new ArgumentNullException("tpsMeasurement");
            }

            var itpsInstrumentMeasurement = tpsMeasurement as ITPSInstrumentMeasurement;

            if (itpsInstrumentMeasurement == null)
            {
                return DefaultEdmWaveLength;
            }

            var itpsInstrumentSetup = tpsMeasurement.Source as ITPSInstrumentSetup;
            var itpsInstrumentInfo = itpsInstrumentSetup != null ? itpsInstrumentSetup.InstrumentInfo : null;

            if (itpsInstrumentInfo == null)
            {
                return DefaultEdmWaveLength;
            }

            // Case-insensitive, so a Family and Type that differ only in case collapse to one
            // entry and are tried once.
            var nameTry = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            if (!string.IsNullOrEmpty(itpsInstrumentSetup.InstrumentInfo.Family))
            {
                nameTry.Add(itpsInstrumentSetup.InstrumentInfo.Family);
            }

            if (!string.IsNullOrEmpty(itpsInstrumentSetup.InstrumentInfo.Type))
            {
                nameTry.Add(itpsInstrumentSetup.InstrumentInfo.Type);
            }

            if (nameTry.Count == 0)
            {
                return DefaultEdmWaveLength;
            }

            TPSInstrument tpsInstrument = null;

            // TryGetValue resets the out variable to null on a miss, so after the loop it is
            // non-null only if some name was an exact key.
            foreach (var name in nameTry)
            {
                if (tpsInstruments.TryGetValue(name, out tpsInstrument))
                {
                    break;
                }
            }

            if (tpsInstrument == null)
            {
                // Fallback: the first key found inside either name, ignoring case; for example,
                // key "TS15" matches type "TS15 P 1". Key enumeration order decides between
                // several candidate keys.
                var instrumentKey = tpsInstruments.Keys.FirstOrDefault(
                    key => nameTry.Any(name => name.Contains(key, StringComparison.InvariantCultureIgnoreCase)));

                // FirstOrDefault yields null when no key matched.
                if (string.IsNullOrEmpty(instrumentKey))
                {
                    return DefaultEdmWaveLength;
                }

                tpsInstrument = tpsInstruments[instrumentKey];
            }

            // Unknown and the red or visible kinds read the red laser value; infrared reads its
            // own value. A value counts only when its Specified flag is set, and any other EDMKind
            // throws.
            switch (itpsInstrumentMeasurement.EDMKind)
            {
                case EDMKind.Unknown:
                case EDMKind.RedLaser:
                case EDMKind.PinPoint:
                case EDMKind.SpectraDot:
                    {
                        if (tpsInstrument.CarrierWave != null && tpsInstrument.CarrierWave.RedlaserSpecified)
                        {
                            return tpsInstrument.CarrierWave.Redlaser;
                        }

                        return DefaultEdmWaveLength;
                    }
                case EDMKind.InfraredLaser:
                    {
                        if (tpsInstrument.CarrierWave != null && tpsInstrument.CarrierWave.InfraredSpecified)
                        {
                            return tpsInstrument.CarrierWave.Infrared;
                        }

                        return DefaultEdmWaveLength;
                    }
                default:
                    throw new NotSupportedException();
            }
        }

        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1303: LocalizableStringsShouldNotBeDuplicated",
            Justification = "Development stage must add effective language translations")]
        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            // Every culture gets the neutral name back unchanged.
            return neutralName;
        }

        /// <summary>
        /// The argument is cast to string when the file is opened, so a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        private static InstrumentInfo ReadAndValidate(object inputFileName)
        {
            Exception firstValidationException = null;

            XmlReaderSettings readerSettings = null;
            XmlSchema schema = null;

            XmlSchemaSet schemaSet = null;

            // The stream is disposed in the finally block even if XmlSchema.Read throws. Problems
            // found while reading the schema go to the empty handler.
            var schemaStream = typeof(InstrumentInfo).Assembly
                .GetManifestResourceStream("SPR.Dom.Persistence.InstrumentInfo.xsd");

            try
            {
                if (schemaStream != null)
                    schema = XmlSchema.Read(schemaStream, delegate { });
            }
            finally
            {
                schemaStream?.Dispose();
            }

            // Reached when the resource is absent or reading it produced no schema.
            if (schema == null)
            {
                throw new InvalidOperationException("The instrument information schema could not be loaded.");
            }

            schemaSet = new XmlSchemaSet();
            schemaSet.Add(schema);

            // Identity constraints make key and unique rules from the schema part of validation.
            // Warnings are raised, but the handler below keeps only errors.
            readerSettings = new XmlReaderSettings
            {
                Schemas = schemaSet,
                ValidationType = ValidationType.Schema,
                ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints
            };

            // Only the first error is stored; reading goes on, and later errors and all warnings
            // are dropped.
            readerSettings.ValidationEventHandler += (s, a) =>
            {
                if (a.Severity == XmlSeverityType.Error)
                {
                    if (firstValidationException == null)
                    {
                        firstValidationException = a.Exception;
                    }
                }
            };

            InstrumentInfo instrumentInfo;

            using (var inputFileStream = File.OpenRead((string)inputFileName))
            {
                var serializer = new XmlSerializer(typeof(InstrumentInfo));

                instrumentInfo = (InstrumentInfo)serializer.Deserialize(XmlReader.Create(inputFileStream, readerSettings));
            }

            // Deserialization has already finished, so an invalid document's object is discarded
            // and the caller gets the first validation error instead.
            if (firstValidationException != null)
            {
                throw firstValidationException;
            }

            return instrumentInfo;
        }
    }
}
