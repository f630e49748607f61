/*
 * Update action adding no members; only the inherited handle attribute is serialized.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

public class UpdateType : AbstractTransactionActionType
{
}
