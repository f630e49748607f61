using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal partial class LandXmlFileImport : LandXmlFile
  {
    // Creates a QuadMesh surface from the given parameters.
    protected static Surface CreateQuadMeshSurface(string name, IDictionary<int, int> vertexMap, IEnumerable<IPoint3> vertices, IEnumerable<string[]> faceDefinition)
    {
      var quads = new ChunkedCollection<IndexedQuad>();
      foreach (var face in faceDefinition)
      {
        // Face indices are read in reverse order, so a face "1 2 3 4" becomes a quad on vertices
        // 4,3,2,1; faces with an unknown vertex id are skipped, and a non-numeric id throws from
        // int.Parse.
        if (face.Length == 4
          && vertexMap.TryGetValue(int.Parse(face[3], CultureInfo.InvariantCulture), out var a)
          && vertexMap.TryGetValue(int.Parse(face[2], CultureInfo.InvariantCulture), out var b)
          && vertexMap.TryGetValue(int.Parse(face[1], CultureInfo.InvariantCulture), out var c)
          && vertexMap.TryGetValue(int.Parse(face[0], CultureInfo.InvariantCulture), out var d))
        {
          quads.Add(new IndexedQuad(a, b, c, d));
          continue;
        }

        // A three-index face becomes a degenerate quad, so a quad mesh can also hold triangles.
        if (face.Length == 3
          && vertexMap.TryGetValue(int.Parse(face[2], CultureInfo.InvariantCulture), out a)
          && vertexMap.TryGetValue(int.Parse(face[1], CultureInfo.InvariantCulture), out b)
          && vertexMap.TryGetValue(int.Parse(face[0], CultureInfo.InvariantCulture), out c))
        {
          quads.Add(new IndexedQuad(a, b, c));
        }
      }

      // With no usable faces no surface is created and callers get null.
      if (quads.Count == 0)
      {
        return null;
      }

      var shape = new QuadMesh(DimensionKind.Three);
      shape.Add(vertices, quads, 0);
      var surface = new Surface() { Shape = shape, FeatureId = name };
      // Normals use the surface's calculation method, so the surface must be created before this
      // call.
      shape.CalculateNormals(surface.NormalCalculationMethod);
      return surface;
    }

    // Creates a TinMesh surface from the given parameters.
    protected static Surface CreateTinMeshSurface(string name, IDictionary<int, int> vertexMap, IEnumerable<IPoint3> vertices, IEnumerable<string[]> faceDefinition)
    {
      var triangles = new ChunkedCollection<IndexedTriangle>();
      foreach (var face in faceDefinition)
      {
        // Reversed order as in the quad mesh: face "1 2 3" becomes triangle 3,2,1; any other face
        // length is ignored.
        if (face.Length == 3
          && vertexMap.TryGetValue(int.Parse(face[2], CultureInfo.InvariantCulture), out var a)
          && vertexMap.TryGetValue(int.Parse(face[1], CultureInfo.InvariantCulture), out var b)
          && vertexMap.TryGetValue(int.Parse(face[0], CultureInfo.InvariantCulture), out var c))
        {
          triangles.Add(new IndexedTriangle(a, b, c));
        }
      }

      if (triangles.Count == 0)
      {
        return null;
      }

      var shape = new TinMesh(DimensionKind.Three);
      shape.Add(vertices, triangles, 0);
      var surface = new Surface() { Shape = shape, FeatureId = name };
      // Duplicate faces are removed before normals are calculated, so they don't take part in the
      // normal calculation.
      shape.RemoveDuplicatedFaces();
      shape.CalculateNormals(surface.NormalCalculationMethod);
      return surface;
    }

    protected Dictionary<string, Area> Areas
    {
      get { return bsd; }
    }

    protected Dictionary<string, Line> Lines
    {
      get { return bse; }
    }

    // Stores cross-section templates that do not yet exist in the document.
    private void PutCrossSectionTemplates(ICatalogOperationUnit unit)
    {
      var usedNames = new StringIdSet();
      var newCrossSectionTemplates = new IdentitySet<CrossSectionTemplate>();
      var crossSectionComponentTemplateToCrossSectionsMap = new Dictionary<ICrossSectionComponentTemplate, IdentitySet<CrossSectionTemplate>>();
      // Map cross-section component templates to cross-section templates to reuse templates
      foreach (var road in FacilityParts.OfType<Road>())
      {
        foreach (var crossSection in road.CrossSections)
        {
          // Cross-sections without components give no template.
          if (crossSection.Components.Count == 0) { continue; }
          var crossSectionComponentTemplates = new IdentitySet<ICrossSectionComponentTemplate>();
          foreach (var crossSectionComponent in crossSection.Components)
          {
            // One component without a template disqualifies the whole cross-section, because a
            // partial template could not instantiate it.
            if (crossSectionComponent.Template == null)
            {
              crossSectionComponentTemplates.Clear();
              break;
            }

            crossSectionComponentTemplates.Add(crossSectionComponent.Template);
          }

          if (crossSectionComponentTemplates.Count == 0) { continue; }
          CrossSectionTemplate template = null;
          foreach (var componentTemplate in crossSectionComponentTemplates)
          {
            var crossSectionTemplates = crossSectionComponentTemplateToCrossSectionsMap.GetOrAdd(componentTemplate, x => new IdentitySet<CrossSectionTemplate>());
            // Skip this cross-section when a template already registered under one of its
            // component templates has the same count and every member in this set, so equal
            // component sets reuse one template; clearing template drops any partial one built on
            // earlier iterations.
            if (crossSectionTemplates.Any(x => x.Components.Count == crossSectionComponentTemplates.Count && x.Components.All(crossSectionComponentTemplates.Contains)))
            {
              template = null;
              break;
            }

            if (template == null)
            {
              // Names are unique among the templates built here; unnamed cross-sections fall back
              // to the generic label, e.g. a second "Label" gets a number appended.
              var name = NumberedNameBuilder.AppendNumberIfNameExits(string.IsNullOrEmpty(crossSection.Name) ? Resources.EntityLabel_CrossSection : crossSection.Name, usedNames);
              usedNames.Add(name);
              template = new CrossSectionTemplate();
              template.Name = name;
            }

            template.Components.Add(componentTemplate);
            crossSectionTemplates.Add(template);
          }

          if (template != null)
          {
            newCrossSectionTemplates.Add(template);
          }
        }
      }

      var existingNames = existingCrossSectionTemplates.Select(x => x.Name).ToHashSet();
      foreach (var template in newCrossSectionTemplates)
      {
        // Templates that an existing document template already covers are not stored again.
#if OTHER_DOMAIN_VERSION
        if (existingCrossSectionTemplates.FirstOrDefault(x => template.InstantiatesTemplate(x)) != null)
        {
          continue;
        }
#endif

        // Names are then made unique against existing document names too, and each stored name is
        // added to that set so later templates avoid it.
        template.Name = NumberedNameBuilder.AppendNumberIfNameExits(template.Name, existingNames);
        existingNames.Add(template.Name);
        Put(unit, template);
      }
    }

    private void SetImageSetup(IImage image)
    {
      // An image that already has a setup is left unchanged.
      if (image.InstrumentSetup != null)
      {
        return;
      }
      if (!image.Owners().Any())
      {
        return;
      }
      foreach (var owner in image.Owners())
      {
        ITechnicalPoint technicalPoint;
        Line line;
        Area area;
        ITPSInstrumentSetup setup;
        // Owners are tried in order and the first that resolves to a source setup wins; lines and
        // areas are only tried when they have a feature id.
        if ((technicalPoint = owner as ITechnicalPoint) != null && TryGetSourceTechnicalPoint(technicalPoint, out setup)
            || (line = owner as Line)?.FeatureId != null && TryGetSourceLine(line, out setup)
            || (area = owner as Area)?.FeatureId != null && TryGetSourceArea(area, out setup))
        {
#if OTHER_DOMAIN_VERSION
          image.SetInstrumentSetup(setup);
#endif
          return;
        }
      }
    }
  }
}
