using System;
using System.Linq;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Extensions;

#region Infragml

using AlignmentType = Alrinor.Sprout.Data.InfraGml.V100.AlignmentType;
using AlignmentCurveType = Alrinor.Sprout.Data.InfraGml.V100.AlignmentCurveType;

using Alignment2DHorizontalType = Alrinor.Sprout.Data.InfraGml.V100.Alignment2DHorizontalType;
using Alignment2DVerticalType = Alrinor.Sprout.Data.InfraGml.V100.Alignment2DVerticalType;

using AlignmentCurveTypeHorizontal = Alrinor.Sprout.Data.InfraGml.V100.AlignmentCurveTypeHorizontal;
using AlignmentCurveTypeVertical = Alrinor.Sprout.Data.InfraGml.V100.AlignmentCurveTypeVertical;

using FeatureProperty = Alrinor.Sprout.Data.Gml.V321.FeaturePropertyType;
using LandInfraDataset = Alrinor.Sprout.Data.InfraGml.V100.LandInfraDatasetType;
using LinearElementProperty = Alrinor.Sprout.Data.Gml.V330.LinearElementPropertyType;

using InfraGmlHelper = Alrinor.Sprout.Data.Gml.Base.Infragml.InfraGmlHelper;

#endregion

using Alrinor.Sprout.Data.Gml.Base;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;


namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
  /// <summary>
  /// Import of InfraGml files.
  /// </summary>  
  internal sealed partial class InfraGmlFileImport : InfraGmlFile
  {
    #region Private Methods

    #region PutFeatureType

    /// <summary>
    /// The get feature property type.
    /// </summary>
    /// <param name="linearElementPropertyType">the <see cref="LinearElementPropertyType"/>.</param>
    /// <returns>The FeatureTypePropertyType.</returns>
    private FeatureProperty GetFeaturePropertyType(LinearElementProperty linearElementPropertyType)
    {
      // get feature property.
      if (linearElementPropertyType.LinearElement == null || linearElementPropertyType.LinearElement.Item == null)
      {
        // fall back to the linear element property of the dataset.
        var linearElementProperty = ((LandInfraDataset)landInfraDatasetType).Items
          .OfType<LinearElementProperty>()
          .FirstOrDefault(IsMatchingLinearElementProperty);

        // No dataset-level linear element matched, so the caller gets no feature property.
        if (linearElementProperty == null)
        {
          return null;
        }

        // This direct cast throws if the matched item is not a FeatureProperty, whereas the inline
        // path below uses "as" and yields null instead.
        return (FeatureProperty)linearElementProperty.LinearElement.Item;
      }

      // An inline item of another type yields null here, not an exception.
      return linearElementPropertyType.LinearElement.Item as FeatureProperty;
    }

    #endregion

    #region GetHorizontalAlignment

    /// <summary>
    /// The get horizontal alignment.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>The existing <see cref="IHorizontalAlignment"/>.</returns>
    private IHorizontalAlignment GetHorizontalAlignment(string id)
    {
      // A null or empty href cannot identify a cached alignment.
      if (string.IsNullOrEmpty(id))
      {
        return null;
      }

      // Only alignments already created from an element with an id can be found here.
      if (!horizontalAlignments.TryGetValue(id, out var horizontalAlignment))
      {
        return null;
      }

      return horizontalAlignment;
    }

    #endregion

    #region GetOrCreateHorizontalAlignment

    /// <summary>
    /// The get or create horizontal alignment.
    /// </summary>
    /// <param name="alignmentType">The types.</param>
    /// <returns>The <see cref="IHorizontalAlignment"/>.</returns>
    private IHorizontalAlignment GetOrCreateHorizontalAlignment(AlignmentType alignmentType)
    {
      var alignmentCurveType = alignmentType?.geometry?.AlignmentCurve;
      return GetOrCreateHorizontalAlignment(alignmentCurveType);
    }

    /// <summary>
    /// The get or create horizontal alignment.
    /// </summary>
    /// <param name="alignmentCurveType">The types.</param>
    /// <returns>The <see cref="IHorizontalAlignment"/>.</returns>
    private IHorizontalAlignment GetOrCreateHorizontalAlignment(AlignmentCurveType alignmentCurveType)
    {
      if (alignmentCurveType == null)
      {
        return null;
      }

      AlignmentCurveTypeHorizontal alignmentCurveTypeHorizontal = alignmentCurveType.horizontal;
      if (alignmentCurveTypeHorizontal == null)
      {
        return null;
      }

      var epsg = alignmentCurveType.EPSGCode;

      if (string.IsNullOrEmpty(epsg))
      {
        InfraGmlHelper.HandleUndefinedSpatialReferenceID(alignmentCurveType);
      }

      // The converter is still requested when the EPSG code is null or empty, after the helper has
      // been given a chance to handle the missing code.
      return GetOrCreateHorizontalAlignment(alignmentCurveTypeHorizontal, GetOrCreateConverter(epsg));
    }

    /// <summary>
    /// The get or create horizontal alignment.
    /// </summary>
    /// <param name="alignmentCurveTypeHorizontal">The types.</param>
    /// <param name="converter">The <see cref="Converter"/>.</param>
    /// <returns>The <see cref="IHorizontalAlignment"/>.</returns>
    private IHorizontalAlignment GetOrCreateHorizontalAlignment(AlignmentCurveTypeHorizontal alignmentCurveTypeHorizontal, Converter converter)
    {
      if (alignmentCurveTypeHorizontal == null)
      {
        return null;
      }
      if (alignmentCurveTypeHorizontal.Alignment2DHorizontal != null)
      {
        return GetOrCreateHorizontalAlignment(alignmentCurveTypeHorizontal.Alignment2DHorizontal, converter);
      }


      // With no inline geometry the horizontal curve can only point at one read earlier; a forward
      // reference that has not been cached yet resolves to null.
      return GetHorizontalAlignment(alignmentCurveTypeHorizontal.href);
    }

    /// <summary>
    /// The get or create horizontal alignment.
    /// </summary>
    /// <param name="alignment2DHorizontalType">The <see cref="Alignment2DHorizontalType"/>.</param>
    /// <param name="converter">The converter.</param>
    /// <returns>The <see cref="IHorizontalAlignment"/>.</returns>
    private IHorizontalAlignment GetOrCreateHorizontalAlignment(Alignment2DHorizontalType alignment2DHorizontalType, Converter converter)
    {
      if (alignment2DHorizontalType?.segment == null)
      {
        return null;
      }

      // An alignment with zero segments is treated as absent rather than created empty.
      if (alignment2DHorizontalType.segment.Length == 0)
      {
        return null;
      }

      if (string.IsNullOrEmpty(alignment2DHorizontalType.id))
      {
        // Without an id the element cannot be found again by href, so a fresh alignment is created
        // each time and never stored in the cache.
        return CreateHorizontalAlignment(alignment2DHorizontalType, converter);
      }

      // Only alignments with an id are cached, so a second reference to the same id reuses the
      // first instance, and the converter passed on later calls is ignored for it. GetOrAdd takes
      // the key; the lambda creates from the captured element.
      return horizontalAlignments.GetOrAdd(alignment2DHorizontalType.id, id => CreateHorizontalAlignment(alignment2DHorizontalType, converter));
    }

    #endregion

    #region GetOrCreateRoadElement

    /// <summary>
    /// The get or create road element.
    /// </summary>
    /// <param name="roadElementId">The road element id.</param>
    /// <returns>The <see cref="IRoadElement"/>.</returns>
    private IRoadElement GetOrCreateRoadElement(string roadElementId)
    {
      if (!string.IsNullOrEmpty(roadElementId))
      {
        if (roadElements.TryGetValue(roadElementId, out var roadElement))
        {
          return roadElement;
        }
      }
      else
      {

        // An empty id is replaced by a generated numbered name, so every id-less element gets a
        // distinct FeatureId.
        roadElementId = GetPredefinedRoadElementName();
      }

      // A road element that was not found in the dictionary is returned new but not added to it,
      // so repeated calls with the same unknown id each return a separate instance.
      return new RoadElement { Name = roadElementId };
    }
    #endregion

    #region GetOrCreateVerticalAlignment

    /// <summary>
    /// The get or create vertical alignment.
    /// </summary>
    /// <param name="alignmentType">The <see cref="AlignmentType"/>.</param>
    /// <returns>The <see cref="IVerticalAlignment"/>.</returns>
    private IVerticalAlignment GetOrCreateVerticalAlignment(AlignmentType alignmentType)
    {
      var alignmentCurveType = alignmentType?.geometry?.AlignmentCurve;
      return GetOrCreateVerticalAlignment(alignmentCurveType);
    }

    /// <summary>
    /// The get or create vertical alignment.
    /// </summary>
    /// <param name="alignmentCurveType">The <see cref="alignmentCurveType"/>.</param>
    /// <returns>The <see cref="IVerticalAlignment"/>.</returns>
    private IVerticalAlignment GetOrCreateVerticalAlignment(AlignmentCurveType alignmentCurveType)
    {
      if (alignmentCurveType == null)
      {
        return null;
      }

      AlignmentCurveTypeVertical alignmentCurveTypeVertical = alignmentCurveType.vertical;
      if (alignmentCurveTypeVertical == null)
      {
        return null;
      }

      var epsg = alignmentCurveType.EPSGCode;

      if (string.IsNullOrEmpty(epsg))
      {
        InfraGmlHelper.HandleUndefinedSpatialReferenceID(alignmentCurveType);
      }

      // The converter is requested even when the EPSG code is empty, after the helper has handled
      // the missing code.
      return GetOrCreateVerticalAlignment(alignmentCurveTypeVertical, GetOrCreateConverter(epsg));
    }

    /// <summary>
    /// The get or create vertical alignment.
    /// </summary>
    /// <param name="alignmentCurveTypeVertical">The types.</param>
    /// <param name="converter">The <see cref="Converter"/>.</param>
    /// <returns>The <see cref="IVerticalAlignment"/>.</returns>
    private IVerticalAlignment GetOrCreateVerticalAlignment(AlignmentCurveTypeVertical alignmentCurveTypeVertical, Converter converter)
    {
      // Unlike the horizontal case there is no href lookup here, so a vertical curve that only
      // references another element yields null.
      if (alignmentCurveTypeVertical?.Alignment2DVertical == null)
      {
        return null;
      }

      return GetOrCreateVerticalAlignment(alignmentCurveTypeVertical.Alignment2DVertical, converter);
    }

    /// <summary>
    /// The get or create vertical alignment.
    /// </summary>
    /// <param name="alignment2DVerticalType">The types.</param>
    /// <param name="converter">The <see cref="Converter"/></param>
    /// <returns>The <see cref="IVerticalAlignment"/>.</returns>
    private IVerticalAlignment GetOrCreateVerticalAlignment(Alignment2DVerticalType alignment2DVerticalType, Converter converter)
    {
      if (alignment2DVerticalType == null || alignment2DVerticalType.segments == null)
      {
        return null;
      }

      // Zero vertical segments count as no alignment.
      if (alignment2DVerticalType.segments.Length == 0)
      {
        return null;
      }

      if (string.IsNullOrEmpty(alignment2DVerticalType.id))
      {
        // Without an id the vertical alignment is created on every call and never cached.
        return CreateVerticalAlignment(alignment2DVerticalType, converter);
      }


      // Vertical alignments with an id are cached the same way as horizontal ones, so duplicate
      // ids return the first instance even if a different converter is passed.
      return verticalAlignments.GetOrAdd(alignment2DVerticalType.id, id => CreateVerticalAlignment(alignment2DVerticalType, converter));
    }

    #endregion

    #region GetPredefinedRoadElementName

    /// <summary>
    /// The get predefined road element name.
    /// </summary>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    private string GetPredefinedRoadElementName()
    {
      // Try building additional predefined unique name for the road element from the dataSource name and label.
      var predefinedRoadElementName = NumberedNameBuilder.GetNextName(
        ((Alrinor.Sprout.Dom.DataSource)dataSource).Name,
        predefinedRoadElementNames,
        Resources.EntityLabel_RoadElement);

      // Update the predefined road element names.
      predefinedRoadElementNames.Add(predefinedRoadElementName);

      // The name has already been recorded, so the next call builds the next numbered name rather
      // than repeating this one.
      return predefinedRoadElementName;
    }

    #endregion

    #region GetPredefinedRoadName


    /// <summary>
    /// The get predefined road name.
    /// </summary>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    private string GetPredefinedRoadName()
    {
      // Try building additional predefined unique name for the road from the dataSource name and label.
      var predefinedRoadName = NumberedNameBuilder.GetNextName(
        ((Alrinor.Sprout.Dom.DataSource)this.dataSource).Name,
        this.predefinedRoadNames,
        Resources.EntityLabel_Road);

      // Update the predefined road names.
      this.predefinedRoadNames.Add(predefinedRoadName);

      // The name has already been recorded, so the next road gets a different number.
      return predefinedRoadName;
    }
    #endregion

    #region PutAlignments
    /// <summary>
    /// The put alignments.
    /// </summary>
    /// <param name="unit">The unit.</param>
    private void PutAlignments(ICatalogOperationUnit unit)
    {
      // The set starts empty on every call, so names only have to be unique among the alignments
      // of this import.
      var ids = new Alrinor.Sprout.Utility.Collections.StringIdSet();
      foreach (var entry in alignments)
      {
        // Names are made unique before the road check so that alignments belonging to a road also
        // reserve their numbered names.
        var entity = entry.Value;

        // Set new name if required.
        entity.FeatureId = NumberedNameBuilder.GetThisOrNextName(entity.FeatureId.Trim(), ids);
        // Update names already used.
        ids.Add(entity.FeatureId);

        // Alignments that belong to a road are not saved here.
        if (alignmentToRoad.ContainsKey(entity))
        {
          // These entities keep their new names but are not put into the catalog here.
          continue;
        }

        // The alignment is written into the unit for this data source; the third argument is
        // passed as true for every alignment.
        unit.Put(this.dataSource, entity, true);
      }
    }
    #endregion

    #endregion
  }
}
