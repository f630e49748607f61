/*
 * Builds the node view models behind coordinate conversion from a list of technical points.
 * CreateNodeViewModels filters the points, groups them by abstract point and orders the groups by
 * point id. Each group becomes one top-level node, whose value is the group's first point by role
 * order. Labels, tooltips and images come from the perspective's representation provider when one
 * is reachable. The two comparers are created lazily on first use and then shared by every node
 * built here.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Workbench.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Converter;
// (namespace in no part) using Alrinor.Sprout.Windows.Converter.CoordinateSystems;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
  /// <summary>
  /// Creates <see cref="NodeViewModel{T}"/> instances for coordinate conversion items.
  /// </summary>
  internal abstract class CoordinateConversionItemFactory
  {
    #region Static Fields

    /// <summary>
    /// Given to every top-level node together with SortKind.DateTime.
    /// </summary>
    private static readonly Lazy<CoordinateConversionItemComparer> CoordinateConversionItemComparerField = new Lazy<CoordinateConversionItemComparer>();
    private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField = new Lazy<TechnicalPointByRoleComparer>();

    #endregion

    #region Internal Static Methods

    internal static IEnumerable<NodeViewModel> CreateNodeViewModels(DomainItemViewModelContext domainItemViewModelContext, IList<ITechnicalPoint> points)
    {
      var result = new List<NodeViewModel>();
      // Abstract points are compared by entity id, so separate instances with the same id fall
      // into one group and one EntitySet.
      var technicalPoints = points.Where(Filter).WhereNotNull().GroupBy(tp => tp.AbstractPoint, EntityIdComparer<IAbstractPoint>.Instance).ToDictionary(g => g.Key, g => (ISet<ITechnicalPoint>)new EntitySet<ITechnicalPoint>(g));

      // Groups whose node comes back null are dropped from the result.
      result.AddRange(technicalPoints.Keys.OrderBy(ap => ap.PointId).Select(ap => CreateNodeViewModel(domainItemViewModelContext, ap, technicalPoints)).Where(n => n != null));

      return result;
    }

    internal static NodeViewModel<CoordinateConversionItemViewModel> CreateNodeViewModel(NodeViewModel<CoordinateConversionItemViewModel> nodeViewModel)
    {
      // Any missing link in the chain leaves ap null, and the method then returns null.
      var tp = nodeViewModel.Value?.TechnicalPoint;
      var ap = tp?.AbstractPoint;
      // Wraps the existing value object again under a top-level node keyed by its abstract point's
      // id.
      return ap is null ? null : new NodeViewModel<CoordinateConversionItemViewModel>(ap.Id(), nodeViewModel.Value, SortKind.DateTime, CoordinateConversionItemComparerField.Value);
    }

    #endregion

    #region Private Static Methods

    private static CoordinateConversionItemViewModel CreateCoordinateConversionItemViewModel(object domainItemViewModelContext,
      object technicalPoint)
    {
      EntityRepresentation er;

      // If the context, perspective or provider is missing or of another type, or the provider
      // returns null, the Undefined representation is used.
      if (!(((DomainItemViewModelContext)domainItemViewModelContext).DocumentContext is IDocumentContext docCtx && docCtx.Perspective is IPerspective perspective &&
          perspective.RepresentationProvider is EntityRepresentationProvider erProvider && (er = erProvider.GetRepresentation((ITechnicalPoint)technicalPoint)) != null))
      {
        er = EntityRepresentation.Undefined;
      }

      return new CoordinateConversionItemViewModel((DomainItemViewModelContext)domainItemViewModelContext, (ITechnicalPoint)technicalPoint, er.Label, er.ToolTip, er.ImageKey,
        ((ITechnicalPoint)technicalPoint).DateTime, ((ITechnicalPoint)technicalPoint).PointRole);
    }

    private static NodeViewModel<CoordinateConversionItemViewModel> CreateNodeViewModel(object domainItemViewModelContext,
      object abstractPoint,
      IDictionary<IAbstractPoint, ISet<ITechnicalPoint>> abstractPointToTechnicalPoints)
    {
      CoordinateConversionItemViewModel GetVm(ITechnicalPoint t)
      {
        return CreateCoordinateConversionItemViewModel((DomainItemViewModelContext)domainItemViewModelContext, t);
      }
      var roleComparer = PointRoleComparerField.Value;
      // Sorting by role decides which point heads the node, because the first one after the sort
      // becomes the top-level value.
      var technicalPoints = abstractPointToTechnicalPoints[(IAbstractPoint)abstractPoint].OrderBy(tp => tp, roleComparer).ToList();

      if (technicalPoints.Count <= 0)
      {
        return null;
      }

      var topLevelTechnicalPoint = technicalPoints.FirstOrDefault();

      if (topLevelTechnicalPoint is null)
      {
        return null;
      }

      var nodeViewModel = CreateNodeViewModel(domainItemViewModelContext, abstractPoint, topLevelTechnicalPoint);

      // Children are added only for groups of two or more, and they include the top-level point
      // itself. For three points, the node shows the first one and holds three children.
      if (technicalPoints.Count > 1)
      {
        // Child nodes get no sort kind or comparer, only an id and a value.
        var childNodes = technicalPoints.Select(t => new NodeViewModel<CoordinateConversionItemViewModel>(t.Id(), GetVm(t)));

        nodeViewModel.Children.AddRange(childNodes);
      }

      return nodeViewModel;
    }

    private static NodeViewModel<CoordinateConversionItemViewModel> CreateNodeViewModel(object vmContext,
      object abstractPoint,
      object technicalPoint)
    {
      return new NodeViewModel<CoordinateConversionItemViewModel>(((IAbstractPoint)abstractPoint).Id(),
        CreateCoordinateConversionItemViewModel(vmContext, technicalPoint),
        SortKind.DateTime,
        CoordinateConversionItemComparerField.Value);
    }

    /// <summary>
    /// Keeps a point only if it has a non-empty point id and is not a construction point. Its
    /// position must also be present, carry a CRS, lie on a local grid and have XY values.
    /// </summary>
    private static bool Filter(object technicalPoint)
    {
      if (string.IsNullOrEmpty(((ITechnicalPoint)technicalPoint).PointId())) return false;

      if (((ITechnicalPoint)technicalPoint).PointRole == PointRole.Construction) return false;

      IPosition position;
      ICoordinateReferenceSystem crs;

      return (position = (IPosition)((ITechnicalPoint)technicalPoint).Position) is not null && 
        (crs = position.CRS) is not null && 
        position.IsLocalGrid() && 
        position.HasXY();
    }

    #endregion
  }
}
