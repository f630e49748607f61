/*
 * Holds no members, so a serialized filter has no child content.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

public class FilterType
{
}
