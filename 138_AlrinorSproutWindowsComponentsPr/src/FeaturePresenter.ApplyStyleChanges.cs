using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Controls.Telerik;
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>, IHandle
	{
		/// <summary>
		/// Pushes the panel's selector choices for stroke colour, shading, thickness and line
		/// pattern onto the feature's style picker and style. Contour styling is applied first,
		/// whatever the state of the view model or document.
		/// </summary>
		private void ApplyStyleChanges()
		{
			this.ApplyContourStyleChanges();
#if OTHER_DOMAIN_VERSION
			if (this.featureViewModel == null || this.Document == null)
			{
				return;
			}
#endif
			// With a style picker already present, every source is written directly. Without one,
			// the picker is created only when some selection differs from what the shape style
			// factory reports, so an unchanged feature gets no picker of its own.
			if (this.featureViewModel.StylePicker != null)
			{
				if (Equals(this.featureViewModel.StrokeColorValueSource, SelectorValueSource.Inherited))
				{
					this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Inherited;
				}
				else if (Equals(this.featureViewModel.StrokeColorValueSource, SelectorValueSource.Default))
				{
					this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Default;
				}
				else
				{
					this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Value;
					// An explicit value needs a style object to hold it; Inherited and Default
					// only set the source flag and leave any existing style values in place.
					this.EnsureStyleCreated();
					this.featureViewModel.Style.StrokeColor = this.featureViewModel.SelectedStrokeColor;
				}
				if (this.hasShading)
				{
					if (Equals(this.featureViewModel.ShadingColorValueSource, SelectorValueSource.Inherited))
					{
						this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Inherited;
					}
					else if (Equals(this.featureViewModel.ShadingColorValueSource, SelectorValueSource.Default))
					{
						this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Default;
					}
					else
					{
						this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Value;
						this.EnsureStyleCreated();
						this.featureViewModel.Style.ShadingColor = this.featureViewModel.SelectedShadingColor;
					}
				}
				else
				{
					// A feature without its own shading follows its stroke colour: the shading
					// source mirrors the stroke source, and an explicit stroke colour is copied
					// into the shading colour.
					this.featureViewModel.StylePicker.ShadingColorSource = this.featureViewModel.StylePicker.StrokeColorSource;
					if (this.featureViewModel.StylePicker.StrokeColorSource == FeatureStyleSource.Value)
					{
						// No EnsureStyleCreated here, because the stroke branch above already
						// created the style whenever the stroke source is Value.
						this.featureViewModel.Style.ShadingColor = this.featureViewModel.Style.StrokeColor;
					}
				}
				if (this.hasStrokeThickness)
				{
					if (Equals(this.featureViewModel.ThicknessValueSource, SelectorValueSource.Inherited))
					{
						this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Inherited;
					}
					else if (Equals(this.featureViewModel.ThicknessValueSource, SelectorValueSource.Default))
					{
						this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Default;
					}
					else
					{
						this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Value;
						this.EnsureStyleCreated();
						this.featureViewModel.Style.StrokeThickness = this.featureViewModel.SelectedThickness;
					}
				}
				if (this.hasStrokeLineStyle)
				{
					if (Equals(this.featureViewModel.LineStyleValueSource, SelectorValueSource.Inherited))
					{
						this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Inherited;
					}
					else if (Equals(this.featureViewModel.LineStyleValueSource, SelectorValueSource.Default))
					{
						this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Default;
					}
					else
					{
						this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Value;
						this.EnsureStyleCreated();
						this.featureViewModel.Style.StrokePattern = this.featureViewModel.SelectedLineStyle;
						// An empty line style name is stored as null, so an empty and a missing
						// name compare the same later.
						this.featureViewModel.Style.LineStyleName = string.IsNullOrEmpty(this.featureViewModel.SelectedLineStyleName) ? null : this.featureViewModel.SelectedLineStyleName;
					}
				}
			}
			else
			{
				// The factory fills in the effective style the feature would get with no picker of
				// its own. Each selection below is compared against that result to decide whether
				// a picker must be created.
				ShapeStyleQueryResult shapeStyle = default(ShapeStyleQueryResult);
#if OTHER_DOMAIN_VERSION
				((ShapeStyleFactory)this.Document.ShapeStyleFactory).GetShapeStyle(this.featureViewModel, ref shapeStyle);
#endif
				if (Equals(this.featureViewModel.StrokeColorValueSource, SelectorValueSource.Inherited))
				{
					if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Inherited)
					{
						// The new picker is seeded with the resolved source. Stroke colour is then
						// overridden, and the other three sources are aligned so they keep
						// resolving as before.
						this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
						this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Inherited;
						this.featureViewModel.StylePicker.ShadingColorSource = shapeStyle.Default.FeatureStyleSource;
						this.featureViewModel.StylePicker.StrokeThicknessSource = shapeStyle.Default.FeatureStyleSource;
						this.featureViewModel.StylePicker.StrokePatternSource = shapeStyle.Default.FeatureStyleSource;
					}
				}
				else if (Equals(this.featureViewModel.StrokeColorValueSource, SelectorValueSource.Default))
				{
					if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Default)
					{
						this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
						this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Default;
					}
				}
				else
				{
					Color strokeColor;
					Color selectedStrokeColor = this.featureViewModel.SelectedStrokeColor;
					// With a resolved source of Value, nothing is written when the current stroke
					// colour already equals the selection.
					if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Value || this.featureViewModel.Style == null || !(strokeColor = this.featureViewModel.Style.StrokeColor).Equals(selectedStrokeColor))
					{
						this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
						// The picker is created before the style, and both exist before any value
						// is assigned, since the assignments dereference them.
						this.EnsureStyleCreated();
						this.featureViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Value;
						this.featureViewModel.Style.StrokeColor = selectedStrokeColor;
					}
				}
				if (this.hasShading)
				{
					if (Equals(this.featureViewModel.ShadingColorValueSource, SelectorValueSource.Inherited))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Inherited)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Inherited;
						}
					}
					else if (Equals(this.featureViewModel.ShadingColorValueSource, SelectorValueSource.Default))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Default)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Default;
						}
					}
					else
					{
						Color shadingColor;
						Color selectedShadingColor = this.featureViewModel.SelectedShadingColor;
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Value || this.featureViewModel.Style == null || !(shadingColor = this.featureViewModel.Style.ShadingColor).Equals(selectedShadingColor))
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.EnsureStyleCreated();
							this.featureViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Value;
							this.featureViewModel.Style.ShadingColor = selectedShadingColor;
						}
					}
				}
				else if (this.featureViewModel.StylePicker != null)
				{
					this.featureViewModel.StylePicker.ShadingColorSource = this.featureViewModel.StylePicker.StrokeColorSource;
					if (this.featureViewModel.StylePicker.StrokeColorSource == FeatureStyleSource.Value)
					{
						// Here, unlike the branch with an existing picker, the style may not exist
						// yet even though the stroke source is Value, because the stroke branch
						// can skip EnsureStyleCreated when nothing changed. It is therefore
						// ensured before copying.
						this.EnsureStyleCreated();
						this.featureViewModel.Style.ShadingColor = this.featureViewModel.Style.StrokeColor;
					}
				}
				if (this.hasStrokeThickness)
				{
					if (Equals(this.featureViewModel.ThicknessValueSource, SelectorValueSource.Inherited))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Inherited)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Inherited;
						}
					}
					else if (Equals(this.featureViewModel.ThicknessValueSource, SelectorValueSource.Default))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Default)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Default;
						}
					}
					else if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Value || this.featureViewModel.Style == null || !this.featureViewModel.Style.StrokeThickness.Equals(this.featureViewModel.SelectedThickness))
					{
						this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
						this.EnsureStyleCreated();
						this.featureViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Value;
						this.featureViewModel.Style.StrokeThickness = this.featureViewModel.SelectedThickness;
					}
				}
				if (this.hasStrokeLineStyle)
				{
					if (Equals(this.featureViewModel.LineStyleValueSource, SelectorValueSource.Inherited))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Inherited)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Inherited;
						}
					}
					else if (Equals(this.featureViewModel.LineStyleValueSource, SelectorValueSource.Default))
					{
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Default)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Default;
						}
					}
					else
					{
						bool lineStyleChanged;
						if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Value)
						{
							lineStyleChanged = true;
						}
						else
						{
							// The style may be null here, which counts as a change. The pattern is
							// compared first, and the name is checked only when the patterns are
							// equal.
							IFeatureStyle style = ((IFeature)this.featureViewModel).Style;
							lineStyleChanged = style == null || !style.StrokePattern.Equals(this.featureViewModel.SelectedLineStyle);
							if (!lineStyleChanged)
							{
								string lineStyleName = this.featureViewModel.Style != null ? this.featureViewModel.Style.LineStyleName : null;
								// string.Equals treats two nulls as equal, so a stored null name
								// matches a null selection.
								lineStyleChanged = !string.Equals(lineStyleName, this.featureViewModel.SelectedLineStyleName);
							}
						}
						if (lineStyleChanged)
						{
							this.EnsureStylePickerCreated(shapeStyle.Default.FeatureStyleSource);
							this.EnsureStyleCreated();
							this.featureViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Value;
							this.featureViewModel.Style.StrokePattern = this.featureViewModel.SelectedLineStyle;
							this.featureViewModel.Style.LineStyleName = string.IsNullOrEmpty(this.featureViewModel.SelectedLineStyleName) ? null : this.featureViewModel.SelectedLineStyleName;
						}
					}
				}
			}
			// The schema's mode is kept equal to the surface's colour mode. A schema is created
			// only when none exists and the mode is ColorSchema; in any other mode with no schema,
			// nothing is allocated.
			SurfaceViewModel surfaceViewModel = this.featureViewModel as SurfaceViewModel;
			if (surfaceViewModel != null)
			{
#if OTHER_DOMAIN_VERSION
				SurfaceColorSchema colorSchema = surfaceViewModel.SurfaceColorSchema;
#endif
#if OTHER_DOMAIN_VERSION
				if (colorSchema != null)
				{
#if OTHER_DOMAIN_VERSION
					colorSchema.Mode = surfaceViewModel.SurfaceColorMode;
#endif
				}
				else if (surfaceViewModel.SurfaceColorMode == SurfaceColorMode.ColorSchema)
				{
					SurfaceColorSchema surfaceColorSchema = new SurfaceColorSchema();
#if OTHER_DOMAIN_VERSION
					surfaceColorSchema.Mode = surfaceViewModel.SurfaceColorMode;
#endif
#if OTHER_DOMAIN_VERSION
					surfaceViewModel.SurfaceColorSchema = surfaceColorSchema;
#endif
				}
#endif
			}
		}
	}
}
