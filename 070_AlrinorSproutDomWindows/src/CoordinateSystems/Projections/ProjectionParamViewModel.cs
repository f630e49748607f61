using System;

using System.CodeDom.Compiler;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;

using Alrinor.Sprout.Model;

using Alrinor.Sprout.Model.Windows;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]

    [MetadataType(typeof(ProjectionParamMetadata))]

    public abstract class ProjectionParamViewModel : SproutDomainViewModel, IProjectionParam, IMetadataProvider, IEquatable<IProjectionParam>
    {
        public bool Equals(IProjectionParam other)
        {
            return ProjectionParamMetadata.AreEqual(this, other);
        }
    }
}
