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
                 {"Created", new PropertyMetadata<ICameraFlightTemplate, System.DateTime>("Created", new Model.Measures.DateTime(), null, null, false)},
                 {"Method", new PropertyMetadata<ICameraFlightTemplate, CameraFlightMethod>("Method", null, null, null, false)},
                 {"LookAtTrajectory", new PropertyMetadata<ICameraFlightTemplate, System.Collections.Generic.List<Vector3D>>("LookAtTrajectory", null, null, null, false)},
                 {"CameraTrajectory", new PropertyMetadata<ICameraFlightTemplate, System.Collections.Generic.List<Vector3D>>("CameraTrajectory", null, null, null, false)},
                 {"LookAtFeature", new PropertyMetadata<ICameraFlightTemplate, Alrinor.Sprout.Dom.Features.IFeature>("LookAtFeature", null, null, null, false)},
                 {"CameraFeature", new PropertyMetadata<ICameraFlightTemplate, Alrinor.Sprout.Dom.Features.IFeature>("CameraFeature", null, null, null, false)},
                 {"LookAtOffset", new PropertyMetadata<ICameraFlightTemplate, IOffset>("LookAtOffset", null, null, null, false)},
                 {"CameraOffset", new PropertyMetadata<ICameraFlightTemplate, IOffset>("CameraOffset", null, null, null, false)},
                 {"Distance", new PropertyMetadata<ICameraFlightTemplate, System.Double>("Distance", new Alrinor.Sprout.Model.Measures.Distance(), null, null, false)},
                 {"Angle", new PropertyMetadata<ICameraFlightTemplate, System.Double>("Angle", new Alrinor.Sprout.Model.Measures.Angle(true), null, null, false)},
                 {"Duration", new PropertyMetadata<ICameraFlightTemplate, System.TimeSpan>("Duration", new Model.Measures.TimeSpan(), null, null, false)},
                 {"FramesPerSeconds", new PropertyMetadata<ICameraFlightTemplate, System.Int32>("FramesPerSeconds", null, new CheckedConstraints<System.Int32>(new StrictlyPositiveConstraint<System.Int32>()), null, false)},
                 {"VideoFormat", new PropertyMetadata<ICameraFlightTemplate, VideoFormat>("VideoFormat", null, null, null, false)},
                 {"VideoResolution", new PropertyMetadata<ICameraFlightTemplate, Vector2D>("VideoResolution", null, null, null, false)}
            };
        }

        public CameraFlightTemplateMetadata():base()
        {
        }
    }
}
