/*
 * Picks the layer an entity is drawn on. GetLayer tries a private layer named from the entity id,
 * then a layer taken from fixated proto primitives, then a default layer, and reports through
 * LayerSource which step won. The GetDefaultLayer overloads choose or add a layer by a default
 * name, and the technical point overload delegates to the overload of the first related feature,
 * measurement or setup.
 */
namespace Alrinor.Sprout.Dom.Utility
{
	using System;
	using System.Globalization;
	using System.Linq;
	using Alrinor.Sprout.Dom.Bounds;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Primitives;
	using Alrinor.Sprout.Dom.Tps;
	using Properties;

	public static class LayerFactory
	{
		public static ILayer GetDefaultLayer(IFeature feature)
		{
			// The app state comes from the feature's first abstract point, so First throws when
			// the feature has no points.
			var appState = feature.AbstractPoints.First().AppState;
			var layerName = Defaults.DefaultFeatureLayerName;

			// Try to find a suitable layer
			var customLayer = appState.Layers
				.FirstOrDefault(layer =>
					layer.IsVisibilityImmutable == false && string.Equals(
						layer.Name,
						layerName,
						StringComparison.CurrentCultureIgnoreCase));
			// A match needs a layer whose visibility is not immutable and whose name equals the
			// default name case-insensitively. A locked layer with that name is skipped, and
			// AddLayer is called instead.
			if (customLayer != null)
			{
				return customLayer;
			}

			// If no suitable layer found, then create a new one
			return appState.Layers.AddLayer(layerName);
		}

		public static ILayer GetDefaultLayer(IAbstractPoint abstractPoint)
		{
			// No existing layer is searched here. The georeferencing name goes straight to
			// AddLayer.
			return abstractPoint.AppState.Layers.AddLayer(
				Defaults.DefaultGeoreferencingLayerName);
		}

		public static ILayer GetDefaultLayer(ITPSMeasurement technicalPoint)
		{
			// The cast makes the compiler choose the ITechnicalPoint overload instead of calling
			// this one again.
			return GetDefaultLayer((ITechnicalPoint)technicalPoint);
		}

		public static ILayer GetDefaultLayer(IMeasurement measurement)
		{
			return measurement.AppState.Layers.AddLayer(
				Defaults.DefaultMeasurementLayerName);
		}

		public static ILayer GetDefaultLayer(ITechnicalPoint technicalPoint)
		{
			var appState = technicalPoint.AppState;

			// Priority order is the first feature, then the first referenced measurement, then the
			// first setup. Without any of these, the point falls back to the georeferencing
			// default. Measurement and setup ids resolve through the point's app state.
			return technicalPoint.Features.Any()
				? GetDefaultLayer(technicalPoint.FirstFeature)
				: technicalPoint.Measurements.Any()
					? GetDefaultLayer(appState.Measurements.GetById(technicalPoint.Measurements.First()))
					: technicalPoint.Setups.Any()
						? GetDefaultLayer(appState.Setups.GetById(technicalPoint.Setups.First()))
						: GetDefaultLayer(
							(IAbstractPoint)technicalPoint);
		}

		public static ILayer GetLayer(IFeature feature, out LayerSource layerSource)
		{
			var appState = feature.AbstractPoints.First().AppState;

			// Try to find a private layer of the feature itself
			var privateLayerName = string.Format(CultureInfo.InvariantCulture, Defaults.PrivateFeatureLayerFormat, feature.Id);
			// A private layer must have immutable visibility and not be maintained. Its name comes
			// from the id through the format in invariant culture and is compared
			// case-insensitively.
			var privateLayer = appState.Layers
				.Where(layer => layer.IsVisibilityImmutable && !layer.IsMaintained)
				.FirstOrDefault(layer => string.Equals(layer.Name, privateLayerName, StringComparison.CurrentCultureIgnoreCase));
			if (privateLayer != null)
			{
				layerSource = LayerSource.Private;
				return privateLayer;
			}

			// Try to find a suitable layer from one of the points
			var fixedLayer = feature.Geometry.Primitives
				.OfType<ProtoPrimitive>()
				.Select(protoPrimitive => protoPrimitive.Fixate(feature))
				.Where(primitive => primitive.Layer != null)
				.Select(primitive => primitive.Layer)
				.FirstOrDefault();
			// Fixate runs lazily, only until the first primitive that has a layer, so later proto
			// primitives are never fixated.
			if (fixedLayer != null)
			{
				layerSource = LayerSource.Skeleton;
				return fixedLayer;
			}

			// Finally use the the default layer for the feature instance
			layerSource = LayerSource.Const;
			// Const marks that the feature default was used, which may have added a new layer.
			return GetDefaultLayer(feature);
		}

		public static ILayer GetLayer(IAbstractPoint abstractPoint, out LayerSource layerSource)
		{
			var appState = abstractPoint.AppState;
			var technicalPoint = abstractPoint as ITechnicalPoint;

			// Try to find a private layer of the point itself
			var privateLayerName = string.Format(CultureInfo.InvariantCulture, Defaults.PrivateAbstractPointLayerFormat, abstractPoint.Id);
			var privateLayer = appState.Layers
				.Where(layer => layer.IsVisibilityImmutable && !layer.IsMaintained)
				.FirstOrDefault(layer => string.Equals(layer.Name, privateLayerName, StringComparison.CurrentCultureIgnoreCase));
			if (privateLayer != null)
			{
				// Derived primary technical points report High even when their layer is private.
				layerSource = technicalPoint != null && technicalPoint.IsDerivedPrimary
					? LayerSource.High : LayerSource.Private;
				return privateLayer;
			}

			// Try to take the layer of the feature we belong to first, measurement last
			if (technicalPoint != null)
			{
				// Try source features
				var features = technicalPoint.Features.Select(appState.Features.GetById);
				// Features are tried in the point's id order. Each one contributes its first
				// primitive layer, and the first feature that has any layer wins.
				var fixedLayer = features
					.Select(feature => feature.Geometry.Primitives
						.OfType<ProtoPrimitive>()
						.Select(protoPrimitive => protoPrimitive.Fixate(feature))
						.Where(primitive => primitive.Layer != null)
						.Select(primitive => primitive.Layer)
						.FirstOrDefault())
						.Where(layer => layer != null)
						.FirstOrDefault();
				if (fixedLayer != null)
				{
					layerSource = LayerSource.High;
					return fixedLayer;
				}

				// Try measurements
				var measurements = technicalPoint.Measurements.Select(appState.Measurements.GetById);
				// Measurements are consulted only when no feature supplied a layer.
				fixedLayer = measurements
					.Select(measurement => measurement.Geometry.Primitives
						.OfType<ProtoPrimitive>()
						.Select(protoPrimitive => protoPrimitive.Fixate(measurement))
						.Where(primitive => primitive.Layer != null)
						.Select(primitive => primitive.Layer)
						.FirstOrDefault())
						.Where(layer => layer != null)
						.FirstOrDefault();
				if (fixedLayer != null)
				{
					layerSource = LayerSource.High;
					return fixedLayer;
				}
			}

			// Otherwise take the standard layer
			layerSource = technicalPoint != null && technicalPoint.IsDerivedPrimary
				? LayerSource.High : LayerSource.Const;
			// The static type IAbstractPoint selects the georeferencing overload, so even
			// technical points skip the feature, measurement and setup chain here.
			return GetDefaultLayer(abstractPoint);

		}
	}
}
