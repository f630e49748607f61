/*
 * Resolves measurements, level setups and setups to positions in either a local grid or a WGS84
 * Cartesian frame, and adds small lookup helpers for the shape factory. Each resolver reports
 * success through its return value. On a false return, out values may be null or only partly
 * filled. When a technical point cannot give a local-grid position, the code falls back to the
 * measurement's or setup's own position. That position is converted through
 * transformationSetProvider for its data source. The remaining helpers query queryCache for
 * traverse applications and images, and build forward intersections.
 */
#region Namespaces

using System;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Infrastructure;

using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using NLog;

using Image = Alrinor.Sprout.Dom.Imaging.Image;
using System.Linq;

using Alrinor.Sprout.Geomatics.Contracts;


using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Pcl.Graphics;

using Alrinor.Sprout.Graphics.Xna.Geometry;
using Point = Alrinor.Sprout.Geometry.Shapes.Point3;
using Alrinor.Sprout.Pcl;

#endregion

namespace Alrinor.Sprout.Interactivity
	{
	public partial class StyledShapeFactory : IStyledShapeFactory
		{
		/// <summary>
		/// The target must resolve first; if it fails, the source is never examined. The source is
		/// tried through its technical point, then through the measurement's stored position. The
		/// style is read only once both positions exist.
		/// </summary>
		private bool ToLocalGrid(IMeasurement measurement, out IPosition sourcePosition, out ISetupStyle sourceStyle,
			out IPosition targetPosition)
			{
			// Set before any return so that every false result leaves the style null.
			sourceStyle = null;

			if (!ToLocalGrid(measurement.TargetTechnicalPoint(), out targetPosition))
				{
				sourcePosition = null;
				return false;
				}

			var tp = measurement.SourceTechnicalPoint();

			if (!ToLocalGrid(tp, out sourcePosition))
				{
				// Fallback when the source technical point has no local-grid position: use the
				// measurement's raw source position instead.
				sourcePosition = measurement.SourcePosition();

				if (sourcePosition == null)
					return false;

				if (!sourcePosition.IsLocalGrid())
					{
					// A position in another frame goes through the transformation set of the
					// measurement's data source; a null local-grid result counts as failure.
					sourcePosition =
						transformationSetProvider.Convert(measurement.SourceDataSource(), sourcePosition)
							.LocalGridPosition;

					if (sourcePosition == null)
						return false;
					}
				}

			sourceStyle = measurement.SourceStyle();
			return true;
			}

		/// <summary>
		/// The start comes from the first BacksightOne measurement's target point, and the end from
		/// the first ForesightOne's. The method returns true only when both resolve.
		/// </summary>
		private bool ToLocalGrid(ILevelSetup levelSetup, out IPosition startPosition, out IPosition endPosition)
			{
			startPosition = null;
			endPosition = null;

			if (levelSetup == null)
				return false;

			if (levelSetup.Measurements.Count == 0)
				return false;

			// Only the first measurement of this kind is used; any further ones of the same kind
			// are ignored.
			var beginningSetup = levelSetup.Measurements.FirstOrDefault(m => m.Kind == Alrinor.Sprout.Dom.Level.LevelMeasurementKind.BacksightOne);

			if (beginningSetup == null)
				return false;

			var startStation = beginningSetup.TargetTechnicalPoint();

			if (!ToLocalGrid(startStation, out startPosition))
				{
				startPosition = null;
				return false;
				}

			var groundMeasurement = levelSetup.Measurements.FirstOrDefault(m => m.Kind == Alrinor.Sprout.Dom.Level.LevelMeasurementKind.ForesightOne);

			if (groundMeasurement == null)
				return false;

			var endStation = groundMeasurement.TargetTechnicalPoint();

			if (ToLocalGrid(endStation, out endPosition))
				return true;

			endPosition = null;
			return false;
			}

		/// <summary>
		/// A position that is already WGS84 Cartesian is returned unchanged, without any
		/// conversion.
		/// </summary>
		private bool ToWGS84Cartesian(ISetup setup, out IPosition wgs84CartesianPosition)
			{
			if (setup == null)
				{
				wgs84CartesianPosition = null;
				return false;
				}

			wgs84CartesianPosition = setup.SourcePosition();

			if (wgs84CartesianPosition.IsWGS84Cartesian())
				return true;

			// Otherwise the setup's own position is converted through the transformation set of its
			// data source.
			wgs84CartesianPosition = transformationSetProvider.Convert(setup.SourceDataSource(), wgs84CartesianPosition).WGS84CartesianPosition;

			return wgs84CartesianPosition != null;
			}

			private bool HasTraverseApplication(TPSInstrumentSetup s) { return queryCache.TPSInstrumentSetupToTPSTraverseApplication[s].Count > 0; }

			private bool IsTraverseMeasurement(MeasurementEntity m)
			{

				// A measurement with no TPS instrument setup, or one not implementing
				// ITPSInstrumentSetup, counts as not part of a traverse.
				var tps = m.TPSInstrumentSetup() as ITPSInstrumentSetup;

				return tps != null && queryCache.TPSInstrumentSetupToTPSTraverseApplication[tps].Count > 0;

			}
			private bool HasImages(TPSInstrumentSetup s) { return queryCache.EntityToImage[s].Any(); }

			/// <summary>
			/// The Lazy wrapper delays reading transformationSetProvider until the intersection
			/// first asks for its Value.
			/// </summary>
			private ForwardIntersection CreateForwardIntersection() { return new ForwardIntersection(new Lazy<ITransformationSetProvider>(GetTransformationSetProvider), 1);}

			private ITransformationSetProvider GetTransformationSetProvider() {return transformationSetProvider;}
		}
	}
