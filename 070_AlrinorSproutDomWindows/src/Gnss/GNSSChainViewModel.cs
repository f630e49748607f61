using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    /// <summary>
    /// <para>
    /// GNSSChainViewModel class.
    /// </para>
    /// <para>
    /// This class was generated automatically with a code generator. 
    /// <b>Do not make any changes to it</b>, because they can be overwritten at every time.
    /// </para>
    /// <para>
    /// If you need to customize or extend this class, you can use a partial class
    /// or derive from this class in a non-generated class.
    /// </para>
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSChainMetadata))]
    public class GNSSChainViewModel : GroupableViewModel, IGNSSChain, IEquatable<Alrinor.Sprout.Dom.Gnss.IGNSSChain>
    {
        #region Fields

        private object displayLayer;
        private TimeSpan duration;
        private DateTime endTime;
        private string fromStationId;
        private string resultName;
        private DateTime startTime;
        private Lazy<EnumViewModel> chainKindViewModel;
        private GNSSChainKind chainKind;
        private IGNSSTrack track;
        private IGNSSInstrumentSetup reference;
        private List<IGNSSMeasurement> positions;

        #endregion

        #region Properties

        public int CountPositions => Positions.Count;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string FromStationId
        {
            get { return fromStationId; }
            set
            {
                if (!string.Equals(fromStationId, value))
                {
                    fromStationId = value;
                    base.RaisePropertyChangedEvent(nameof(FromStationId));
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public object DisplayLayer
        {
            get { return displayLayer; }
            set
            {
                if (!Equals(displayLayer, value))
                {
                    displayLayer = value;
                    base.RaisePropertyChangedEvent(nameof(DisplayLayer));
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ResultName
        {
            get { return resultName; }
            set
            {
                if (!string.Equals(resultName, value))
                {
                    resultName = value;
                    RaisePropertyChangedEvent(nameof(ResultName));
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                if (startTime != value)
                {
                    startTime = value;
                    base.RaisePropertyChangedEvent(nameof(StartTime));
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DateTime EndTime
        {
            get { return endTime; }
            set
            {
                if (endTime != value)
                {
                    endTime = value;
                    RaisePropertyChangedEvent(nameof(EndTime));
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan Duration
        {
            get { return duration; }
            set
            {
                if (duration != value)
                {
                    duration = value;
                    RaisePropertyChangedEvent(nameof(Duration));
                }
            }
        }

        public SatelliteSystem SystemUsed => GNSSChainExtensions.SystemUsed(this);

        #endregion

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public GNSSChainViewModel(GNSSChain boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected GNSSChainViewModel()
        {
            positions = new List<IGNSSMeasurement>();

            chainKindViewModel = new Lazy<EnumViewModel>(CreateChainKindViewModel);
        }

        #endregion

        #region IGNSSChain Members

        public EnumViewModel ChainKindViewModel => chainKindViewModel.Value;

        public GNSSChainKind ChainKind
        {
            get { return chainKind; }
            set
            {
                chainKind = value;
                RaisePropertyChangedEvent(nameof(ChainKind));

                if (chainKindViewModel != null && chainKindViewModel.IsValueCreated)
                    chainKindViewModel.Value.Value = chainKind;
            }
        }

        public IGNSSTrack Track
        {
            get { return track; }
            set
            {
                if (value == track)
                    return;

                track = value;
                RaisePropertyChangedEvent(nameof(Track));
            }
        }

        public IGNSSInstrumentSetup Reference
        {
            get { return reference; }

            set
            {
                if (value == reference)
                    return;

                reference = value;
                RaisePropertyChangedEvent(nameof(Reference));
            }
        }

        public List<IGNSSMeasurement> Positions
        {
            get { return positions; }
            private set
            {
                if (!object.Equals(value, positions))
                {
                    positions = value;
                    RaisePropertyChangedEvent(nameof(Positions));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implements <see cref="IEquatable"/> for <see cref="IGNSSChain"/>
        /// </summary>
        /// <param name="other">Object to be compared with current instance.</param>
        /// <returns><see langword="true"/>, if both objects are equal; otherwise <see langword="false"/>.</returns>
        public bool Equals(IGNSSChain other)
        {
            return GNSSChainMetadata.AreEqual(this, other);
        }

        #endregion

        #region Private methods

        private void UpdateChainKind(object sender, PropertyChangedEventArgs e)
        {
            chainKind = (GNSSChainKind)chainKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(ChainKind));
        }

        private EnumViewModel CreateChainKindViewModel()
        {
            EnumViewModel kindVM = new EnumViewModel(typeof(GNSSChainKind), chainKind);
            kindVM.PropertyChanged += UpdateChainKind;
            return kindVM;
        }

        #endregion
    }
}
