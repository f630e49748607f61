/*
 * Gives points met while walking shapes a stable, uniquely named technical point. NameProvider
 * makes names by pairing a running counter with a template, skipping any name already in its set.
 * PointConvertingVisitor first changes each point's height as the conversion settings ask. It then
 * looks the point up by its coordinates, in a 2D tree for XY points and a 3D tree for the rest. A
 * point not found there becomes a new TechnicalPoint, named through the NameProvider. In replace
 * mode the shapes get the technical points; otherwise they keep the original points and the
 * technical points are only gathered.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity
{
	public abstract partial class LibraryConverter
	{
		internal sealed class NameProvider
		{
			private readonly ISet<string> names;

			private readonly string nameTemplate;

			private readonly CADConversionSettings.ConversionNamingScheme namingScheme;

			/// <summary>
			/// Starts at zero and only ever grows, so a name that is skipped still uses up its
			/// index and later calls never try it again.
			/// </summary>
			private int currentIndex;

			public NameProvider(ISet<string> initialNames, string nameTemplate, CADConversionSettings.ConversionNamingScheme namingScheme)
			{
				// The caller's set is kept by reference, so every name this class hands out is
				// also added to that set.
				names = initialNames;
				this.nameTemplate = nameTemplate;
				this.namingScheme = namingScheme;
			}

			public string GetNextId()
			{
				string result = null;
				if (namingScheme == CADConversionSettings.ConversionNamingScheme.IndexFirst)
				{
					while (result == null)
					{
						// With template "P", this tries "0P", then "1P", and so on, until it finds
						// a name not yet in the set.
						string text = Convert.ToString(currentIndex, CultureInfo.InvariantCulture) + nameTemplate;
						if (!names.Contains(text))
						{
							result = text;
						}
						currentIndex++;
					}
				}
				else
				{
					while (result == null)
					{
						// Same as above, with the index placed after the template.
						string text2 = nameTemplate + Convert.ToString(currentIndex, CultureInfo.InvariantCulture);
						if (!names.Contains(text2))
						{
							result = text2;
						}
						currentIndex++;
					}
				}
				// Recording the name is what stops a later call from giving out the same name
				// again.
				names.Add(result);
				return result;
			}
		}

		internal sealed partial class PointConvertingVisitor : ShapeVisitor
		{
			private readonly CADConversionSettings conversionSettings;

			private readonly ICoordinateReferenceSystem coordinateReferenceSystem;

			private readonly double excludeHeightMaximumError;

			private readonly NameProvider nameProvider;

			private readonly Point3KdTree<TechnicalPoint> newTechnicalPoints3D;

			private readonly Point2KdTree<TechnicalPoint> newTechnicalPoints2D;

			private readonly PointRole pointRole;

			private readonly bool replacePoints;

			private FastLazy<ICollection<TechnicalPoint>> newTechnicalPointsCache;

			public ICollection<TechnicalPoint> NewTechnicalPoints => newTechnicalPointsCache.Value;

			internal Point3 GetProcessedPoint(IPoint3 point)
			{
				Point3 point2 = new Point3(point);
				// For example, with HeightToExclude 0, a Z of 0.0001 that lies within the allowed
				// error is cleared and the point becomes 2D. This happens only in replace mode.
				if (replacePoints && conversionSettings.UseHeightToExclude && (point2.Dimension == DimensionKind.XYZ || point2.Dimension == DimensionKind.Free) && MathPrecision.AlmostEqual(point2.Z, conversionSettings.HeightToExclude, excludeHeightMaximumError))
				{
					point2.Z = double.NaN;
					point2.Dimension = DimensionKind.XY;
				}
				// This runs after the exclusion step, so a height that was just cleared can be
				// filled in with the default height.
				if (conversionSettings.UseDefaultHeight && (point2.Dimension == DimensionKind.XY || double.IsNaN(point2.Z)))
				{
					point2.Z = conversionSettings.DefaultHeight;
					point2.Dimension = DimensionKind.XYZ;
				}
				return point2;
			}

			protected override NURBSpline VisitNURBSpline(NURBSpline nurbSpline)
			{
				// Only the fit points go through the visitor; the control points, weights and
				// knots are passed on unchanged.
				return new NURBSpline(nurbSpline.FitPoints.Select<IPoint3, IPoint3>(VisitPoint), nurbSpline.ControlPoints, nurbSpline.Weights, nurbSpline.KnotVector, nurbSpline.Degree, nurbSpline.IsClosed, nurbSpline.IsPeriodic, nurbSpline.Dimension);
			}

			protected override Arc VisitArc(Arc arc)
			{
				if (arc.Mid != null)
				{
					return base.VisitArc(arc);
				}
				// An arc with no mid point gets one from its line segments: with 5 segments, the
				// start of segment 2 is used.
				List<LineSegment> list = arc.GetLineSegments().ToList();
				IPoint3 mid = list[list.Count / 2].Start;
				IPoint3 start = arc.GetStartPoint();
				IPoint3 end = arc.GetEndPoint();
				return new Arc(VisitPoint(start), VisitPoint(mid), VisitPoint(end), DimensionKind.XYZ);
			}

			protected override IPoint3 VisitPoint(IPoint3 point)
			{
				if (point == null)
				{
					return null;
				}
				// A point that is already technical has been converted before and is returned as
				// it is.
				if (point is TechnicalPoint)
				{
					return point;
				}
				Point3 processedPoint = GetProcessedPoint(point);
				double[] array;
				if (processedPoint.Dimension == DimensionKind.XY)
				{
					array = new double[2] { processedPoint.X, processedPoint.Y };
				}
				else
				{
					array = new double[3] { processedPoint.X, processedPoint.Y, processedPoint.Z };
				}
				double[] coordinates = array;
				KdTree<TechnicalPoint> newTechnicalPoints;
				if (processedPoint.Dimension == DimensionKind.XY)
				{
					newTechnicalPoints = newTechnicalPoints2D;
				}
				else
				{
					newTechnicalPoints = newTechnicalPoints3D;
				}
				if (newTechnicalPoints.TryGetValue(coordinates, out var value))
				{
					if (!replacePoints)
					{
						return point;
					}
					return value;
				}
				ICoordinateReferenceSystem coordinateReferenceSystem = this.coordinateReferenceSystem;
				// A 2D point gets a copy of the CRS with its height kind left undefined, so the
				// shared CRS is not changed.
				if (processedPoint.Dimension == DimensionKind.XY && coordinateReferenceSystem.HeightKind != HeightKind.Undefined)
				{
					coordinateReferenceSystem = new CoordinateReferenceSystem(coordinateReferenceSystem)
					{
						HeightKind = HeightKind.Undefined
					};
				}
				TechnicalPoint technicalPoint2 = new TechnicalPoint
				{
					AbstractPoint = new AbstractPoint(nameProvider.GetNextId()),
					Position = new Position(processedPoint)
					{
						CRS = coordinateReferenceSystem
					},
					PointRole = pointRole,
					DateTime = DateTime.Now,
					DataSource = DataSource.UserEntered
				};
				value = technicalPoint2;
				newTechnicalPoints.Add(coordinates, technicalPoint2);
				// The new point is registered even when not replacing, so it still shows up in
				// NewTechnicalPoints.
				if (!replacePoints)
				{
					return point;
				}
				return value;
			}

			private ICollection<TechnicalPoint> CollectNewTechnicalPoints()
			{
				// 3D points come first, then 2D points, each group in the order its tree gives.
				return newTechnicalPoints3D.Values.Concat(newTechnicalPoints2D.Values).ToList();
			}
		}
	}
}
