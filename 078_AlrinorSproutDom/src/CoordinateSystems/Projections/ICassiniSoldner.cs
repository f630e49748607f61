using PropertyChanged;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using MetadataType = Projections.CassiniSoldnerMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICassiniSoldner : IMetadataProvider, System.IEquatable<ICassiniSoldner>
    {
        /// <summary>
        /// The false emeaning or false easting of projection. Is added to projection results.
        /// </summary>
        double FalseE
        {
            get;
            set;
        }
        /// <summary>
        /// The false northings or false northing of projection. Is added to projection results.
        /// </summary>
        double FalseN
        {
            get;
            set;
        }
        double Phi0
        {
            get;
            set;
        }

        double Lambda0
        {
            get;
            set;
        }

    }
}
