/*
 * Turns one area feature into KML parts: a typed data record of its attributes, measurements and
 * style, extra name/value data for code attributes and images, and HTML balloon text that lays
 * those fields out by category. GetSchemaData fills the record, tagging each value with a field
 * name from KmlFields, and the balloon builders refer to the same field names through
 * PropertyDefinition entries. GetSharedPropertyCategories is the common layout, used as-is by the
 * shared balloon and extended per area by the inline one. The instance members read two fields, a
 * folder path used for icon and image paths and the SharpKml schema whose id every record points
 * to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.UI;
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using SharpKml.Base;
using SharpKml.Dom;
using Resources = Alrinor.Sprout.Data.Kml.Properties.Resources;

namespace Alrinor.Sprout.Data.Kml.Export
{
	internal sealed class AreaSchema
	{
		/// <summary>
		/// Used as the Id of the shared balloon style, so this value must stay the same for
		/// anything that refers to that style by id.
		/// </summary>
		internal static string AreaBallonStyleId
		{
			get { return "BallonTextColorDarkGray"; }
		}

		internal static string AreaType
		{
			get { return "Area"; }
		}

		internal static string AreaTypeId
		{
			get { return "FeatureArea"; }
		}

		/// <summary>
		/// Held as object but read through "as string"; if it is not a string, Path.Combine
		/// receives null and throws ArgumentNullException in GetCustomData and GetSchemaData.
		/// </summary>
		private readonly object path;

		/// <summary>
		/// Cast to SharpKml.Dom.Schema on every read, so any other type here makes Schema,
		/// SchemaUrl and GetSchemaData throw InvalidCastException.
		/// </summary>
		private readonly object schema;

		internal SharpKml.Dom.Schema Schema
		{
			get { return (SharpKml.Dom.Schema)this.schema; }
		}

		/// <summary>
		/// The schema id is used directly as a relative URI for each SchemaData, so it must be a
		/// valid relative URI string.
		/// </summary>
		internal string SchemaUrl
		{
			get { return ((SharpKml.Dom.Schema)this.schema).Id; }
		}

		/// <summary>
		/// Carries no Id, so the style belongs to one area; its text adds that area's code
		/// attribute rows and image categories to the shared layout.
		/// </summary>
		internal static BalloonStyle GetInlineBalloonStyle(object area, object querycache)
		{
			return new BalloonStyle()
				   {
					   Text = GetInlineBalloonStyleText(area, querycache)
				   };
		}

		/// <summary>
		/// Has a fixed Id and only the shared categories, so one instance can serve every area; the
		/// background is opaque (alpha 255) gray with each color channel 162.
		/// </summary>
		internal static BalloonStyle GetSharedBalloonStyle()
		{
			return new BalloonStyle()
				   {
					   Id = AreaBallonStyleId,
					   BackgroundColor = new Color32(255, 162, 162, 162),
					   Text = GetSharedBalloonStyleText()
				   };
		}

		/// <summary>
		/// Output names match the inline balloon rows: each code attribute becomes
		/// SimpleFieldCodeAttribute plus its key, e.g. key "Owner" yields that prefix plus "Owner",
		/// with "Owner" as display name.
		/// </summary>
		internal IEnumerable<SharpKml.Dom.Data> GetCustomData(IArea area, DataContext dataContext)
		{
			IQueryCache queryCache = dataContext.QueryCache;

			var data = new List<SharpKml.Dom.Data>();

			// Only the first code instance is read; later instances add no data, and a null
			// attribute value gives a Data with a null Value.
			if (area.CodeInstances != null)
			{
				IDictionary<string, object> codeAttributes = null;
				var codeInstance = area.CodeInstances.FirstOrDefault();
				if (codeInstance != null) codeAttributes = codeInstance.Attributes;
				if (codeAttributes != null)
				{
					data.AddRange(codeAttributes.Select(codeAttribute => new SharpKml.Dom.Data()
																		  {
																			  Name = KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key,
																			  DisplayName = codeAttribute.Key,
																			  Value = (codeAttribute.Value == null ? null : codeAttribute.Value.ToString())
																		  }));
				}
			}

			// The area must be an IEntity for the cast; each image builds its own data against the
			// images subfolder of path, and images that return null are skipped rather than added.
			IEnumerable<IEnumerable<SharpKml.Dom.Data>> imagesData = queryCache.EntityToImage[(IEntity)area].ToList()
							.Select(image => image.CreateData(Path.Combine(path as string, Resources.Category_Images), dataContext))
							.Where(imageData => imageData != null);

			foreach (var imageData in imagesData)
			{
				data.AddRange(imageData);
			}

			return data;
		}

		/// <summary>
		/// Fields are added in a fixed order; unitSettings and the representation provider are
		/// checked before any data is built, so a bad context throws before partial output exists.
		/// </summary>
		internal SchemaData GetSchemaData(IArea area, DataContext dataContext)
		{
			if (area == null) throw new ArgumentNullException("area");
			IUnitSettings unitSettings = dataContext.ProjectSettings.UnitSettings;
			if (unitSettings == null) throw new ArgumentException("dataContext");
			var entityRepresentationProvider = dataContext.EntityRepresentationProvider;
			if (entityRepresentationProvider == null) throw new ArgumentException("dataContext");
			ShapeStyleFactory shapeStyleFactory = dataContext.ShapeStyleFactory;
			EntityRepresentation representation = entityRepresentationProvider.GetRepresentation(area);

			SchemaData result = new SchemaData()
						  {
							  SchemaUrl = new Uri(SchemaUrl, UriKind.Relative)
						  };

			// Label and image key are the two fields that AddEntityRepresentation refers to in
			// both balloon texts.
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldLabel,
							   Text = representation.Label
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldImageKey,
							   Text = AssetsProvider.GetRelativeIconPath(System.IO.Path.Combine(path as string, Resources.Category_Icons), Utilities.GetIcon(representation.ImageKey))
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldAreaId,
							   Text = area.FeatureId
						   });

			var timestamp = area.DateTime;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldDateTime,
							   Text = timestamp.AsDateTime()
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldShapeType,
							   Text = Resources.Area
						   });

			// Code and group stay null when TryGetCodeInfo fails; later fields then fall back to
			// NoCode or the empty-string resource.
			ICode code = null;
			ICodeGroup codeGroup = null;
			if (area.TryGetCodeInfo(dataContext, out var codeInfo))
			{
				code = codeInfo.Code;
				codeGroup = codeInfo.CodeGroup;
			}

			// Precedence, weakest first: the factory's default layer (or the Areas resource
			// without a factory), then the code's layer, then the area's own layer; the default is
			// looked up even when a later rule replaces it.
			string layerName;
			if (dataContext.LayerFactory != null)
			{
				layerName = dataContext.LayerFactory.GetDefaultLayer(area).Name;
			}
			else
			{
				layerName = Resources.Areas;
			}
			if (area.Layer != null)
			{
				layerName = area.Layer.Name;
			}
			else if (code != null && code.Layer != null)
			{
				layerName = code.Layer.Name;
			}
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldLayer,
							   Text = layerName
						   });

			// All elevation, area and perimeter values below come from this one wrapper, built
			// with the context's transformation provider.
			ExtendedArea extendedArea = new ExtendedArea(area, dataContext.TransformationSetProvider, true);

			// Counts only non-null points from the shape; a missing shape gives the empty-string
			// resource rather than "0".
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldPoints,
							   Text = (area.Shape == null ? Resources.EmptyString : ((IShape)area.Shape).QueryPoints().Count(p => p != null).ToString(CultureInfo.InvariantCulture))
						   });

			double maxHeight = extendedArea.MaxElev;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldMaxHeigth,
							   Text = maxHeight.AsDistance(unitSettings)
						   });

			double minHeight = extendedArea.MinElev;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldMinHeigth,
							   Text = minHeight.AsDistance(unitSettings)
						   });

			double area2D = extendedArea.Area2D;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldArea2D,
							   Text = area2D.AsArea(unitSettings)
						   });

			double area3D = extendedArea.Area;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldArea,
							   Text = area3D.AsArea(unitSettings)
						   });

			double perimeter2D = extendedArea.Perimeter2D;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldPerimeter2D,
							   Text = perimeter2D.AsDistance(unitSettings)
						   });

			double perimeter3D = extendedArea.Perimeter;
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldPerimeter,
							   Text = perimeter3D.AsDistance(unitSettings)
						   });

			// GetShapeStyle fills this result by ref, and the stroke, thickness and shading
			// lookups below all depend on it, so it must run first.
			ShapeStyleQueryResult shapeStyleQueryResult = default(ShapeStyleQueryResult);
			shapeStyleFactory.GetShapeStyle(area, ref shapeStyleQueryResult);

			PredefinedLayers layers = (PredefinedLayers)dataContext.PredefinedLayers;
			Alrinor.Sprout.Media.Color predefinedLayerColor = ((Alrinor.Sprout.Dom.Features.ILayer)layers.Area).Style.StrokeColor;
			// The area's own style is resolved against the predefined Area layer's stroke color as
			// the fallback.
			Alrinor.Sprout.Media.Color strokeColor = area.Style.GetStrokeColor(predefinedLayerColor, shapeStyleQueryResult);

			string strokeColorLabel = strokeColor.GetStrokeColorName(shapeStyleQueryResult);
			// Formatted as uppercase hex with no zero padding, so an integral BGR value of 255
			// gives "FF", not "0000FF".
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldStrokeColor,
							   Text = string.Format(CultureInfo.InvariantCulture, "{0:X}", strokeColor.ToBgr())
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldStrokeColorLabel,
							   Text = strokeColorLabel
						   });

			int layerStrokeThickness = ((Alrinor.Sprout.Dom.Features.ILayer)layers.Area).Style.StrokeThickness;
			int strokeThickness = area.Style.GetStrokeThickness(layerStrokeThickness, shapeStyleQueryResult);
			// A resolved thickness of zero is raised to 1, so the label below is never "0".
			if (strokeThickness == 0)
			{
				strokeThickness = 1;
			}
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldThickness,
							   Text = strokeThickness.ToString(CultureInfo.InvariantCulture)
						   });

			// The label is a quarter of the thickness in invariant culture, e.g. 3 gives "0.75"
			// and the zero-raised 1 gives "0.25".
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldThicknessLabel,
							   Text = (strokeThickness * 0.25).ToString(CultureInfo.InvariantCulture)
						   });

			Alrinor.Sprout.Media.Color predefinedShadingColor = ((Alrinor.Sprout.Dom.Features.ILayer)layers.Area).Style.ShadingColor;
			// Resolved the same way as the stroke color, with the Area layer's shading color as
			// the fallback.
			Alrinor.Sprout.Media.Color shadingColor = area.Style.GetShadingColor(predefinedShadingColor, shapeStyleQueryResult);

			string shadingColorLabel = shadingColor.GetShadingColorName(shapeStyleQueryResult);
			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldShadingColor,
							   Text = string.Format(CultureInfo.InvariantCulture, "{0:X}", shadingColor.ToBgr())
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldShadingColorLabel,
							   Text = shadingColorLabel
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldCode,
							   Text = (code == null ? Resources.NoCode : code.Name)
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldCodeDescription,
							   Text = (code == null ? Resources.EmptyString : code.Description)
						   });

			result.AddData(new SimpleData()
						   {
							   Name = KmlFields.SimpleFieldCodeGroup,
							   Text = (codeGroup == null ? Resources.EmptyString : codeGroup.Name)
						   });

			return result;
		}

		/// <summary>
		/// Both arguments are cast without checks, so anything other than an IFeature and an
		/// IQueryCache throws InvalidCastException; the area must also be an IEntity for the image
		/// lookup.
		/// </summary>
		private static string GetInlineBalloonStyleText(object area, object queryCache)
		{
			IFeature feature = (IFeature)area;
			IQueryCache qc = (IQueryCache)queryCache;
			var builder = new StringWriter(CultureInfo.InvariantCulture);
			using (var writer = new HtmlTextWriter(builder))
			{
				// RenderEndTag closes the most recently opened tag, so the Style end call must
				// come before the Head end call.
				writer.RenderBeginTag(HtmlTextWriterTag.Head);
				{
					// Default Styles

					writer.RenderBeginTag(HtmlTextWriterTag.Style);
					{
						writer.AddEmbeddedStyle(Resources.StyleAttribute_Property_Name_Value_Text);
						writer.AddEmbeddedStyle(Resources.ImageSourceAttribute_Name_Value_WindowsIconCurrentUser);
						writer.RenderEndTag();
					}

					writer.RenderEndTag();
				}

				// Body

				writer.RenderBeginTag(HtmlTextWriterTag.Body);
				{
					writer.AddEntityRepresentation(AreaType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

					// A fresh list from GetSharedPropertyCategories is needed because the code
					// category is changed below; reusing a shared instance would carry one area's
					// rows into others.
					List<PropertyCategory> categories = GetSharedPropertyCategories().ToList();

					IDictionary<string, object> codeAttributes = null;
					if (feature.CodeInstances != null && feature.CodeInstances.Any())
					{
						var codeInstance = feature.CodeInstances.FirstOrDefault();
						if (codeInstance != null) codeAttributes = codeInstance.Attributes;
					}

					// Found by name; if no category has the Code name, attribute rows are skipped
					// but the balloon is still built.
					PropertyCategory codeCategory = categories.FirstOrDefault(c => String.Equals(c.Name, Resources.Category_Name_Code));

					if (codeAttributes != null && codeAttributes.Count > 0 && codeCategory != null)
					{
						foreach (var codeAttribute in codeAttributes)
						{
							// Row names use the same prefix as GetCustomData, so each row matches
							// a Data entry of that name; IgnoreOwnerType is set on each of these
							// rows.
							codeCategory.TryAddPropertyDefinition(
								new PropertyDefinition(KmlFields.SimpleFieldCodeAttribute + codeAttribute.Key, new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
								)
								{ IgnoreOwnerType = true });
						}
					}

					// Each image adds its own category after the shared ones, so images appear
					// after Feature, Code and Details in the balloon.
					List<Image> images = qc.EntityToImage[(IEntity)area].ToList();
					if (images.Count > 0) categories.AddRange(images.Select(image => image.CreatePropertyCategory(AreaType)));

					foreach (PropertyCategory category in categories)
					{
						writer.AddPropertyCategory(category);
					}
				}

				// Closes Body; disposing the writer then leaves the complete markup in the
				// StringWriter read on return.
				writer.RenderEndTag();
			}

			return builder.ToString();
		}

		/// <summary>
		/// Same head and body as the inline text, minus the per-area code attribute rows and image
		/// categories, so it needs no area or cache.
		/// </summary>
		private static string GetSharedBalloonStyleText()
		{
			var builder = new StringWriter(CultureInfo.InvariantCulture);
			using (var writer = new HtmlTextWriter(builder))
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Head);
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Style);
					{
						writer.AddEmbeddedStyle(Resources.StyleAttribute_Property_Name_Value_Text);
						writer.AddEmbeddedStyle(Resources.ImageSourceAttribute_Name_Value_WindowsIconCurrentUser);
						writer.RenderEndTag();
					}

					writer.RenderEndTag();
				}

				// Body

				writer.RenderBeginTag(HtmlTextWriterTag.Body);
				{
					writer.AddEntityRepresentation(AreaType, KmlFields.SimpleFieldImageKey, KmlFields.SimpleFieldLabel);

					foreach (PropertyCategory category in GetSharedPropertyCategories())
					{
						writer.AddPropertyCategory(category);
					}
				}
				writer.RenderEndTag();
			}

			return builder.ToString();
		}

		/// <summary>
		/// Three categories: Feature with four rows, Code with three and Details with seven; the
		/// date and numeric measurements are centered, while the other rows, the point count
		/// included, are left-aligned.
		/// </summary>
		private static IEnumerable<PropertyCategory> GetSharedPropertyCategories()
		{
			// A new list and new categories on every call, which lets callers add rows without
			// affecting one another.
			return new List<PropertyCategory>
				   {
					   new PropertyCategory(Resources.Category_Name_Feature, AreaType, new List<PropertyDefinition>()
																								 {
																									 new PropertyDefinition(KmlFields.SimpleFieldAreaId,
																										 new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									 ),
																									 new PropertyDefinition(KmlFields.SimpleFieldDateTime,
																										 new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									 ),
																									 new PropertyDefinition(KmlFields.SimpleFieldShapeType,
																										 new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									 ),
																									 new PropertyDefinition(KmlFields.SimpleFieldLayer,
																										 new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									 )
																								 }
					   ),

					   new PropertyCategory(Resources.Category_Name_Code, AreaType, new List<PropertyDefinition>()
																								{
																									new PropertyDefinition(KmlFields.SimpleFieldCode,
																										new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									),
																									new PropertyDefinition(KmlFields.SimpleFieldCodeDescription,
																										new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									),
																									new PropertyDefinition(KmlFields.SimpleFieldCodeGroup,
																										new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									)
																								}
					   ),

					   new PropertyCategory(Resources.Category_Name_Details, AreaType, new List<PropertyDefinition>()
																								  {
																									  new PropertyDefinition(KmlFields.SimpleFieldPoints,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Left)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldMaxHeigth,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldMinHeigth,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldArea2D,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldArea,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldPerimeter2D,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  ),
																									  new PropertyDefinition(KmlFields.SimpleFieldPerimeter,
																										  new StyleAttribute(HtmlTextWriterStyle.TextAlign, Resources.StyleAttribute_Property_Name_Value_Center)
																									  )
																								  }
					   )
				   };
		}

	}
}
