/*
 * Flag values that describe a data connector; the values combine bitwise, and None means no flags
 * are set.
 */
using System;

namespace Alrinor.Sprout.Data
{
	[Flags]
	public enum DataConnectorCharacteristics
	{
		None = 0,
		NeedInitialization = 1,
		SupportsMultithreading = 2
	}
}
