/*
 * Describes a region by id, name, description and file name, with its outline held three ways: as
 * ordered points, as a NetTopologySuite geometry and in a raw byte form.
 */
using System;
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class RegionDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public RegionPointDTO[] Points { get; set; }

        public NetTopologySuite.Geometries.Geometry Geography { get; set; }
       
        public Byte[] WcfGeography { get; set; }
    }

    public sealed class RegionPointDTO
    {
        public double X { get; set; }
        public double Y { get; set; }
        public int Order { get; set; }
    }
}
