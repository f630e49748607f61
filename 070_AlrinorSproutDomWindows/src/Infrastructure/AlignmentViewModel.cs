namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    #region Using directives

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Internal;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Dom.Windows.Properties;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #endregion

    [MetadataType(typeof(AlignmentMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class AlignmentViewModel : FeatureEntityViewModel, IAlignment, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<IAlignment>
    {
        #region Constructor

        public AlignmentViewModel(Alignment boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            BoxedObject = boxedObject;
        }

        #endregion

        #region Properties

        public bool CanEditStringlineId
        {
            get
            {
                if (this.IsStringLine())
                {
                    return !this.IsDerivedByCrossSections();
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the equation status display name.
        /// </summary>
        public string EquationStatusDisplayName
        {
            get
            {
                return (StationEquations != null && StationEquations.Count > 0) ?
                    Resources.ChainageOrStationEquation_Defined : Resources.ChainageOrStationEquation_NotDefined;
            }
        }

        /// <summary>
        /// Gets the modified start distance along.
        /// </summary>
        /// <value>
        /// The modified start distance along.
        /// </value>
        public double? ModifiedStartDistanceAlong
        {
            get
            {
                return this.AdjustedDistanceAlong(StartDistanceAlong);
            }
        }

        public IPoint3 PointOfInterest
        {
            get { return pointOfInterest; }
            set { pointOfInterest = value; }
        }

        /// <summary>
        /// Gets or sets the geometric shape.
        /// This represents the top down 2D geometry of the Alignment Feature.
        /// </summary>
        public override IShape Shape
        {
            get
            {
                var alignment3D = Alignment3D;
                var shape = alignment3D == null ? null : alignment3D.Shape;
                if (shape != null)
                {
                    return shape;
                }
                var horizontal = Horizontal;
                return horizontal == null ? null : horizontal.Shape;
            }
            set
            {
                // ReadOnly.  In the interest of consistency with objects, Set is still public.
            }
        }

        public double StartDistanceAlong
        {
            get { return startDistanceAlong; }
            set
            {
                if (!MathPrecision.AlmostEqual(startDistanceAlong, value))
                {
                    startDistanceAlong = value;
                    RaisePropertyChangedEvent("StartDistanceAlong");
                    RaisePropertyChangedEvent("ModifiedStartDistanceAlong");
                }
            }
        }

        public double StartDistanceAlongDefault
        {
            get { return 0.000000d; }
        }

        /// <summary>
        /// Gets or sets the start station chainage display name.
        /// </summary>
        /// <value>
        /// The starting station.
        /// </value>
        public string StartStationChainageDisplayName
        {
            get
            {
                return startStationChainageDisplayName;
            }
            set
            {
                if (!string.Equals(startStationChainageDisplayName, value))
                {
                    startStationChainageDisplayName = value;
                    this.NotifyOfPropertyChange(() => StartStationChainageDisplayName);
                }
            }
        }

        public string StringlineMaterialLayerName
        {
            get { return stringlineMaterialLayerName; }
            set
            {
                if (!string.Equals(stringlineMaterialLayerName, value))
                {
                    stringlineMaterialLayerName = value;
                    this.NotifyOfPropertyChange(() => this.StringlineMaterialLayerName);
                }
            }
        }

        public string StringlineMaterialLayerUsage
        {
            get { return stringlineMaterialLayerUsage; }
            set
            {
                if (!string.Equals(stringlineMaterialLayerUsage, value))
                {
                    stringlineMaterialLayerUsage = value;
                    this.NotifyOfPropertyChange(() => this.StringlineMaterialLayerUsage);
                }
            }
        }

        #endregion

        #region Members

        private double startDistanceAlong;

        private string startStationChainageDisplayName;

        #endregion

        #region Constructors

        protected AlignmentViewModel()
        {
            startStationChainageDisplayName = String.Empty;
            stringlineMaterialLayerName = String.Empty;
            stringlineMaterialLayerUsage = String.Empty;
        }

        #endregion

        #region Properties

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (!Equals(value, description))
                {
                    description = value;
                    RaisePropertyChangedEvent(() => Description);
                }
            }
        }

        public AlignmentFlags AlignmentFlags
        {
            get
            {
                return alignmentFlags;
            }
            set
            {
                if (!Equals(value, alignmentFlags))
                {
                    alignmentFlags = value;
                    RaisePropertyChangedEvent(() => AlignmentFlags);
                }
            }
        }

        public List<IStationEquation> StationEquations
        {
            get
            {
                return stationEquations;
            }
            set
            {
                if (!Equals(value, stationEquations))
                {
                    stationEquations = value;
                    RaisePropertyChangedEvent(() => StationEquations);
                }
            }
        }

        public IHorizontalAlignment Horizontal
        {
            get
            {
                return horizontal;
            }
            set
            {
                if (value != horizontal)
                {
                    horizontal = value;
                    RaisePropertyChangedEvent(() => Horizontal);
                }
            }
        }

        public IVerticalAlignment Vertical
        {
            get
            {
                return vertical;
            }
            set
            {
                if (value != vertical)
                {
                    vertical = value;
                    RaisePropertyChangedEvent(() => Vertical);
                }
            }
        }

        public IAlignment3D Alignment3D
        {
            get
            {
                return alignment3D;
            }
            set
            {
                if (value != alignment3D)
                {
                    alignment3D = value;
                    RaisePropertyChangedEvent(() => Alignment3D);
                }
            }
        }

        #endregion Properties

        #region Members

        private IPoint3 pointOfInterest;
        
        private string description;
        
        private AlignmentFlags alignmentFlags;
        
        private List<IStationEquation> stationEquations;
        
        private IHorizontalAlignment horizontal;
        
        private IVerticalAlignment vertical;
        
        private IAlignment3D alignment3D;
        
        private string stringlineMaterialLayerName;

        private string stringlineMaterialLayerUsage;
        #endregion Members

        #region IEquatable interface
        public bool Equals(IAlignment other)
        {
            return AlignmentMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
