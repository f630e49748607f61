using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    ///     UI-Represenation of a <see cref="IScan" />
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ScanMetadata))]
    public class ScanViewModel : FeatureEntityViewModel, IScan, IEquatable<IScan>
    {
        private readonly BindableCollection<ColorRamp> _colorRampCollection;
        private EnumViewModel _colorMode;
        private object _displayLayer;
        private HashSet<string> _existingScanNames;
        private ColorRamp _selectedColorRamp;
        private string description;
        private DateTime startDateTime;
        private DateTime endDateTime;
        private ISetup setup;
        private IScanParameters parameters;
        private IMvsProcessingScanResult mvsProcessingResult;

        #region Members

        public bool CanChangeSource
        {
            get
            {
                var tpsInstrumentSetup = Setup as ITPSInstrumentSetup;
                return tpsInstrumentSetup is null || !tpsInstrumentSetup.HasTransformationParam();
            }
        }

        public EnumViewModel ColorMode
        {
            get => _colorMode;
            set
            {
                if (Equals(_colorMode, value))
                {
                    return;
                }
                _colorMode = value;
                RaisePropertyChangedEvent(nameof(ColorMode));
            }
        }

        public BindableCollection<ColorRamp> ColorRamps => _colorRampCollection;

        public object DisplayLayer
        {
            get => _displayLayer;
            set
            {
                if (Equals(_displayLayer, value))
                {
                    return;
                }
                _displayLayer = value;
                RaisePropertyChangedEvent(nameof(DisplayLayer));
            }
        }

        public IPoint3 PickedPoint { get; set; }

        public ColorRamp SelectedColorRamp
        {
            get => _selectedColorRamp;
            set
            {
                if (Equals(_selectedColorRamp, value))
                {
                    return;
                }
                _selectedColorRamp = value;

                if (IsDeferred)
                {
                    Execute.DeferOnUIThread(() => _selectedColorRamp = value);
                }
                RaisePropertyChangedEvent(nameof(SelectedColorRamp));
            }
        }

        #endregion

        #region Methods

        protected override bool IsNameUnique()
        {
            if (_existingScanNames is null)
            {
                _existingScanNames = QueryCache.ActiveQueryCache.Scans
                    .Where(l => !EntityIdComparer.Instance.Equals(this, l))
                    .Select(l => l.FeatureId)
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            }
            return !_existingScanNames.Contains(FeatureId);
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Copy-Constructor
        /// </summary>
        /// <param name="boxedObject"></param>
        public ScanViewModel(Scan boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            BoxedObject = boxedObject;
        }


        protected ScanViewModel()
        {
            _colorRampCollection = new BindableCollection<ColorRamp>(Alrinor.Sprout.Media.ColorRamps.BasicColorRamps);
        }

        #endregion

        #region IScan interface

        public string Description
        {
            get => description;
            set
            {
                if (Equals(value, description))
                {
                    return;
                }
                description = value;
                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public DateTime StartDateTime
        {
            get => startDateTime;
            set
            {
                if (Equals(value, startDateTime))
                {
                    return;
                }
                startDateTime = value;
                RaisePropertyChangedEvent(nameof(StartDateTime));
            }
        }

        public DateTime EndDateTime
        {
            get => endDateTime;
            set
            {
                if (Equals(value, endDateTime))
                {
                    return;
                }
                endDateTime = value;
                RaisePropertyChangedEvent(nameof(EndDateTime));
            }
        }

        public ISetup Setup
        {
            get => setup;
            set
            {
                if (ReferenceEquals(value, setup))
                {
                    return;
                }
                setup = value;
                RaisePropertyChangedEvent(nameof(Setup));
            }
        }

        public IScanParameters Parameters
        {
            get => parameters;
            set
            {
                if (ReferenceEquals(value, parameters))
                {
                    return;
                }

                parameters = value;
                RaisePropertyChangedEvent(nameof(Parameters));
            }
        }

        public IMvsProcessingScanResult MvsProcessingResult
        {
            get => mvsProcessingResult;
            set
            {
                if (ReferenceEquals(value, mvsProcessingResult))
                {
                    return;
                }

                mvsProcessingResult = value;
                RaisePropertyChangedEvent(nameof(MvsProcessingResult));
            }
        }

        public bool Equals(IScan other)
        {
            return ScanMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
