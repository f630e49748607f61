using System;
using System.Collections.Specialized;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems
{
    /// <summary>
    /// Rename item for a technical point; the new identifier goes on the shared abstract point, so
    /// every technical point referencing it is renamed together.
    /// </summary>
    internal class AbstractPointDataSourceItem : RenameToolDataSourceItem
    {
        private readonly TechnicalPoint technicalPoint;

        public AbstractPointDataSourceItem(DomainItemViewModelContext context, Entity item)
            : base(context, item)
        {
            // Only technical points are accepted; anything else fails here with the same-type
            // message rather than later at commit.
            this.technicalPoint = item as TechnicalPoint;
            if (this.technicalPoint == null)
            {
#if OTHER_DOMAIN_VERSION
                throw new ArgumentException(string.Format(Properties.Resources.ExceptionMsg_AllItemsMustHaveSameType, ExceptionStrings.ItemsMustBeOfTypeTechnicalPoints));
#endif
            }

            this.SourceValue = this.technicalPoint.AbstractPoint.PointId;
        }

        public override string DisplayTypeName => Properties.Resources.RenameTool_PointType;

        /// <summary>
        /// The item is identified by the point identifier before renaming, not by the entity.
        /// </summary>
        public override string ItemId => this.SourceValue;

        public override System.Collections.Generic.IEnumerable<Model.Windows.ISproutDomainViewModel> Commit()
        {
            var retVal = new System.Collections.Generic.List<Model.Windows.ISproutDomainViewModel>();
            // Looks up every technical point sharing this abstract point, so one rename returns
            // one committed view model per referencing technical point.
            var technicalPointsWithThePoint = this.Context.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[this.technicalPoint.AbstractPoint];
            foreach (var techPoint in technicalPointsWithThePoint)
            {
                var techPointViewModel = Model.Windows.SproutDomainViewModel.TryBox<Dom.Windows.TechnicalPointViewModel>(techPoint);
                // Each technical point gets its own copy of the abstract point carrying the new
                // identifier, rather than the shared instance being edited in place.
                techPointViewModel.AbstractPoint = new AbstractPoint(this.technicalPoint.AbstractPoint) { PointId = RenamedValue };
                techPointViewModel.Commit();
                retVal.Add(techPointViewModel);
            }

            return retVal;
        }

        public override bool IsCompatible(OrderedDictionary sourceItems)
        {
            // An empty or null selection accepts any item; otherwise the first existing item
            // decides and must wrap a technical point.
            return sourceItems is null || sourceItems.Count == 0
                ? true
                : sourceItems[0] is RenameToolDataSourceItem existingRenameToolItem && existingRenameToolItem.DomainObject is ITechnicalPoint;
        }
    }
}
