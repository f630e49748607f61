/*
 * Writes one surface feature to a COLLADA file. TryExportSurface resolves the surface's stroke and
 * shading colors and turns each into an effect and a material. It then converts the surface's
 * local grid shape into a mesh and links geometry, scene node and visual scene through id
 * references before saving. Each mesh has one vertex source, a filled triangle set bound to the
 * shading material and a line set bound to the stroke material, and both sets index the same
 * vertices. Coordinates are written Y first, then X, then Z, and the TIN path stores them relative
 * to the first vertex and a base elevation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Data.Kml.Collada.V14;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Workspace;
using COLLADA = Alrinor.Sprout.Data.Kml.Collada.V14.COLLADA;
using COLLADAScene = Alrinor.Sprout.Data.Kml.Collada.V14.COLLADAScene;
using LinearUnit = Alrinor.Sprout.Math.Units.LinearUnit;
using Triangle = Alrinor.Sprout.Geometry.Shapes.Triangle;

namespace Alrinor.Sprout.Data.Kml.Export
{
  internal abstract partial class ColladaFileExport
  {
    /// <summary>
    /// Returns false, and writes nothing, when the surface has no local grid shape or that shape is
    /// not a TinMesh (CreateMesh then yields null). It returns true after saving. Arguments are
    /// typed object and cast where they are used, so a fileName or featureId that is not a string,
    /// or a dataContext that is not a DataContext, throws an InvalidCastException instead of
    /// returning false.
    /// </summary>
    internal static bool TryExportSurface(object surface, object dataContext, object featureId, object fileName)
    {
      if (surface == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(642));
      if (dataContext == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(660));
      if (string.IsNullOrEmpty((string) fileName))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(686));
      // The asset header carries the contributor, timestamps, the Z up axis and meter units; see
      // CreateAsset.
      COLLADA collada = new COLLADA
      {
        version = VersionType.Item141,
        asset = CreateAsset(dataContext)
      };
      // Both color lookups below receive the feature's own style, the predefined surface layer's
      // style color and this query result; how they are combined is decided inside the extension
      // methods.
      ShapeStyleQueryResult shapeStyleQueryResult;
      ((ShapeStyleFactory) ((DataContext) dataContext).ShapeStyleFactory).GetShapeStyle((IFeature) surface, out shapeStyleQueryResult);
      Color color1 = Base.Extensions.GetStrokeColor(((IFeature) surface).Style, ((ILayer) ((DataContext) dataContext).PredefinedLayers.Surface).Style.StrokeColor, shapeStyleQueryResult);
      Color color2 = Base.Extensions.GetShadingColor(((IFeature) surface).Style, ((ILayer) ((DataContext) dataContext).PredefinedLayers.Surface).Style.ShadingColor, shapeStyleQueryResult);
      // Effects and materials are built before the shape check below, so an early false return
      // just discards them.
      effect effect1 = (effect) ColladaFileExport.CreateEffect(color1);
      effect effect2 = (effect) ColladaFileExport.CreateEffect(color2);
      library_effects libraryEffects = new library_effects();
      // The effect array and the material array use the same order: stroke first, shading second.
      libraryEffects.effect = new effect[2]
      {
        effect1,
        effect2
      };
      // The material id is formed only from color components, so if the stroke and shading colors
      // match, both materials get the same id.
      material material1 = ColladaFileExport.CreateMaterial(color1);
      material material2 = ColladaFileExport.CreateMaterial(color2);
      library_materials libraryMaterials = new library_materials();
      libraryMaterials.material = new material[2]
      {
        material1,
        material2
      };
      // ExtendedSurface supplies both the local grid shape and MinElev, using the data context's
      // transformation sets and query cache.
      ExtendedSurface extendedSurface = new ExtendedSurface((ISurface) surface, ((DataContext) dataContext).TransformationSetProvider, (IQueryCache) ((DataContext) dataContext).QueryCache);
      IFace face = extendedSurface.LocalGridShape.Value;
      if (face == null)
        return false;
      // Removes every occurrence of one literal from the id before it is reused in the derived ids
      // below. A null featureId skips this step, and the concatenations then produce just the
      // suffixes.
      if (featureId != null)
        featureId = (object) ((string) featureId).Replace(StaticStringTable.DecryptLiteral(20), string.Empty);
      // MinElev makes CreateFloatArray shift Z by that value; when MinElev is NaN, the first
      // vertex's Z is used instead.
      geometry surfaceGeometry = ColladaFileExport.CreateGeometry((object) ((string) featureId + StaticStringTable.DecryptLiteral(706)), (object) face, (object) material1.id, (object) material2.id, extendedSurface.MinElev);
      // Item is null when the shape is not a TinMesh, which is reported as a failed export.
      if (surfaceGeometry == null || surfaceGeometry.Item == null)
        return false;
      library_geometries libraryGeometries = new library_geometries();
      libraryGeometries.geometry = new geometry[1]
      {
        surfaceGeometry
      };
      // The scene's name and id both come from the product name plus one fixed suffix; the scene
      // reference at the end points to this id.
      visual_scene visualScene = new visual_scene();
      visualScene.name = ((ApplicationInformation) ((DataContext) dataContext).ApplicationInformation).ProductName + StaticStringTable.DecryptLiteral(728);
      visualScene.id = ((ApplicationInformation) ((DataContext) dataContext).ApplicationInformation).ProductName + StaticStringTable.DecryptLiteral(728);
      // The node id and name take a different suffix from the geometry id, which keeps the node
      // and geometry ids distinct.
      node surfaceNode = new node();
      surfaceNode.id = (string) featureId + StaticStringTable.DecryptLiteral(744);
      surfaceNode.name = (string) featureId + StaticStringTable.DecryptLiteral(744);
      instance_geometry instanceGeometry = new instance_geometry();
      // An internal reference is the shared prefix literal followed by the target id; the same
      // prefix is used for every reference in this file.
      instanceGeometry.url = StaticStringTable.DecryptLiteral(760) + surfaceGeometry.id;
      surfaceNode.instance_geometry = new instance_geometry[1]
      {
        instanceGeometry
      };
      visualScene.node = new node[1]
      {
        surfaceNode
      };
      library_visual_scenes libraryVisualScenes = new library_visual_scenes();
      libraryVisualScenes.visual_scene = new visual_scene[1]
      {
        visualScene
      };
      // The libraries go in the order effects, materials, geometries, visual scenes, so each
      // library references only items placed before it.
      collada.Items = new object[4]
      {
        (object) libraryEffects,
        (object) libraryMaterials,
        (object) libraryGeometries,
        (object) libraryVisualScenes
      };
      // The document scene instantiates the single visual scene through its id.
      collada.scene = new COLLADAScene()
      {
        instance_visual_scene = new InstanceWithExtra()
        {
          url = StaticStringTable.DecryptLiteral(760) + visualScene.id
        }
      };
      // Serializing and writing the file are left to ColladaFile.Save; any failure there
      // propagates instead of turning into a false return.
      ColladaFile.Save(collada, (string) fileName);
      return true;
    }

    /// <summary>
    /// Builds the header with one contributor, local-time creation and modification stamps, Z as
    /// the up axis and the meter (scale 1.0) as the unit.
    /// </summary>
    private static asset CreateAsset(object dataContext)
    {
      if (dataContext == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(660));
      asset asset1 = new asset();
      asset1.contributor = new assetContributor[1]
      {
        ColladaFileExport.CreateAssetContributor(dataContext)
      };
      // The two DateTime.Now reads are separate calls, so modified can be slightly later than
      // created.
      asset1.created = DateTime.Now;
      asset1.modified = DateTime.Now;
      asset1.up_axis = UpAxisType.Z_UP;
      asset1.unit = new assetUnit()
      {
        meter = 1.0,
        name = LinearUnit.Meter.ToString()
      };
      return asset1;
    }

    /// <summary>
    /// A field stays unset when the application information or project metadata is missing. The
    /// authoring tool string joins product name and version using an invariant-culture format.
    /// </summary>
    private static assetContributor CreateAssetContributor(object dataContext)
    {
      if (dataContext == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(660));
      assetContributor assetContributor = new assetContributor();
      ApplicationInformation applicationInformation = (ApplicationInformation) ((DataContext) dataContext).ApplicationInformation;
      if (applicationInformation != null)
        assetContributor.authoring_tool = string.Format((IFormatProvider) CultureInfo.InvariantCulture, StaticStringTable.DecryptLiteral(830), (object) applicationInformation.ProductName, (object) applicationInformation.Version);
      IProjectMetadata projectMetadata = (IProjectMetadata) ((DataContext) dataContext).ProjectMetadata;
      if (projectMetadata != null)
      {
        assetContributor.author = projectMetadata.SurveyorName;
        assetContributor.comments = projectMetadata.Comments;
        assetContributor.source_data = ((IProjectMetadata) ((DataContext) dataContext).ProjectMetadata).Name;
      }
      return assetContributor;
    }

    /// <summary>
    /// Writes three values per vertex in Y, X, Z order, each measured from an origin. The origin's
    /// X and Y come from the first vertex, and its Z is minElev, or the first vertex's Z when
    /// minElev is NaN. Example: first vertex (X 100, Y 200, Z 5), minElev NaN, and vertex (103,
    /// 204, 7) give 4, 3, 2. The list needs at least one vertex, because vertices[0] is read up
    /// front.
    /// </summary>
    private static float_array CreateFloatArray(object id, IList<IPoint3> vertices, double minElev)
    {
      List<double> doubleList = new List<double>();
      double x = ((IPoint2) vertices[0]).GetX();
      double y = ((IPoint2) vertices[0]).GetY();
      double z = double.IsNaN(minElev) ? vertices[0].GetZ() : minElev;
      foreach (IPoint3 p1 in (IEnumerable<IPoint3>) vertices)
      {
        doubleList.Add(((IPoint2) p1).GetY() - y);
        doubleList.Add(((IPoint2) p1).GetX() - x);
        doubleList.Add(p1.GetZ() - z);
      }
      float_array floatArray = new float_array();
      floatArray.id = (string) id + StaticStringTable.DecryptLiteral(880);
      // count is the number of stored values, three per vertex, which matches the accessor's
      // stride of 3.
      floatArray.count = (ulong) vertices.Count * 3UL;
      floatArray.Values = doubleList.ToArray();
      return floatArray;
    }

    /// <summary>
    /// Same layout as the overload above, but with absolute coordinates, still in Y, X, Z order. An
    /// empty list yields an empty array with count 0.
    /// </summary>
    private static float_array CreateFloatArray(object id, IList<IPoint3> vertices)
    {
      List<double> doubleList = new List<double>();
      foreach (IPoint3 p in (IEnumerable<IPoint3>) vertices)
      {
        doubleList.Add(((IPoint2) p).GetY());
        doubleList.Add(((IPoint2) p).GetX());
        doubleList.Add(p.GetZ());
      }
      float_array floatArray = new float_array();
      floatArray.id = (string) id + StaticStringTable.DecryptLiteral(880);
      floatArray.count = (ulong) vertices.Count * 3UL;
      floatArray.Values = doubleList.ToArray();
      return floatArray;
    }

    /// <summary>
    /// After validating its arguments, uses the geometry id as both name and id. The mesh is null
    /// when the shape is not a TinMesh, and the caller checks for that.
    /// </summary>
    private static geometry CreateGeometry(
      object geometryId,
      object localGridShape,
      object strokeColorMaterialId,
      object shadingColorMaterialId,
      double minElev)
    {
      if (string.IsNullOrEmpty((string) geometryId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(896));
      if (localGridShape == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(920));
      if (string.IsNullOrEmpty((string) strokeColorMaterialId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(952));
      if (string.IsNullOrEmpty((string) shadingColorMaterialId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(998));
      geometry geometry1 = new geometry();
      geometry1.name = (string) geometryId;
      geometry1.id = (string) geometryId;
      geometry1.Item = ColladaFileExport.CreateMesh(geometryId, localGridShape, strokeColorMaterialId, shadingColorMaterialId, minElev);
      return geometry1;
    }

    /// <summary>
    /// Variant for anything that implements IContainsTriangles. containsTriangles is only checked
    /// for null here; its type is checked when CreateMesh casts it.
    /// </summary>
    private static geometry CreateGeometry(
      object geometryId,
      object containsTriangles,
      object strokeColorMaterialId,
      object shadingColorMaterialId)
    {
      if (string.IsNullOrEmpty((string) geometryId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(896));
      if (containsTriangles == null)
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(1046));
      if (string.IsNullOrEmpty((string) strokeColorMaterialId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(952));
      if (string.IsNullOrEmpty((string) shadingColorMaterialId))
        throw new ArgumentNullException(StaticStringTable.DecryptLiteral(998));
      geometry geometry1 = new geometry();
      geometry1.name = (string) geometryId;
      geometry1.id = (string) geometryId;
      geometry1.Item = ColladaFileExport.CreateMesh(geometryId, containsTriangles, strokeColorMaterialId, shadingColorMaterialId);
      return geometry1;
    }

    /// <summary>
    /// Builds an extra block with a single technique whose profile, single child element and inner
    /// text all come from the string table. Each call creates a new XmlDocument only to own that
    /// element.
    /// </summary>
    private static extra CreateGoogleEarthExtra()
    {
      XmlElement xmlElement = new XmlDocument().CreateElement(StaticStringTable.DecryptLiteral(1084));
      xmlElement.InnerText = StaticStringTable.DecryptLiteral(1112);
      technique technique1 = new technique();
      technique1.profile = StaticStringTable.DecryptLiteral(1118);
      technique1.Any = new XmlElement[1]
      {
        xmlElement
      };
      return new extra()
      {
        technique = new technique[1]{ technique1 }
      };
    }

    /// <summary>
    /// Emits one index triple per face, using one format for every face but the last and a separate
    /// format for the last one. The list must not be empty: with zero faces, the final call reads
    /// faces[-1] and throws.
    /// </summary>
    private static string CreateLines(IList<IndexedTriangle> faces)
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = 0; index < faces.Count - 1; ++index)
        stringBuilder.AppendFormat((IFormatProvider) CultureInfo.InvariantCulture, StaticStringTable.DecryptLiteral(1144), (object) faces[index].A, (object) faces[index].B, (object) faces[index].C);
      stringBuilder.AppendFormat((IFormatProvider) CultureInfo.InvariantCulture, StaticStringTable.DecryptLiteral(1196), (object) faces[faces.Count - 1].A, (object) faces[faces.Count - 1].B, (object) faces[faces.Count - 1].C);
      return stringBuilder.ToString();
    }

    /// <summary>
    /// The material id is a literal prefix followed by the color's A, G and B values, joined
    /// together. The effect reference is the shared reference prefix, another literal and the same
    /// components.
    /// </summary>
    private static material CreateMaterial(Color color)
    {
      string str = string.Concat(new object[4]
      {
        (object) StaticStringTable.DecryptLiteral(1246),
        (object) color.A,
        (object) color.G,
        (object) color.B
      });
      return new material()
      {
        id = str,
        name = str,
        instance_effect = new instance_effect()
        {
          url = string.Concat(new object[5]
          {
            (object) StaticStringTable.DecryptLiteral(760),
            (object) StaticStringTable.DecryptLiteral(848),
            (object) color.A,
            (object) color.G,
            (object) color.B
          })
        }
      };
    }

    /// <summary>
    /// Handles only TinMesh shapes; any other IFace returns null, so the caller reports failure.
    /// Triangles share vertices through the indices in tinMesh.Faces, unlike the triangle-set
    /// overload.
    /// </summary>
    private static mesh CreateMesh(
      object geometryId,
      object localGridShape,
      object strokeColorMaterialId,
      object shadingColorMaterialId,
      double minElev)
    {
      TinMesh tinMesh = localGridShape as TinMesh;
      if (tinMesh == null)
        return (mesh) null;
      source source1 = new source();
      source1.id = (string) geometryId + StaticStringTable.DecryptLiteral(1266);
      // minElev is passed on, so TIN coordinates are stored relative to the first vertex and the
      // base elevation.
      float_array floatArray = ColladaFileExport.CreateFloatArray((object) source1.id, (IList<IPoint3>) tinMesh.Vertices, minElev);
      // The accessor reads one entry per vertex with stride 3 from the float array. Its three
      // params name the components in the order the array stores them.
      sourceTechnique_common techniqueCommon = new sourceTechnique_common()
      {
        accessor = new accessor()
        {
          source = StaticStringTable.DecryptLiteral(760) + floatArray.id,
          count = (ulong) tinMesh.Vertices.Count,
          stride = 3UL,
          param = new param[3]
          {
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1288),
              type = StaticStringTable.DecryptLiteral(1294)
            },
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1308),
              type = StaticStringTable.DecryptLiteral(1294)
            },
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1314),
              type = StaticStringTable.DecryptLiteral(1294)
            }
          }
        }
      };
      source1.Item = (object) floatArray;
      source1.technique_common = techniqueCommon;
      // The vertices element wraps the source, so both primitive sets can point to one id.
      vertices vertices1 = new vertices();
      vertices1.id = (string) geometryId + StaticStringTable.DecryptLiteral(1320);
      vertices1.input = new InputLocal[1]
      {
        new InputLocal()
        {
          semantic = StaticStringTable.DecryptLiteral(1338),
          source = StaticStringTable.DecryptLiteral(760) + source1.id
        }
      };
      // Filled triangles use the shading material, with one triangle per TIN face.
      triangles triangles1 = new triangles();
      triangles1.count = (ulong) tinMesh.FaceCount;
      triangles1.material = (string) shadingColorMaterialId;
      triangles1.input = new InputLocalOffset[1]
      {
        new InputLocalOffset()
        {
          source = StaticStringTable.DecryptLiteral(760) + vertices1.id,
          semantic = StaticStringTable.DecryptLiteral(1358),
          offset = 0UL
        }
      };
      // Indices come straight from the TIN faces, so each one must be a valid position in
      // tinMesh.Vertices.
      triangles1.p = ColladaFileExport.CreateTriangles(tinMesh.Faces);
      return new mesh()
      {
        source = new source[1]
        {
          source1
        },
        vertices = vertices1,
        Items = new object[2]
        {
          (object) triangles1,
          (object) new lines()
          {
            // The line set reuses the same face indices with the stroke material, so outlines are
            // drawn over the filled faces; count is set to three per face.
            count = (ulong) tinMesh.FaceCount * 3UL,
            material = (string) strokeColorMaterialId,
            input = new InputLocalOffset[1]
            {
              new InputLocalOffset()
              {
                source = StaticStringTable.DecryptLiteral(760) + vertices1.id,
                semantic = StaticStringTable.DecryptLiteral(1358),
                offset = 0UL
              }
            },
            p = ColladaFileExport.CreateLines(tinMesh.Faces)
          }
        }
      };
    }

    /// <summary>
    /// Flattens every triangle into three unshared vertices in GetVertices order, so vertices 3k to
    /// 3k+2 belong to triangle k. The index triples therefore come from GetIndexTriangles instead
    /// of stored faces. Coordinates are absolute, and an input with no triangles makes the index
    /// builders throw.
    /// </summary>
    private static object CreateMesh(
      object geometryId,
      object containsTriangles,
      object strokeColorMaterialId,
      object shadingColorMaterialId)
    {
      source source1 = new source();
      source1.id = (string) geometryId + StaticStringTable.DecryptLiteral(1266);
      // The triangles are materialized once because both the index count and the vertex list are
      // derived from them.
      List<Triangle> triangleList = ((IContainsTriangles) containsTriangles).GetTriangles().ToList<Triangle>();
      IList<IndexedTriangle> indexTriangles = ColladaFileExport.GetIndexTriangles(triangleList.Count);
      float_array floatArray = ColladaFileExport.CreateFloatArray((object) source1.id, (IList<IPoint3>) triangleList.SelectMany<Triangle, IPoint3>((Func<Triangle, IEnumerable<IPoint3>>) (t => t.GetVertices())).ToList<IPoint3>());
      // The accessor count is three entries per triangle, matching the flattened vertex list.
      sourceTechnique_common techniqueCommon = new sourceTechnique_common()
      {
        accessor = new accessor()
        {
          source = StaticStringTable.DecryptLiteral(760) + floatArray.id,
          count = (ulong) triangleList.Count * 3UL,
          stride = 3UL,
          param = new param[3]
          {
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1288),
              type = StaticStringTable.DecryptLiteral(1294)
            },
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1308),
              type = StaticStringTable.DecryptLiteral(1294)
            },
            new param()
            {
              name = StaticStringTable.DecryptLiteral(1314),
              type = StaticStringTable.DecryptLiteral(1294)
            }
          }
        }
      };
      source1.Item = (object) floatArray;
      source1.technique_common = techniqueCommon;
      vertices vertices1 = new vertices();
      vertices1.id = (string) geometryId + StaticStringTable.DecryptLiteral(1320);
      vertices1.input = new InputLocal[1]
      {
        new InputLocal()
        {
          semantic = StaticStringTable.DecryptLiteral(1338),
          source = StaticStringTable.DecryptLiteral(760) + source1.id
        }
      };
      triangles triangles1 = new triangles();
      triangles1.count = (ulong) indexTriangles.Count;
      triangles1.material = (string) shadingColorMaterialId;
      triangles1.input = new InputLocalOffset[1]
      {
        new InputLocalOffset()
        {
          source = StaticStringTable.DecryptLiteral(760) + vertices1.id,
          semantic = StaticStringTable.DecryptLiteral(1358),
          offset = 0UL
        }
      };
      // The same generated triples drive both the triangle set and the line set below.
      triangles1.p = ColladaFileExport.CreateTriangles(indexTriangles);
      lines lines1 = new lines();
      lines1.count = (ulong) indexTriangles.Count * 3UL;
      lines1.material = (string) strokeColorMaterialId;
      lines1.input = new InputLocalOffset[1]
      {
        new InputLocalOffset()
        {
          source = StaticStringTable.DecryptLiteral(760) + vertices1.id,
          semantic = StaticStringTable.DecryptLiteral(1358),
          offset = 0UL
        }
      };
      lines1.p = ColladaFileExport.CreateLines(indexTriangles);
      return (object) new mesh()
      {
        source = new source[1]
        {
          source1
        },
        vertices = vertices1,
        Items = new object[2]
        {
          (object) triangles1,
          (object) lines1
        }
      };
    }

    /// <summary>
    /// Produces consecutive index triples: a count of 2 gives (0,1,2) and (3,4,5), and a count of 0
    /// or less gives an empty list.
    /// </summary>
    private static IList<IndexedTriangle> GetIndexTriangles(int trianglesCount)
    {
      List<IndexedTriangle> indexedTriangleList = new List<IndexedTriangle>();
      int num = 0;
      while (indexedTriangleList.Count < trianglesCount)
      {
        indexedTriangleList.Add(new IndexedTriangle(num, num + 1, num + 2));
        num += 3;
      }
      return (IList<IndexedTriangle>) indexedTriangleList;
    }

    /// <summary>
    /// Same scheme as CreateLines with its own pair of formats; the last face uses the second
    /// format, and an empty list throws when faces[-1] is read.
    /// </summary>
    private static string CreateTriangles(IList<IndexedTriangle> faces)
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = 0; index < faces.Count - 1; ++index)
        stringBuilder.AppendFormat((IFormatProvider) CultureInfo.InvariantCulture, StaticStringTable.DecryptLiteral(1374), (object) faces[index].A, (object) faces[index].B, (object) faces[index].C);
      stringBuilder.AppendFormat((IFormatProvider) CultureInfo.InvariantCulture, StaticStringTable.DecryptLiteral(1402), (object) faces[faces.Count - 1].A, (object) faces[faces.Count - 1].B, (object) faces[faces.Count - 1].C);
      return stringBuilder.ToString();
    }
  }
}
