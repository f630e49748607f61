using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
	public sealed partial class ExtendedControlPointPairGridViewModel
	{
		/// <summary>
		/// A row of a wizard's control point pairs: the pair's (or its boxed domain object's) source and destination points, read in the given ordinate order
		/// from their perspectives (null: the pair's own), with the usages it can take.
		/// </summary>
		public ExtendedControlPointPairGridViewModel(DomainItemViewModelContext context, IControlPointPair controlPointPair, string name, CoordinateOrder coordinateOrder, IPerspective sourcePerspective, IPerspective destinationPerspective)
			: base(context, controlPointPair as IDomainObject ?? (controlPointPair as Alrinor.Sprout.Model.Windows.SproutDomainViewModel)?.BoxedObject as IDomainObject, name)
		{
			this.coordinateOrder = coordinateOrder;
			this.sourcePerspective = sourcePerspective;
			this.destinationPerspective = destinationPerspective;
			this.controlPointUsages = new EnumViewModel(typeof(ControlPointUsage), controlPointPair?.ControlPointUsage ?? ControlPointUsage.None);
			this.SetControlPointPair(controlPointPair);
		}
	}
}
