using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Imaging;

[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class ImageGroupMetadata : MetadataObject
{
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    private static EqualsBuilder<IImageGroup> EqualsBuilder = new EqualsBuilder<IImageGroup>().Include((IImageGroup x) => x.Name).Include((IImageGroup x) => x.Description)
        .Include((IImageGroup x) => x.DateTime)
        .Include((IImageGroup x) => x.StereoPairApplication)
        .Include((IImageGroup x) => x.MvsApplication)
        .Compile();

    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    public override Type DomType => typeof(ImageGroup);

    public override Type InterfaceType => typeof(IImageGroup);

    public static bool AreEqual(IImageGroup a, IImageGroup b)
    {
        if (EqualsBuilder.AreInterfaceEqual(a, b) && GroupableMetadata.AreEqual(a, b))
        {
            return true;
        }

        return false;
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
        return AreEqual(a as IImageGroup, b as IImageGroup);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(GroupableMetadata))) {
            {
                "Name",
                new PropertyMetadata<IImageGroup, string>("Name",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty
                    )
            },
            {
                "Description",
                new PropertyMetadata<IImageGroup, string>("Description",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty
                    )
            },
            {
                "DateTime",
                new PropertyMetadata<IImageGroup, System.DateTime>("DateTime",
                    new Alrinor.Sprout.Model.Measures.DateTime(default(DateTimeFormat)),
                    CheckedConstraints<System.DateTime>.Empty,
                    EnforcedConstraints<System.DateTime>.Empty
                    )
            },
            {
                "ImageStations",
                new PropertyMetadata<IImageGroup, List<IImageStation>>("ImageStations",
                    null,
                    CheckedConstraints<List<IImageStation>>.Empty,
                    EnforcedConstraints<List<IImageStation>>.Empty
                    )
            },
            {
                "StereoPairApplication",
                new PropertyMetadata<IImageGroup, IStereoPairApplication>("StereoPairApplication",
                    null,
                    CheckedConstraints<IStereoPairApplication>.Empty,
                    EnforcedConstraints<IStereoPairApplication>.Empty
                    )
            },
            {
                "MvsApplication",
                new PropertyMetadata<IImageGroup, IMvsApplication>("MvsApplication",
                    null,
                    CheckedConstraints<IMvsApplication>.Empty,
                    EnforcedConstraints<IMvsApplication>.Empty
                    )
            },
            {
                "OrientationQuality",
                new PropertyMetadata<IImageGroup, double>("OrientationQuality",
                    null,
                    CheckedConstraints<double>.Empty,
                    EnforcedConstraints<double>.Empty
                    )
            }
        };
    }
}
