using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(ShiftAndRotateSetupMetadata))]
	public interface IShiftAndRotateSetup : IMetadataProvider, IEquatable<IShiftAndRotateSetup>
	{
		ISetup RotationOrigin
		{
			get;
			set;
		}

		double Rotation
		{
			get;
			set;
		}

		double Scale
		{
			get;
			set;
		}

		IPositionDifference Shift
		{
			get;
			set;
		}

		IPositionDifference StationDifference
		{
			get;
			set;
		}

		double DeltaInstrumentHeight
		{
			get;
			set;
		}
	}
}
