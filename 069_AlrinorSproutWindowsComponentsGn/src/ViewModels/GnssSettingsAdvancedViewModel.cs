/*
 * Backs the advanced GNSS processing and virtual reference station (VRS) settings panel with
 * bindable properties that read from and write to GnssSettings.ProcessingParameters and
 * ProjectSettings.GNSSVRSSettings, both held by GnssSettingsBase. Each setter follows the same
 * pattern: return early when the value is unchanged, write it through to the settings object, call
 * Store when StoreEachUpdate is set, then raise change notifications for the property and any
 * others derived from the same data. Frequency bands are kept as a flag set, and a derived
 * All/Selection display value plus per-band checkbox properties are computed from those flags on
 * every read. OnInitialize builds the enum view models and loads the cached selections, honouring
 * the single-band license. Update re-derives cached values after the project settings are
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    /// <summary>
    /// Shares the settings objects, license flags, StoreEachUpdate and Store with GnssSettingsBase,
    /// so every write made here lands on those shared instances.
    /// </summary>
    public class GnssSettingsAdvancedViewModel : GnssSettingsBase
        , IHandle<GlobalCatalogChangedEventArgs>
        , IHandle<ModelChangedEventArgs>
    {
		/// <summary>
		/// Sampling rates in milliseconds, the unit of the ObservationSamplingRateMsec value they
		/// are matched against; Initialize hands them to SamplingRatesViewModel, which produces the
		/// display strings.
		/// </summary>
		public static readonly List<int> VRSSamplingRates = new List<int>  {0, 1000, 5000, 10000, 20000, 30000, 60000};

        /// <summary>
        /// Last display value read or set; the SelectedFrequencyBand getter refreshes it from the
        /// flags, so the setter's unchanged-check compares against the most recent read.
        /// </summary>
        private FrequencyBandDisplayEnum frequencyBand;
        /// <summary>
        /// Cached analyse kind, loaded once in OnInitialize; the getter does not recompute it from
        /// the two processing flags.
        /// </summary>
        private GNSSProcessingAnalyseKind gnssProcessingAnalyseKind;
        /// <summary>
        /// Last XRTK display value read or set, refreshed by the SelectedXRtk getter from UseXRTK.
        /// </summary>
        private XRtkDisplayEnum xRtk;
        /// <summary>
        /// Cached VRS strategy, loaded in OnInitialize and reloaded in Update from MultipleVRS.
        /// </summary>
        private GNSSVRSCompositeStrategyKind gnssVRSCompositeStrategyKind;
        private SamplingRatesViewModel samplingRatesViewModel;

        private EnumViewModel frequencyBandViewModel;
        private EnumViewModel xRtkViewModel;

        /// <summary>
        /// Both constructors call Initialize, so the sampling rate list and tab header exist before
        /// OnInitialize runs.
        /// </summary>
        public GnssSettingsAdvancedViewModel(IDocumentContext context)
            : base(context)
        {
            Initialize();
        }

        public GnssSettingsAdvancedViewModel(IDocumentContext context, bool storeEachUpdate, ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator)
            : base (context, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
            Initialize();
        }

        /// <summary>
        /// Reports false without a processing license. Otherwise it is false only when the band
        /// flags equal E6 and nothing else, so the one remaining band reports false: E6 gives
        /// false, while E6|L1 or L1 alone gives true.
        /// </summary>
        public bool CanSetUseFrequencyBandE6
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return GnssSettings.ProcessingParameters.FrequencyBand != FrequencyBand.E6;
                }

                return false;
            }
        }

        /// <summary>
        /// Same rule as the E6 property, applied to E5ab as the sole selected band.
        /// </summary>
        public bool CanSetUseFrequencyBandE5AB_B2A
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return ((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).FrequencyBand != FrequencyBand.E5ab;
                }

                return false;
            }
        }

        /// <summary>
        /// Same rule, false when E5b is the only flag set or when there is no license.
        /// </summary>
        public bool CanSetUseFrequencyBandE5B
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return GnssSettings.ProcessingParameters.FrequencyBand != FrequencyBand.E5b;
                }

                return false;
            }
        }

        /// <summary>
        /// Same rule for L1; for example, flags equal to L1 give false, flags L1|L2 give true.
        /// </summary>
        public bool CanSetUseFrequencyBandL1_E1_B1
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return GnssSettings.ProcessingParameters.FrequencyBand != FrequencyBand.L1;
                }

                return false;
            }
        }

        public bool CanSetUseFrequencyBandL2_B2
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return GnssSettings.ProcessingParameters.FrequencyBand != FrequencyBand.L2;
                }

                return false;
            }
        }

        public bool CanSetUseFrequencyBandL5_E5A_B3
        {
            get
            {
                if (HasGNSSProcessingLicense)
                {
                    return GnssSettings.ProcessingParameters.FrequencyBand != FrequencyBand.L5;
                }

                return false;
            }
        }

        /// <summary>
        /// Converts the project distance unit through ToBaseMultipleUnit, falling back to meters
        /// when ProjectSettings or its UnitSettings is null.
        /// </summary>
        public LinearUnit DistanceUnit
        {
            get
            {
                LinearUnit? distanceUnit = null;
                if (ProjectSettings != null)
                {
                    var unitSettings = ProjectSettings.UnitSettings;
                    if (unitSettings != null)
                    {
                        distanceUnit = unitSettings.DistanceUnit.ToBaseMultipleUnit();
                    }
                }

                return distanceUnit ?? LinearUnit.Meter;
            }
        }

        public double FixAmbiguitesUpTo
        {
            get { return GnssSettings.ProcessingParameters.FixAmbiguitesUpTo; }

            set
            {
                // Uses a tolerance comparison so a value differing only by floating-point noise
                // neither rewrites the setting nor triggers Store.
                if (MathPrecision.AlmostEqual(value, GnssSettings.ProcessingParameters.FixAmbiguitesUpTo))
                {
                    return;
                }

                GnssSettings.ProcessingParameters.FixAmbiguitesUpTo = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(FixAmbiguitesUpTo));
            }
        }

        public IList<EnumValue> FrequencyBandValues
        {
            // Sorted alphabetically by display name, and a new list is built on every read.
            get { return FrequencyBandViewModel.Values.OrderBy(i => i.Name).ToList(); }
        }

        public EnumViewModel FrequencyBandViewModel
        {
            get { return frequencyBandViewModel; }

            private set { frequencyBandViewModel = value; }
        }

        public double MinDistanceForIonoFree
        {
            get { return GnssSettings.ProcessingParameters.MinDistanceForIonoFree; }

            set
            {
                // Exact double comparison; any difference, however small, is written and stored.
                if (value == ((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).MinDistanceForIonoFree)
                {
                    return;
                }

                ((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).MinDistanceForIonoFree = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(MinDistanceForIonoFree));
            }
        }

        /// <summary>
        /// Exposed in whole minutes. The getter truncates TotalMinutes, so a stored 90 seconds
        /// reads as 1.
        /// </summary>
        public int MinDurationForFloatSolution
        {
            get { return (int) GnssSettings.ProcessingParameters.MinDurationForFloatSolution.TotalMinutes; }

            set
            {
                if (value == (int) GnssSettings.ProcessingParameters.MinDurationForFloatSolution.TotalMinutes)
                {
                    return;
                }

                ((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).MinDurationForFloatSolution = new TimeSpan(0, value, 0);
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(MinDurationForFloatSolution));
            }
        }

        /// <summary>
        /// Derived display value: All when every band flag is set or none is, Selection otherwise
        /// (see ToDisplayFrequencyBand).
        /// </summary>
        public FrequencyBandDisplayEnum SelectedFrequencyBand
        {
            get
            {
                // Recomputing on every read keeps the display in step with flag changes made by
                // the per-band setters.
                frequencyBand = ToDisplayFrequencyBand(GnssSettings.ProcessingParameters);
                return frequencyBand;
            }

            set
            {
                // Compares with the cached field, which the getter updates, not with a value
                // freshly derived from the flags.
                if (value == frequencyBand)
                {
                    return;
                }

                frequencyBand = value;
                // Choosing the L1 display value narrows the flag set to L1 alone before the base
                // class applies the display choice.
                if (frequencyBand == FrequencyBandDisplayEnum.L1)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = FrequencyBand.L1;
                }

                // The base class method receives the display value; any further change to the
                // flags comes from there.
                SetGnssFrequencyBand(frequencyBand);
                if (StoreEachUpdate)
                {
                    Store();
                }

                // The whole band set may have changed, so every per-band checkbox and every guard
                // property is refreshed.
                NotifyOfPropertyChange(nameof(UseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(UseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(UseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE5AB_B2A));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        public GNSSProcessingAnalyseKind SelectedGNSSProcessingAnalyseKind
        {
            get { return gnssProcessingAnalyseKind; }

            set
            {
                if (gnssProcessingAnalyseKind == value)
                {
                    return;
                }

                gnssProcessingAnalyseKind = value;
                // Maps the single selection onto two independent flags: the combined kind sets
                // both, each single kind sets one, and Undefined clears both.
                GnssSettings.ProcessingParameters.CalculateStaticAsKinematic = gnssProcessingAnalyseKind == GNSSProcessingAnalyseKind.CalculateStaticAsKinematic ||
                                                                               gnssProcessingAnalyseKind == GNSSProcessingAnalyseKind.CalculateResidualsAndStaticAsKinematic;
                GnssSettings.ProcessingParameters.CalculateResiduals = gnssProcessingAnalyseKind == GNSSProcessingAnalyseKind.CalculateResiduals ||
                                                                       gnssProcessingAnalyseKind == GNSSProcessingAnalyseKind.CalculateResidualsAndStaticAsKinematic;

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedGNSSProcessingAnalyseKind));
            }
        }

        public XRtkDisplayEnum SelectedXRtk
        {
            get
            {
                xRtk = ToDisplayXRtk(GnssSettings.ProcessingParameters);
                return xRtk;
            }

            set
            {
                if (value == xRtk)
                {
                    return;
                }

                xRtk = value;
                // Only Automatic turns XRTK on; any other display value writes false.
                GnssSettings.ProcessingParameters.UseXRTK = value == XRtkDisplayEnum.Automatic;
                if (StoreEachUpdate)
                {
                    Store();
                }
                // An empty property name tells INotifyPropertyChanged listeners that all
                // properties changed, so every binding re-reads.
                NotifyOfPropertyChange("");
            }
        }

        public GNSSVRSCompositeStrategyKind SelectedGNSSVRSCompositeStrategyKind
        {
            get { return gnssVRSCompositeStrategyKind; }

            set
            {
                if (value == gnssVRSCompositeStrategyKind)
                {
                    return;
                }

                gnssVRSCompositeStrategyKind = value;
                // Distinct maps to MultipleVRS true and every other strategy to false, the inverse
                // of ToGNSSVRSCompositeStrategyKind.
                GnssVrsSettings.MultipleVRS = value == GNSSVRSCompositeStrategyKind.Distinct;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedGNSSVRSCompositeStrategyKind));
            }
        }

        public bool UseFrequencyBandE6
        {
            get
            {
                // In All mode every checkbox shows as ticked, including the case where the flags
                // are 0 and no bit is actually set.
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }

                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E6);
            }

            set
            {
                // Leaving All mode first writes out all six flags explicitly, so the change below
                // acts on a real set; unticking E6 from flags 0 yields L1|L2|L5|E5b|E5ab, which
                // then displays as Selection.
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                // No write, store or notification when the bit already matches the requested
                // state.
                if (((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).FrequencyBand.HasFlag(FrequencyBand.E6) == value)
                {
                    return;
                }

                // Sets or clears just the E6 bit, leaving the other bands as they are.
                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E6;
                }
                else
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand & ~FrequencyBand.E6;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                // The display value and the other bands' guards depend on the whole set, so they
                // are refreshed along with this checkbox.
                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        /// <summary>
        /// Same pattern as UseFrequencyBandE6, applied to the E5ab bit.
        /// </summary>
        public bool UseFrequencyBandE5AB_B2A
        {
            get
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }
                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5ab);
            }

            set
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5ab) == value)
                {
                    return;
                }

                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E5ab;
                }
                else
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand & ~FrequencyBand.E5ab;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE5AB_B2A));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
            }
        }

        /// <summary>
        /// Same pattern as UseFrequencyBandE6, applied to the E5b bit.
        /// </summary>
        public bool UseFrequencyBandE5B
        {
            get
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }

                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5b);
            }

            set
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                if (((IGNSSProcessingParameters)GnssSettings.ProcessingParameters).FrequencyBand.HasFlag(FrequencyBand.E5b) == value)
                {
                    return;
                }

                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E5b;
                }
                else
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand & ~FrequencyBand.E5b;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        /// <summary>
        /// Same pattern as UseFrequencyBandE6, applied to the L1 bit.
        /// </summary>
        public bool UseFrequencyBandL1_E1_B1
        {
            get
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }

                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L1);
            }

            set
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                if (((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).FrequencyBand.HasFlag(FrequencyBand.L1) == value)
                {
                    return;
                }

                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L1;
                }
                else
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand & ~FrequencyBand.L1;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        /// <summary>
        /// Same pattern as UseFrequencyBandE6, applied to the L2 bit.
        /// </summary>
        public bool UseFrequencyBandL2_B2
        {
            get
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }

                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L2);
            }

            set
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                if (((IGNSSProcessingParameters) GnssSettings.ProcessingParameters).FrequencyBand.HasFlag(FrequencyBand.L2) == value)
                {
                    return;
                }

                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L2;
                }
                else
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand & ~FrequencyBand.L2;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        /// <summary>
        /// Same pattern as UseFrequencyBandE6, applied to the L5 bit.
        /// </summary>
        public bool UseFrequencyBandL5_E5A_B3
        {
            get
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    return true;
                }

                return GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L5);
            }

            set
            {
                if (SelectedFrequencyBand == FrequencyBandDisplayEnum.All)
                {
                    ResetFrequencyBand();
                }

                if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L5) == value)
                {
                    return;
                }

                if (value)
                {
                    GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L5;
                }
                else
                {
                    // Reads ProcessingParameters once into a local and clears the L5 bit on that
                    // same instance.
                    var processingParameters = GnssSettings.ProcessingParameters;
                    processingParameters.FrequencyBand = processingParameters.FrequencyBand & ~FrequencyBand.L5;
                }

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedFrequencyBand));
                NotifyOfPropertyChange(nameof(UseFrequencyBandL5_E5A_B3));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL1_E1_B1));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandL2_B2));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE6));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5B));
                NotifyOfPropertyChange(nameof(CanSetUseFrequencyBandE5AB_B2A));
            }
        }

        /// <summary>
        /// Converts between the stored millisecond rate and its display string through
        /// samplingRatesViewModel in both directions; the unchanged-check compares milliseconds,
        /// not strings.
        /// </summary>
        public string SelectedVirtualRinexSamplingRate
        {
            get { return samplingRatesViewModel.GetDisplayValue(GnssVrsSettings.ObservationSamplingRateMsec); }

            set
            {
                var samplingRateMSec = samplingRatesViewModel.GetSamplingRateMsecValue(value);
                if (samplingRateMSec == GnssVrsSettings.ObservationSamplingRateMsec)
                {
                    return;
                }

                GnssVrsSettings.ObservationSamplingRateMsec = samplingRateMSec;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedVirtualRinexSamplingRate));
            }
        }

        /// <summary>
        /// Ordinal string equality decides whether the station name changed; the value is stored as
        /// given, without trimming.
        /// </summary>
        public string VRSName
        {
            get { return GnssVrsSettings.VRSStationName; }

            set
            {
                if (value == GnssVrsSettings.VRSStationName)
                {
                    return;
                }

                GnssVrsSettings.VRSStationName = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(VRSName));
            }
        }

        /// <summary>
        /// Returned in the order EnumViewModel yields, after FilterXRtk has removed the hidden
        /// choices.
        /// </summary>
        public IList<EnumValue> XRtkValues
        {
            get { return XRtkViewModel.Values.ToList(); }
        }

        public EnumViewModel XRtkViewModel
        {
            get { return xRtkViewModel; }

            private set { xRtkViewModel = value; }
        }

        /// <summary>
        /// Built once in OnInitialize in the reverse of EnumViewModel's order.
        /// </summary>
        public IList<EnumValue> GNSSProcessingAnalyseKindValues { get; private set; }

        public IEnumerable<string> VirtualRinexSamplingRateValues
        {
            get { return samplingRatesViewModel.DisplayValues; }
        }

        public EnumViewModel GNSSVRSCompositeStrategyKindViewModel { get; private set; }
        /// <summary>
        /// Resolved through ProjectSettings on every access, so a replaced ProjectSettings is
        /// picked up without extra bookkeeping.
        /// </summary>
        private IGNSSVRSSettings GnssVrsSettings => ProjectSettings.GNSSVRSSettings;

        public void DisplaySatelliteFlyout()
        {
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
        }

        /// <summary>
        /// Runs after the constructors. The frequency band and XRTK view models must exist before
        /// the Selected setters raise notifications that bindings answer by reading
        /// FrequencyBandValues and XRtkValues.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The filter hides the L1 display choice, and hides All under a single-band license.
            FrequencyBandViewModel = new EnumViewModel(typeof(FrequencyBandDisplayEnum), ToDisplayFrequencyBand(GnssSettings.ProcessingParameters), FilterFrequencyBand);
            // Under a single-band license the bands are forced to L1 before the display value is
            // chosen, so the stored flags match the Selection shown.
            if (IsSingleBandLicense)
            {
                SetGnssFrequencyBand(FrequencyBand.L1);
            }

            // Assigned through the setter, so a changed value reaches SetGnssFrequencyBand, may
            // call Store, and raises the checkbox notifications.
            SelectedFrequencyBand = IsSingleBandLicense ? FrequencyBandDisplayEnum.Selection : ToDisplayFrequencyBand(GnssSettings.ProcessingParameters);

            XRtkViewModel = new EnumViewModel(typeof(XRtkDisplayEnum), ToDisplayXRtk(GnssSettings.ProcessingParameters), FilterXRtk);
            // Going through the setter under a single-band license writes UseXRTK false whenever
            // the cached value differs.
            SelectedXRtk = IsSingleBandLicense ? XRtkDisplayEnum.NotUsed : ToDisplayXRtk(GnssSettings.ProcessingParameters);

            // Loaded by assigning the field rather than the property, so initialisation writes
            // nothing back and does not call Store.
            gnssProcessingAnalyseKind = ToGNSSProcessingAnalyseKind(GnssSettings.ProcessingParameters);
            var analyseKindViewModel = new EnumViewModel(typeof(GNSSProcessingAnalyseKind), gnssProcessingAnalyseKind);
            // Reversed so the list shows the enum values in the opposite order to EnumViewModel.
            GNSSProcessingAnalyseKindValues = analyseKindViewModel.Values.Reverse().ToList();

            gnssVRSCompositeStrategyKind = ToGNSSVRSCompositeStrategyKind(GnssVrsSettings.MultipleVRS);
            GNSSVRSCompositeStrategyKindViewModel = new EnumViewModel(typeof(GNSSVRSCompositeStrategyKind), gnssVRSCompositeStrategyKind);
        }

        /// <summary>
        /// Other properties read the settings on each get; only the cached VRS strategy needs
        /// reloading and an explicit notification when new project settings arrive.
        /// </summary>
        protected override void Update(ProjectSettings settings)
        {
            base.Update(settings);
            gnssVRSCompositeStrategyKind = ToGNSSVRSCompositeStrategyKind(GnssVrsSettings.MultipleVRS);
            NotifyOfPropertyChange(nameof(SelectedGNSSVRSCompositeStrategyKind));
        }

        /// <summary>
        /// Reads the band flags from the processing parameters passed in. For example,
        /// L1|L2|L5|E6|E5b|E5ab gives All, L1|L2 gives Selection, and 0 also gives All.
        /// </summary>
        private static FrequencyBandDisplayEnum ToDisplayFrequencyBand(object processingParameters)
        {
            var allSelected = ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.L1) && ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.L2) &&
                              ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.L5) && ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.E6) &&
                              ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.E5b) && ((IGNSSProcessingParameters) processingParameters).FrequencyBand.HasFlag(FrequencyBand.E5ab);
            // A flag value of 0 is displayed as All, the same as having every band set.
            if (((IGNSSProcessingParameters) processingParameters).FrequencyBand == 0 || allSelected)
            {
                return FrequencyBandDisplayEnum.All;
            }

            return FrequencyBandDisplayEnum.Selection;
        }

        private static XRtkDisplayEnum ToDisplayXRtk(object processingParameters)
        {
            if (((IGNSSProcessingParameters) processingParameters).UseXRTK)
            {
                return XRtkDisplayEnum.Automatic;
            }
            return XRtkDisplayEnum.NotUsed;
        }

        /// <summary>
        /// Checks the combined case first, because either single flag would otherwise match first
        /// and hide it; with neither flag set the result is Undefined.
        /// </summary>
        private static GNSSProcessingAnalyseKind ToGNSSProcessingAnalyseKind(object processingParameters)
        {
            if ((((IGNSSProcessingParameters) processingParameters).CalculateResiduals) && (((IGNSSProcessingParameters) processingParameters).CalculateStaticAsKinematic))
            {
                return GNSSProcessingAnalyseKind.CalculateResidualsAndStaticAsKinematic;
            }

            if (((IGNSSProcessingParameters) processingParameters).CalculateResiduals)
            {
                return GNSSProcessingAnalyseKind.CalculateResiduals;
            }

            if (((IGNSSProcessingParameters) processingParameters).CalculateStaticAsKinematic)
            {
                return GNSSProcessingAnalyseKind.CalculateStaticAsKinematic;
            }

            return GNSSProcessingAnalyseKind.Undefined;
        }

        /// <summary>
        /// Maps true to Distinct and false to Average, matching the setter's write-back.
        /// </summary>
        private static GNSSVRSCompositeStrategyKind ToGNSSVRSCompositeStrategyKind(bool createMultipleVRSInTheMiddle)
        {
            if (createMultipleVRSInTheMiddle)
            {
                return GNSSVRSCompositeStrategyKind.Distinct;
            }

            return GNSSVRSCompositeStrategyKind.Average;
        }

        /// <summary>
        /// Decides which display choices EnumViewModel lists: L1 and unlisted values are never
        /// shown, Selection always is, and All only without a single-band license.
        /// </summary>
        private bool FilterFrequencyBand(object o)
        {
            var frequencyBand = (FrequencyBandDisplayEnum) o;
            switch (frequencyBand)
            {
                case FrequencyBandDisplayEnum.L1:
                    return false;
                case FrequencyBandDisplayEnum.All:
                    return !IsSingleBandLicense;
                case FrequencyBandDisplayEnum.Selection:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Automatic is offered only without a single-band license; NotUsed is always offered and
        /// any other value never.
        /// </summary>
        private bool FilterXRtk(object o)
        {
            var xRtk = (XRtkDisplayEnum) o;
            switch (xRtk)
            {
                case XRtkDisplayEnum.Automatic:
                    return !IsSingleBandLicense;
                case XRtkDisplayEnum.NotUsed:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets up the sampling rate list with its automatic-rate label, the tab header text and
        /// the tab image key.
        /// </summary>
        private void Initialize()
        {
            samplingRatesViewModel = new SamplingRatesViewModel(VRSSamplingRates, Properties.Resources.GnssSettings_VirtualRinexDownload_SamplingRateAutomatic);
            DisplayName = Properties.Resources.GnssSettings_Advanced_Header;
            DisplayImageKey = "GnssSettings_Advanced_Tab_Color_Icon";
        }

        /// <summary>
        /// Rebuilds the band flags as exactly L1, L2, L5, E6, E5b and E5ab, which
        /// ToDisplayFrequencyBand reports as All. Any other bits are dropped by the first
        /// assignment, and the checks only OR in flags that are still missing.
        /// </summary>
        private void ResetFrequencyBand()
        {
            GnssSettings.ProcessingParameters.FrequencyBand = FrequencyBand.L1;

            if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L2) == false)
            {
                GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L2;
            }

            if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L5) == false)
            {
                GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L5;
            }

            if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E6) == false)
            {
                GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E6;
            }

            if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5b) == false)
            {
                GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E5b;
            }

            if (GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5ab) == false)
            {
                GnssSettings.ProcessingParameters.FrequencyBand = GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E5ab;
            }
        }
    }
}
