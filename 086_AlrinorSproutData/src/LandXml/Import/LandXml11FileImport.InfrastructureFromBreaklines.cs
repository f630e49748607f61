using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility.Collections;
using Feature = Alrinor.Sprout.Data.LandXml.V11.Feature;
using Alignment = Alrinor.Sprout.Dom.Infrastructure.Alignment;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class LandXml11FileImport : LandXmlFileImport
	{
		private void CreateInfrastructureFromBreaklines(DataContext context)
		{
#if OTHER_DOMAIN_VERSION
			foreach (Surface surface in from x in this.rawLandXml.Items.OfType<Surfaces>()
								   from y in x.Items
								   select y)
			{
				if (surface.Items == null)
				{
					continue;
				}
				Definition definition = surface.Items.OfType<Definition>().FirstOrDefault();
				// A surface that has its own point definition is skipped; string lines are built
				// only from surfaces carrying nothing but source breaklines.
				if (definition != null && definition.Pnts != null && definition.Pnts.Length != 0)
				{
					continue;
				}
				IEnumerable<V11.Breakline> breaklines = surface.Items.OfType<SourceData>()
					.Where((SourceData x) => x.Items != null)
					.SelectMany((SourceData x) => x.Items)
					.OfType<Breaklines>()
					.Where((Breaklines x) => x.Breakline != null)
					.SelectMany((Breaklines x) => x.Breakline);
				Dictionary<string, List<IAlignment>> alignmentsByName = new Dictionary<string, List<IAlignment>>();
				foreach (V11.Breakline breakline in breaklines)
				{
					// Only named breaklines given as a 3D point list are used, because the name is
					// what groups continuing pieces.
					if (breakline.ItemElementName != ItemChoiceType.PntList3D || string.IsNullOrEmpty(breakline.name))
					{
						continue;
					}
					// Points closer than the chord tolerance are merged, which can reduce a
					// breakline to fewer than two points; those are dropped below.
					LineSegmentStrip strip = LineSegmentStrip.CreateWithMaximalChordTolerance(this.ParsePntList3D(breakline.Item), 0.001, 1d);
					if (strip.Points.Count() < 2)
					{
						continue;
					}
					Alignment alignment = new Alignment();
					alignment.Flags = AlignmentFlags.StringLine;
					alignment.Name = breakline.name;
					alignment.Description = breakline.desc;
					alignment.Alignment3D = new Alignment3D
					{
						Geometry = strip
					};
					alignment.DataSource = this.DataSource;
					((FeatureEntity)alignment).DateTime = DateTime.Now;
					List<IAlignment> sameNameAlignments = alignmentsByName.GetOrAdd(alignment.Name, (string key) => new List<IAlignment>());
					if (sameNameAlignments.Count > 0)
					{
						IAlignment lastAlignment = sameNameAlignments.LastOrDefault();
						LineSegmentStrip previousStrip = (lastAlignment != null ? lastAlignment.Geometry : null) as LineSegmentStrip;
						// Only the last alignment of the same name is tried, so a piece that
						// continues an earlier, non-last piece starts a new string line instead of
						// being joined.
						if (previousStrip != null && previousStrip.EndPoint.Equals(strip.StartPoint))
						{
							// The previous strip is extended in place: the start point duplicates
							// the previous end point, so it is skipped, and this alignment is
							// discarded. Example: A-B-C followed by C-D-E gives A-B-C-D-E.
							previousStrip.AddRange(strip.Points.Skip(1));
							continue;
						}
					}
					sameNameAlignments.Add(alignment);
				}
				if (alignmentsByName.Count != 0)
				{
					// Each surface contributes its own group of string lines, named after the
					// surface; a surface with no usable breaklines adds nothing.
					this.AddInfrastructureComponents(context, alignmentsByName.Values.SelectMany((List<IAlignment> x) => x).ToList<IAlignment>(), surface.name, surface.oid);
				}
			}
#endif
		}

		private void CreateInfrastructures(DataContext context)
		{
			List<Alrinor.Sprout.Data.LandXml.V11.Alignments> alignmentsList = (from alignments in this.rawLandXml.Items.OfType<Alrinor.Sprout.Data.LandXml.V11.Alignments>()
																				 where alignments.Alignment != null
																				 select alignments).ToList<Alrinor.Sprout.Data.LandXml.V11.Alignments>();
			int totalNumberOfAlignments = alignmentsList.SelectMany((Alrinor.Sprout.Data.LandXml.V11.Alignments alignments) => alignments.Alignment).Count<Alrinor.Sprout.Data.LandXml.V11.Alignment>();
			alignmentsList.ForEach(delegate(Alrinor.Sprout.Data.LandXml.V11.Alignments alignments)
			{
				int num2 = 0;
				int num3 = 0;
				foreach (Alrinor.Sprout.Data.LandXml.V11.Alignment alignment in alignments.Alignment)
				{
#if OTHER_DOMAIN_VERSION
					base.OnProgressChanged(this, context, "Importing Alignments", num3++, totalNumberOfAlignments, false);
#endif
					Dictionary<string, List<IAlignment>> dictionary = new Dictionary<string, List<IAlignment>>();
#if OTHER_DOMAIN_VERSION
					Alrinor.Sprout.Data.LandXml.V11.Feature[] feature = alignment.Feature ?? new Alrinor.Sprout.Data.LandXml.V11.Feature[0];
#endif
#if OTHER_DOMAIN_VERSION
					for (int i = 0; i < feature.Length; i++)
					{
						Alrinor.Sprout.Data.LandXml.V11.Feature alignmentFeature = feature[i];
						// The counter is advanced both per alignment and per feature, so reported
						// progress may pass the total computed from alignment counts alone.
#if OTHER_DOMAIN_VERSION
						dictionary.GetOrAdd(alignmentFeature.name, (string key) => new List<IAlignment>()).Add(this.CreateAlignment(alignment, alignmentFeature, alignment.staStart, ref num2, () => base.OnProgressChanged(this, context, "Importing Alignments", num3++, totalNumberOfAlignments, false)));
#endif
					}
#endif
#if OTHER_DOMAIN_VERSION
					IAlignment[] array = base.GenerateDesignCorridorAlignments(context, dictionary);
#endif
#if OTHER_DOMAIN_VERSION
					for (int i = 0; i < array.Length; i++)
					{
						IAlignment designAlignment = array[i];
						// The random suffix keeps feature ids unique when several alignments share
						// a name.
#if OTHER_DOMAIN_VERSION
						designAlignment.FeatureId = string.Concat(new string[]
						{
							"Civil3d.",
							alignment.name,
							".",
							designAlignment.Name,
							"_",
							Guid.NewGuid().ToString("N")
						});
#endif
#if OTHER_DOMAIN_VERSION
						((FeatureEntity)designAlignment).FeatureState = LandXml11FileImport.abridged;
#endif
#if OTHER_DOMAIN_VERSION
						this.AddInfrastructureComponent(context, designAlignment);
#endif
					}
#endif
				}
			});
			// Breakline string lines are built after all alignments, so their components follow
			// the design corridors.
			if (this.CanCreateInfrastructureFromBreaklines)
			{
				this.CreateInfrastructureFromBreaklines(context);
			}
		}

		private void CreateRoadElementComponents(List<IAlignment> alignments, List<IAlignment> stringLines, List<LandXml.V11.Feature> rrStringlineLayersItems, List<ICrossSection> crossSections, out List<IAlignment> newRoadCenterlines, out List<IAlignment> stringLinesByCrossSections, out List<IRoadElement> newRoadElements)
		{
			// An identity set keeps a centerline from being returned twice when several layer
			// items resolve to the same instance.
			IdentitySet<IAlignment> identitySet = new IdentitySet<IAlignment>();
			newRoadElements = new List<IRoadElement>();
			stringLinesByCrossSections = new List<IAlignment>();
			Dictionary<string, IList<Alignment>> dictionary = new Dictionary<string, IList<Alignment>>();
			foreach (IAlignment alignment in alignments)
			{
				// Grouping by feature id lets the per-layer call look up every alignment sharing
				// an id; the cast assumes each item is the concrete Alignment type.
				dictionary.GetOrAdd(((IFeature)alignment).FeatureId, (string key) => new List<Alignment>()).Add((Alignment)alignment);
			}
			Dictionary<string, IList<Alignment>> dictionary2 = new Dictionary<string, IList<Alignment>>();
			foreach (IAlignment stringLine in stringLines)
			{
				dictionary2.GetOrAdd(((IFeature)stringLine).FeatureId, (string key) => new List<Alignment>()).Add((Alignment)stringLine);
			}
			// Layer items with blank values are ignored; the value is read as a comma-separated
			// list of names.
#if OTHER_DOMAIN_VERSION
			foreach (LandXml.V11.Feature layersItem in rrStringlineLayersItems.Where((LandXml.V11.Feature item) => !string.IsNullOrWhiteSpace(item.Value)))
			{
				List<IAlignment> list;
				List<IRoadElement> list2;
				List<IAlignment> list3;
				this.CreateRoadElementComponents(layersItem.Value.Trim().Split(new char[] { ',' }), this.GetStringLineLayers(layersItem), dictionary, dictionary2, crossSections, out list, out list3, out list2);
				if (list != null)
				{
					identitySet.AddRange(list.WhereNotNull<IAlignment>());
				}
				if (list2 != null)
				{
					newRoadElements.AddRange(list2.WhereNotNull<IRoadElement>());
				}
				if (list3 != null)
				{
					stringLinesByCrossSections.AddRange(list3.WhereNotNull<IAlignment>());
				}
			}
#endif
			newRoadCenterlines = identitySet.ToList<IAlignment>();
		}
	}
}
