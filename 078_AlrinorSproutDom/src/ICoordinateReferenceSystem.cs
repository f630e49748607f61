using System.CodeDom.Compiler;
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(CoordinateReferenceSystemMetadata))]
	public interface ICoordinateReferenceSystem : IMetadataProvider, IEquatable<ICoordinateReferenceSystem>
	{
		GeodeticDatumKind GeodeticDatum
		{
			get;
			set;
		}

		CoordinateSystemKind CoordinateSystem
		{
			get;
			set;
		}

		HeightKind HeightKind
		{
			get;
			set;
		}
	}
}
