using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using IContainsLineSegments = Alrinor.Sprout.Geometry.Contracts.IContainsLineSegments;
using Surface = Alrinor.Sprout.Dom.Features.Surface;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        /// Returns null for any shape that is not a TIN or quad mesh with more than three vertices
        /// and at least one face.
        /// </summary>
        private Definition CreateSurfaceDefinition(IShape shape)
        {
            var mesh = shape as IMesh;
            if (mesh == null)
            {
                return null;
            }

            var tinMesh = mesh as TinMesh;
            if (tinMesh != null)
            {
                // A TIN with three or fewer vertices or no faces yields no definition, so a lone
                // triangle is never exported as a surface.
                if (tinMesh.Vertices.Count <= 3 || tinMesh.Faces.Count <= 0)
                {
                    return null;
                }

                // Point ids are one-based and formatted with the invariant culture, so vertex 0
                // becomes "1"; faces refer to vertices by these ids.
                var tinPnts = new List<P>();
                for (var i = 0; i < tinMesh.Vertices.Count; i++)
                {
                    tinPnts.Add(
                        this.CreateVertex((i + 1).ToString(CultureInfo.InvariantCulture), tinMesh.Vertices[i]));
                }

                var tinSurfDef = new Definition();
                tinSurfDef.surfType = surfTypeEnum.TIN;
                tinSurfDef.Pnts = tinPnts.ToArray();

                var tinFaces = new List<F>();
                for (var i = 0; i < tinMesh.Faces.Count; i++)
                {
#if OTHER_DOMAIN_VERSION
                    tinFaces.Add(tinMesh.Faces[i].ToF());
#endif
                }

                tinSurfDef.Faces = new[]
                {
                    new Faces
                    {
                        F = tinFaces.ToArray()
                    }
                };
                return tinSurfDef;
            }

            var quadMesh = mesh as QuadMesh;
            // Unlike the TIN branch, a quad mesh with three or fewer vertices falls through to the
            // final return null instead of returning here.
            if (quadMesh != null && quadMesh.Vertices.Count > 3)
            {
                // The face check uses FaceCount while the loop below walks Faces.Count.
                if (quadMesh.FaceCount <= 0)
                {
                    return null;
                }

                var gridPnts = new List<P>();
                for (var i = 0; i < quadMesh.Vertices.Count; i++)
                {
                    gridPnts.Add(
                        this.CreateVertex((i + 1).ToString(CultureInfo.InvariantCulture), quadMesh.Vertices[i]));
                }

                var gridSurfDef = new Definition();
                gridSurfDef.surfType = surfTypeEnum.grid;
                gridSurfDef.Pnts = gridPnts.ToArray();

                var gridFaces = new List<F>();
                for (var i = 0; i < quadMesh.Faces.Count; i++)
                {
#if OTHER_DOMAIN_VERSION
                    gridFaces.Add(quadMesh.Faces[i].ToF());
#endif
                }

                gridSurfDef.Faces = new[]
                {
                    new Faces
                    {
                        F = gridFaces.ToArray(),
                    }
                };
                return gridSurfDef;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the surface is null or when boundaries, breaklines and contours all
        /// produce nothing, so no empty SourceData element is written.
        /// </summary>
        private SourceData CreateSurfaceSourceData(Surface surface)
        {
            if (surface == null)
            {
                return null;
            }

            var data = new List<object>
                {
                    CreateBoundaries(surface.Boundaries),
                    CreateBreakLines(surface.Breaklines),
                };

            // Contours are exported when the whole surface is included, or when only the contour
            // member of this surface is referenced through the data context.
            if (this.DataContext.IsIncluded(surface)
                || this.DataContext.IsIncluded(
                    (IObjectReference)ObjectReference.Create<Surface, IContour>(surface, x => x.Contours[0])))
            {
                var lines = new List<ICurve>();
#if OTHER_DOMAIN_VERSION
                surface.Contours.ForEach(x => lines.Add(x));
#endif
                if (lines.Any())
                {
                    data.Add(CreateContours(lines));
                }
            }

            // CreateBoundaries, CreateBreakLines and CreateContours may yield null; those entries
            // are removed before counting.
            var res = data.WhereNotNull().ToArray();
            if (res.Length == 0)
            {
                return null;
            }

            var sourceData = new SourceData();
            sourceData.Items = res;
            return sourceData;
        }

        /// <summary>
        /// Returns null, logging a warning, when either end point is missing or a tangent is
        /// invalid.
        /// </summary>
        private Spiral CreateTransitionCurve(
            TransitionCurve transitionCurve,
            spiralType spiralType)
        {
            if (transitionCurve == null)
            {
                return null;
            }

            var startPoint = transitionCurve.GetStartPoint();
            var endPoint = transitionCurve.GetEndPoint();
            if (startPoint == null || endPoint == null)
            {
                LandXmlFileExport.Logger.Warn(nameof(transitionCurve), transitionCurve);
                return null;
            }

            var startType = this.CreatePointType(startPoint);
            var endType = this.CreatePointType(endPoint);
            var tangentIn = transitionCurve.GetTangentIn();
            var tangentOut = transitionCurve.GetTangentOut();
            // A NaN tangent length would make the tangent intersection undefined, so the spiral is
            // dropped with a warning instead of writing a meaningless PI point.
            if (double.IsNaN(tangentIn.Length()) || double.IsNaN(tangentOut.Length()))
            {
                LandXmlFileExport.Logger.Warn(
                    "Invalid tangents of transition curve {0}: {1}, {2}",
                    transitionCurve,
                    tangentIn,
                    tangentOut);
                return null;
            }

            // The PI is where the incoming and outgoing tangents meet; it is written between Start
            // and End, and the two lists below must keep the same order so each point pairs with
            // its element name.
            var piPoint = new PointType
                          {
#if OTHER_DOMAIN_VERSION
                              Text = this.DataContext.ToUnitDesignator(
                                  GetTangentIntersection(startPoint, tangentIn, endPoint, tangentOut),
                                  this.LinearUnit)
#endif
                          };
            var types = new List<PointType>
                        {
                            startType,
                            piPoint,
                            endType
                        };
            var transitionCurveTypes = new List<ItemsChoiceType1>
                                       {
                                           ItemsChoiceType1.Start,
                                           ItemsChoiceType1.PI,
                                           ItemsChoiceType1.End,
                                       };
            // Infinite station and radius values are passed through unconverted, so an infinite
            // radius (a straight end of the spiral) stays infinite rather than going through unit
            // conversion.
            var spiral = new Spiral
                         {
                             spiType = spiralType,
#if OTHER_DOMAIN_VERSION
                             length = transitionCurve.GetArcLength().ToDistanceInUnit(this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                             staStart = double.IsInfinity(transitionCurve.StartStation)
                                 ? transitionCurve.StartStation
                                 : transitionCurve.StartStation.ToDistanceInUnit(this.LinearUnit),
#endif
                             radStart = double.IsInfinity(transitionCurve.RadiusIn)
                                 ? transitionCurve.RadiusIn
                                 : transitionCurve.RadiusIn.ToDistanceInUnit(this.LinearUnit),
                             radiusEnd = double.IsInfinity(transitionCurve.RadiusOut)
                                 ? transitionCurve.RadiusOut
                                 : transitionCurve.RadiusOut.ToDistanceInUnit(this.LinearUnit),
#if OTHER_DOMAIN_VERSION
                             rot = transitionCurve.TurnDirection
                                 ? clockwise.ccw
                                 : clockwise.cw,
#endif
                             Items = types.ToArray(),
                             ItemsElementName = transitionCurveTypes.ToArray()
                         };
            return spiral;
        }

        /// <summary>
        /// Returns null for a null point. When the point is a technical point with a unique id,
        /// that id is written as the name; otherwise only the id and coordinates are written.
        /// </summary>
        private P CreateVertex(string identificator, IPoint3 point)
        {
            if (point == null)
            {
                return null;
            }

            var technicalPoint = point as ITechnicalPoint;
            if (this.TryGetUniqueId(ref technicalPoint, out var technicalPointId))
            {
                return new P
                {
                    id = identificator,
                    name = technicalPointId,
#if OTHER_DOMAIN_VERSION
                    Text = this.DataContext.ToUnitDesignator(point, this.LinearUnit),
#endif
                };
            }

            return new P
            {
                id = identificator,
#if OTHER_DOMAIN_VERSION
                Text = this.DataContext.ToUnitDesignator(point, this.LinearUnit),
#endif
            };
        }

        /// <summary>
        /// Reports whether a feature with the same id and description was already written to the
        /// matching collection: meshes are looked up among surfaces, triangle shapes among parcels,
        /// and line-segment shapes among plan features.
        /// </summary>
        private bool TryGetFeature(IFeature feature)
        {
            // A feature without an id is always treated as not yet exported.
#if OTHER_DOMAIN_VERSION
            if (string.IsNullOrEmpty(feature.Id))
            {
                return false;
            }
#endif

            // Order matters: the mesh test comes first, so a shape matching several interfaces is
            // only looked up among surfaces.
            if (feature.Shape is IMesh)
            {
#if OTHER_DOMAIN_VERSION
                return this.LandXmlItems.OfType<Surfaces>().Where(x => x.Surface != null)
                    .SelectMany(x => x.Surface).Any(x => x.name == feature.Id && x.desc == feature.Description);
#endif
            }

            if (feature.Shape is IContainsTriangles)
            {
#if OTHER_DOMAIN_VERSION
                return this.LandXmlItems.OfType<Parcels>().Where(x => x.Parcel != null)
                    .SelectMany(x => x.Parcel).Any(x => x.name == feature.Id && x.desc == feature.Description);
#endif
            }

            if (feature.Shape is IContainsLineSegments)
            {
#if OTHER_DOMAIN_VERSION
                return this.LandXmlItems.OfType<PlanFeatures>().Where(x => x.PlanFeature != null)
                    .SelectMany(x => x.PlanFeature).Any(x => x.name == feature.Id && x.desc == feature.Description);
#endif
            }

            return false;
        }
    }
}
