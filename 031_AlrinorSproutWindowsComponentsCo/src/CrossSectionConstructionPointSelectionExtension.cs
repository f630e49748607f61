/*
 * Selection extension wrapping one cross-section construction point data object, with equality
 * based on that object's identity.
 */
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Geomatics.Infrastructure;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class CrossSectionConstructionPointSelectionExtension
{
	private ICrossSectionConstructionPointData crossSectionConstructionPointData;

	public ICrossSectionConstructionPointData CrossSectionConstructionPointData
	{
		get
		{
			return crossSectionConstructionPointData;
		}
		set
		{
			crossSectionConstructionPointData = value;
		}
	}

	public override bool Equals(object obj)
	{
		if (obj is CrossSectionConstructionPointSelectionExtension crossSectionConstructionPointSelectionExtension)
		{
			// The property has an interface type, so == compares references: two extensions
			// holding distinct but equivalent point data objects are unequal, while two holding
			// null are equal.
			return CrossSectionConstructionPointData == crossSectionConstructionPointSelectionExtension.CrossSectionConstructionPointData;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return 0 + 17 * (CrossSectionConstructionPointData?.GetHashCode() ?? 0);
	}
}
