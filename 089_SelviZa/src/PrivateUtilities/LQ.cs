using System;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// The record sort behind SortUtilities.Qsort: sorts num records of eltSize bytes, starting
	/// with record begin, by their leading compareSize bytes taken as unsigned.
	/// </summary>
	internal static class LQ
	{
		public static void A(byte[] array, int begin, int num, int eltSize, int compareSize)
		{
			if (num < 2)
				return;
			byte[][] records = new byte[num][];
			for (int i = 0; i < num; i++)
			{
				records[i] = new byte[eltSize];
				Buffer.BlockCopy(array, (begin + i) * eltSize, records[i], 0, eltSize);
			}
			Array.Sort(records, (a, b) =>
			{
				for (int i = 0; i < compareSize; i++)
				{
					if (a[i] != b[i])
						return a[i] < b[i] ? -1 : 1;
				}
				return 0;
			});
			for (int i = 0; i < num; i++)
				Buffer.BlockCopy(records[i], 0, array, (begin + i) * eltSize, eltSize);
		}
	}
}
