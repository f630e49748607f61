/*
 * Selection extension carrying the display name of a data provider, compared by string value.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class GNSSReferenceStationSelectionExtension
{
	private string dataProviderDisplayName;

	public string DataProviderDisplayName
	{
		get
		{
			return dataProviderDisplayName;
		}
		set
		{
			dataProviderDisplayName = value;
		}
	}

	public override bool Equals(object obj)
	{
		if (obj is GNSSReferenceStationSelectionExtension gNSSReferenceStationSelectionExtension)
		{
			return DataProviderDisplayName == gNSSReferenceStationSelectionExtension.DataProviderDisplayName;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// A null name hashes as 0; any other name contributes 17 times its string hash.
		return 0 + 17 * (DataProviderDisplayName?.GetHashCode() ?? 0);
	}
}
