/*
 * Applies renames from edited view models to features, images and technical points within one
 * operation unit. Each view model pairs an original object with an edited boxed object, and the
 * stored entity, fetched through the prefetch filled by Prepare, is checked against the original
 * before the new name or id is written with Put. Renaming a technical point moves it to the
 * abstract point keyed by its new PointId, and can carry an averaged sibling along. Afterwards,
 * emptied abstract points are removed, and touched ones have their code instances pruned to the
 * data sources still in use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Operations
{
  [Serializable]
  public sealed class RenameEntitiesOperation : Operation
  {
    /// <summary>
    /// Holds only the view models that reported IsValid at construction, and is excluded from
    /// serialization.
    /// </summary>
    [NonSerialized]
    private readonly List<ISproutDomainViewModel> viewModels;

    public RenameEntitiesOperation(IEnumerable<ISproutDomainViewModel> viewModels)
    {
      if (viewModels == null)
      {
        throw new ArgumentNullException("viewModels");
      }

      this.viewModels = viewModels.Where(vm => vm.IsValid).ToList();
    }

    public override string AuditLogEntryKind
    {
      get { return "generic-rename"; }
    }

    public override bool CanRedo
    {
      get { return true; }
    }

    public override bool CanUndo
    {
      get { return true; }
    }

    public override OperationLiveUpdateFlags LiveUpdateFlags
    {
      get { return OperationLiveUpdateFlags.None; }
    }

    protected override void Execute(OperationUnit operationUnit)
    {
      var oUnit = operationUnit;
      if (oUnit == null)
      {
        throw new ArgumentNullException("operationUnit");
      }

      // Built from the query cache on first use, this maps PointId to its abstract point and a
      // copy of its technical points list. It is the working model in which points move between
      // abstract points during this call.
      var pointFactoryMap = new FastLazy<Dictionary<string, Item>>(
        () => this.QueryCache.AbstractPointToTechnicalPoints
          .ToDictionary(
            kv => kv.Key.PointId,
            kv => new Item
              {
                AbstractPoint = (AbstractPoint)kv.Key,
                TechnicalPoints = kv.Value.ToList()
              }));

      // Collects both old and new PointIds of renamed points, so the final pass can prune code
      // instances on both sides.
      var renamedPointIdSet = new StringIdSet();
      // Used below so that an averaged point which is itself being renamed is not moved along with
      // a measured one.
      var selectedIdSet = viewModels.ToStringIdSet();

      foreach (var viewModel in viewModels)
      {
        var originalObject = viewModel.OriginalObject;
        var boxedObject = viewModel.BoxedObject;

        if (boxedObject is FeatureEntity f)
        {
          var originalFeature = (FeatureEntity)originalObject;
          var currentFeature = (FeatureEntity)Context.Prefetch.GetEntity(oUnit, f);

          // The stored feature must still carry the original id; otherwise the view model is out
          // of date and the whole operation fails.
          if (!string.Equals(currentFeature.FeatureId, originalFeature.FeatureId))
          {
            throw new StaleObjectStateException(
              string.Format(
                CultureInfo.InvariantCulture,
                "The new data with DomId {0} does not match operation's internal model data with DomId {1} servicingFeatureId.",
                originalFeature.FeatureId,
                currentFeature.FeatureId));
          }

          currentFeature.FeatureId = f.FeatureId;
          oUnit.Put(currentFeature, true);
          continue;
        }

        if (boxedObject is Image image)
        {
          var originalImage = (Image)originalObject;
          var currentImage = (Image)Context.Prefetch.GetEntity(oUnit, image);

          if (!string.Equals(currentImage.Name, originalImage.Name))
          {
            throw new StaleObjectStateException(
              string.Format(
                CultureInfo.InvariantCulture,
                "The new data in boxedObject with DomId {0} does not match operation's internal model data in originalObject, ImageName: {1}.",
                originalImage.Name,
                currentImage.Name));
          }

          currentImage.Name = image.Name;
          oUnit.Put(currentImage, true);
          continue;
        }

        // Objects other than features, images and technical points are skipped.
        if (!(boxedObject is TechnicalPoint tp))
        {
          continue;
        }

        // Rename the PointId (not the feature code)
        string pointId = ((TechnicalPoint)originalObject).PointId();
        TechnicalPoint entity = (TechnicalPoint)Context.Prefetch.GetEntity(oUnit, tp);

        if (!string.Equals(entity.PointId(), pointId))
        {
          throw new StaleObjectStateException(
            string.Format(
              CultureInfo.InvariantCulture,
              "The new data in boxedObject with DomId {0} does not match operation's internal model data in originalObject, codeInstanceId: {1}.",
              pointId,
              entity.PointId()));
        }

        // If no abstract point exists for the target id, a copy of the entity's current abstract
        // point is made with the new PointId. For example, renaming "P1" to "P2" when no "P2"
        // exists creates an item for "P2".
        var newItem = pointFactoryMap.Value.GetOrAdd(
          tp.PointId(),
          newPointId =>
            {
              var item = new Item();
              item.AbstractPoint = new AbstractPoint(entity.AbstractPoint) { PointId = newPointId };
              return item;
            });

        // The entity still resolves to its old PointId here, because its AbstractPoint is
        // reassigned only further down.
        var oldItem = pointFactoryMap.Value[entity.PointId()];
        oldItem.TechnicalPoints.Remove(entity);

        // If this was the last measured point under the old abstract point, an unselected averaged
        // point there follows it to the new one, taking its position and data source. Example: the
        // old item holds measured M and averaged A; renaming M leaves no measured point, so A
        // moves too.
        if (entity.IsMeasured())
        {
          var averaged = oldItem.TechnicalPoints.FirstOrDefault(point => point.IsAveraged());
          if (averaged != null &&
            !selectedIdSet.Contains(averaged.Id) &&
            !oldItem.TechnicalPoints.Any(point => point.IsMeasured()))
          {
            oldItem.TechnicalPoints.Remove(averaged);

            var clone = oUnit.GetWritableClone(averaged);
            clone.AbstractPoint = newItem.AbstractPoint;
            clone.Position = new Position(entity.Position);
            clone.DataSource = entity.DataSource;
            oUnit.Put(clone, true);

            pointFactoryMap.Value[clone.PointId()].TechnicalPoints.Add(clone);
          }
        }

        // Reassigning AbstractPoint changes PointId(), so the next line files the entity under the
        // new id.
        entity.AbstractPoint = newItem.AbstractPoint;
        pointFactoryMap.Value[entity.PointId()].TechnicalPoints.Add(entity);
        oUnit.Put(entity, true);

        renamedPointIdSet.Add(entity.PointId());
        renamedPointIdSet.Add(pointId);
      }

      // Abstract points left with no technical points are removed from the unit.
      pointFactoryMap.Value.Values
        .Where(item => item.TechnicalPoints.Count == 0)
        .ForEach(item => oUnit.Remove(item.AbstractPoint));

      // For each touched id that still has technical points and more than one code instance,
      // instances whose non-null data source is used by no non-averaged point are dropped. The
      // abstract point is stored only when something was removed.
      foreach (var renamedPointId in renamedPointIdSet)
      {
        Item item;
        if (!pointFactoryMap.Value.TryGetValue(renamedPointId, out item))
        {
          continue;
        }

        if (item.TechnicalPoints.Count <= 0)
        {
          continue;
        }

        if (item.AbstractPoint.CodeInstances == null)
        {
          continue;
        }

        if (item.AbstractPoint.CodeInstances.Count <= 1)
        {
          continue;
        }

        var dataSources = item.TechnicalPoints.Where(tp => !tp.IsAveraged()).Select(tp => tp.DataSource).ToEntitySet();

        if (dataSources.Count > 0 &&
          item.AbstractPoint.CodeInstances.RemoveWhere(ci => ci.DataSource != null && !dataSources.Contains(ci.DataSource)) > 0)
        {
          oUnit.Put(item.AbstractPoint, true);
        }
      }
    }

    /// <summary>
    /// Registers each boxed entity with the prefetch, so that the GetEntity calls in Execute can
    /// resolve them.
    /// </summary>
    protected override void Prepare(OperationUnit operationUnit)
    {
      foreach (var viewModel in viewModels)
      {
        Context.Prefetch.Add(viewModel.BoxedObject.Entity());
      }
    }

    /// <summary>
    /// Pairs an abstract point with the technical points currently assigned to it in the working
    /// map.
    /// </summary>
    private sealed class Item
    {
      public Item()
      {
        TechnicalPoints = new List<TechnicalPoint>();
      }

      public AbstractPoint AbstractPoint { get; set; }

      public List<TechnicalPoint> TechnicalPoints { get; set; }
    }
  }
}
