using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Project
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CameraFlightTemplateMetadata : MetadataObject
    {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CameraFlightTemplateMetadata.CreateProperties);

        static EqualsBuilder<ICameraFlightTemplate> EqualsBuilder = new EqualsBuilder<ICameraFlightTemplate>();

        /// <summary>
        /// Gets the names and metadata of the Domain object properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <summary>
        /// Gets the actual Type of the (proxy) object, inheriting from IProjectElement.
        /// </summary>
        public override Type DomType { get { return typeof(CameraFlightTemplate); } }

        /// <summary>
        /// Gets the Type of the interface, inheriting from IProjectElement.
        /// </summary>
        public override Type InterfaceType { get { return typeof(ICameraFlightTemplate); } }

        /// <summary>
        /// Tells if two instances are equal as far as serialization is concerned.
        /// </summary>
        public static bool AreEqual(ICameraFlightTemplate a, ICameraFlightTemplate b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Tells if two instances are equal as far as serialization is concerned.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return CameraFlightTemplateMetadata.AreEqual(a as ICameraFlightTemplate, b as ICameraFlightTemplate);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                 {"Name", new PropertyMetadata<ICameraFlightTemplate, System.String>("Name", null, new CheckedConstraints<System.String>(new NotNullConstraint(), new NotEmptyConstraint()), null, false)},
                 {"CreationDate", new PropertyMetadata<ICameraFlightTemplate, System.DateTime>("CreationDate", new Model.Measures.DateTime(), null, null, false)},
                 {"CameraFlightMethod", new PropertyMetadata<ICameraFlightTemplate, CameraFlightMethod>("CameraFlightMethod", null, null, null, false)},
                 {"PointOfInterestTrajectory", new PropertyMetadata<ICameraFlightTemplate, System.Collections.Generic.List<Vector3D>>("PointOfInterestTrajectory", null, null, null, false)},
                 {"CameraTrajectory", new PropertyMetadata<ICameraFlightTemplate, System.Collections.Generic.List<Vector3D>>("CameraTrajectory", null, null, null, false)},
                 {"AreaOfInterest", new PropertyMetadata<ICameraFlightTemplate, Alrinor.Sprout.Dom.Features.IFeature>("AreaOfInterest", null, null, null, false)},
                 {"CameraLocation", new PropertyMetadata<ICameraFlightTemplate, Alrinor.Sprout.Dom.Features.IFeature>("CameraLocation", null, null, null, false)},
                 {"PointOfInterestOffset", new PropertyMetadata<ICameraFlightTemplate, IOffset>("PointOfInterestOffset", null, null, null, false)},
                 {"CameraPositionOffset", new PropertyMetadata<ICameraFlightTemplate, IOffset>("CameraPositionOffset", null, null, null, false)},
                 {"Distance", new PropertyMetadata<ICameraFlightTemplate, System.Double>("Distance", new Alrinor.Sprout.Model.Measures.Distance(), null, null, false)},
                 {"Angle", new PropertyMetadata<ICameraFlightTemplate, System.Double>("Angle", new Alrinor.Sprout.Model.Measures.Angle(true), null, null, false)},
                 {"Duration", new PropertyMetadata<ICameraFlightTemplate, System.TimeSpan>("Duration", new Model.Measures.TimeSpan(), null, null, false)},
                 {"Fps", new PropertyMetadata<ICameraFlightTemplate, System.Int32>("Fps", null, new CheckedConstraints<System.Int32>(new StrictlyPositiveConstraint<System.Int32>()), null, false)},
                 {"VideoFormat", new PropertyMetadata<ICameraFlightTemplate, VideoFormat>("VideoFormat", null, null, null, false)},
                 {"Dimensions", new PropertyMetadata<ICameraFlightTemplate, Vector2D>("Dimensions", null, null, null, false)}
            };
        }

        public CameraFlightTemplateMetadata():base()
        {
        }
    }
}
