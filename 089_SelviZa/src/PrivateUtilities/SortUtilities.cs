/*
 * Provides a static Qsort entry point that passes its arguments unchanged to LQ.A.
 */
namespace SelviZa.PrivateUtilities
{
	public class SortUtilities
	{
		public static void Qsort(byte[] array,
				  int begin,
				  int num,
				  int eltSize,
				  int compareSize)
		{
			LQ.A(array, begin, num, eltSize, compareSize);
		}
	}

}
