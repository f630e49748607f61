using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Interior orientation of a CAM/CCD-
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(InteriorOrientationMetadata))]
    public sealed class InteriorOrientation : DomainObject, IInteriorOrientation, IMetadataProvider, IEquatable<IInteriorOrientation>, IEquatable<InteriorOrientation>
    {
        static InteriorOrientation()
        {
            EqualsBuilder = new EqualsBuilder<InteriorOrientation>()
                .Include(a => a.PrincipalPoint)
                .Include(a => a.CrossHair)
                .Include(a => a.FocalLength)
                .Include(a => a.CameraCalibration)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<InteriorOrientation>()
                .Include(a => a.PrincipalPoint)
                .Include(a => a.CrossHair)
                .Include(a => a.FocalLength)
                .Include(a => a.CameraCalibration)
                .Compile();
        }

        private static readonly EqualsBuilder<InteriorOrientation> EqualsBuilder;

        private static readonly HashCodeBuilder<InteriorOrientation> HashCodeBuilder;
        
        #region //### Properties

        [DataMember(Name = "pp")]
        private Vector2D principalPoint;
        
        [DataMember(Name = "ch")]
        private Vector2D crossHair;
        
        [DataMember(Name = "fl")]
        private double focalLength;
        
        [DataMember(Name = "cc")]
        private ICameraCalibration cameraCalibration;
        
        #endregion
        
        #region //### Constructors
            
        public InteriorOrientation()
        {
            focalLength = Double.NaN;
        }

        public InteriorOrientation(InteriorOrientation other)
        {
            focalLength = Double.NaN;
            CloneFrom(other);
        }

        #endregion

        #region //### Public properties

        public Vector2D PrincipalPoint
        {
            get { return principalPoint; }
            set { ThrowIfReadOnly(); principalPoint = value; }
        }

        public Vector2D CrossHair
        {
            get { return crossHair; }
            set { ThrowIfReadOnly(); crossHair = value; }
        }

        public double FocalLength
        {
            get { return focalLength; }
            set { ThrowIfReadOnly(); focalLength = value; }
        }

        public ICameraCalibration CameraCalibration
        {
            get { return cameraCalibration; }
            set { ThrowIfReadOnly(); cameraCalibration = value; }
        }
        
        #endregion
        
        #region //### IEquatable Implementation
        
        public bool Equals(InteriorOrientation other)
        {
            return other != null
                && other.GetType() == GetType()
                && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as InteriorOrientation);
        }

        public bool Equals(IInteriorOrientation other) 
        {
            return InteriorOrientationMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        
        #endregion

        #region //### IReadOnly Implementation
        
        public InteriorOrientation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public InteriorOrientation AsConstant()
        {
            MakeConstant();
            return this;
        }
        
        #endregion

        #region //### ICloneable Implementation

        public InteriorOrientation CreateWritableClone()
        {
            return new InteriorOrientation(this);
        }

        #endregion
    }

    /// <summary>
    /// Properties of an interior orientation.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class InteriorOrientationMetadata : MetadataObject
    {
        static InteriorOrientationMetadata()
        {
            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IInteriorOrientation>()                
                .Include(a => a.PrincipalPoint)
                .Include(a => a.CrossHair)
                .Include(a => a.FocalLength)
                .Include(a => a.CameraCalibration)
                .Compile();
        }

        private static readonly Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IInteriorOrientation> EqualsBuilder;

        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        
        public override Type DomType 
        {
            get { return typeof (InteriorOrientation); }
        }

        public override Type InterfaceType
        {
            get { return typeof (IInteriorOrientation); }
        }
        
        public static bool AreEqual(IInteriorOrientation a, IInteriorOrientation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IInteriorOrientation, b as IInteriorOrientation);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata> 
            {
                { "PrincipalPoint", new PropertyMetadata<IInteriorOrientation, Vector2D>("PrincipalPoint", null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false) },
                { "CrossHair", new PropertyMetadata<IInteriorOrientation, Vector2D>("CrossHair", null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false) },
                { "FocalLength", new PropertyMetadata<IInteriorOrientation, Double>("FocalLength", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
                { "CameraCalibration", new PropertyMetadata<IInteriorOrientation, ICameraCalibration>("CameraCalibration", null, CheckedConstraints<ICameraCalibration>.Empty, EnforcedConstraints<ICameraCalibration>.Empty, false) }
            };
        }
    }
}
