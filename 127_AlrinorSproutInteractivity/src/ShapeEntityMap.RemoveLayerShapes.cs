/*
 * Removes shapes from the map, either every shape of one layer entity or every shape whose layer
 * id is in a set. The entity entries and the per-data-source shape sets are pruned together under
 * the shared lock.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    internal sealed partial class ShapeEntityMap
    {
        /// <summary>Drops the shapes of a layer entity.</summary>
        public bool Remove(ILayer layer)
        {
            // Anything that is not an Identifyable answers false without any lookup; the removed
            // shapes themselves are discarded.
            return layer is Identifyable entity && Remove(entity, out IList<LayeredStyledShape> _);
        }

        /// <summary>
        /// Drops every shape that lies on one of the layers; entities left without shapes are
        /// removed.
        /// </summary>
        public void Remove(ISet<string> layerIds)
        {
            lock (syncRoot)
            {
                // ToList takes a snapshot, so entries can be removed from the dictionary while it
                // is walked.
                foreach (var entry in entityShapeDictionary.ToList())
                {
                    var shapes = entry.Value.Shapes;
                    // Walking backwards keeps the indexes of shapes not yet visited valid after
                    // each RemoveAt.
                    for (var i = shapes.Count - 1; i >= 0; i--)
                    {
                        // Shapes without a layer id are never removed by layer.
                        if (shapes[i].LayerId != null && layerIds.Contains(shapes[i].LayerId))
                        {
                            shapes.RemoveAt(i);
                        }
                    }

                    if (shapes.Count == 0)
                    {
                        entityShapeDictionary.Remove(entry.Key);
                    }
                }

                foreach (var set in dataSourceShapesDictionary.Values)
                {
                    set.RemoveWhere(shape => shape.LayerId != null && layerIds.Contains(shape.LayerId));
                }
            }
        }
    }
}
