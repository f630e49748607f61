// Stands in for GeoJSON.Net's ICRSObject: any GeoJSON "crs" member.
namespace GeoJSON.Net.CoordinateReferenceSystem
{
    public interface ICRSObject
    {
    }
}
