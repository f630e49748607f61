/*
 * Supplies property-grid definitions for aerial trajectory entities and builds a boxing context
 * that registers the trajectory's image list and GNSS track list as ignored properties.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed class MvsAerialTrajectoryPresenter : EntityPresenter<IMvsAerialTrajectory>
    {
        public MvsAerialTrajectoryPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return GetPropertyDefinitions("MvsAerialTrajectory");
        }

        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            var context = base.CreateBoxingContext(item);

            // The base context is built first, so whatever it already ignores is kept and these
            // two entries are appended. Each property is looked up through a typed lambda rather
            // than a name string.
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsAerialTrajectory, List<IImage>>(trajectory => trajectory.Images));
            context.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsAerialTrajectory, List<IGNSSTrack>>(trajectory => trajectory.Tracks));

            return context;
        }
    }
}
