using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class MvsTrajectoryMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IMvsTrajectory> EqualsBuilder;

        static MvsTrajectoryMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IMvsTrajectory>()
                .Include(m => m.Name)
                .Include(m => m.Description)
                .Include(m => m.StartDateTime)
                .Include(m => m.EndDateTime)
                .Include(m => m.PlatformName)
                .Include(m => m.PlatformSerialNumber)
                .Include(m => m.PlatformFirmwareVersion)
                .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(MvsTrajectory); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IMvsTrajectory); }
        }

        public static bool AreEqual(IMvsTrajectory a, IMvsTrajectory b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return GroupableMetadata.AreEqual((IGroupable)a, (IGroupable)b);
            }

            return false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return MvsTrajectoryMetadata.AreEqual(a as IMvsTrajectory, b as IMvsTrajectory);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance
                .GetMergedProperties(new Type[] { typeof(GroupableMetadata) }))
            {
                { "Name", new PropertyMetadata<IMvsTrajectory, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "Description", new PropertyMetadata<IMvsTrajectory, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "StartDateTime", new PropertyMetadata<IMvsTrajectory, System.DateTime>("StartDateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
                { "EndDateTime", new PropertyMetadata<IMvsTrajectory, System.DateTime>("EndDateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
                { "Images", new PropertyMetadata<IMvsTrajectory, List<IImage>>("Images", null, CheckedConstraints<List<IImage>>.Empty, EnforcedConstraints<List<IImage>>.Empty, false) },
                { "PlatformName", new PropertyMetadata<IMvsTrajectory, string>("PlatformName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "PlatformSerialNumber", new PropertyMetadata<IMvsTrajectory, string>("PlatformSerialNumber", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "PlatformFirmwareVersion", new PropertyMetadata<IMvsTrajectory, VersionInfo>("PlatformFirmwareVersion", null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false) }
            };
        }
    }
}
