/*
 * Deletes a file, retrying after a two-second pause on each IOException and rethrowing the
 * fifteenth one.
 */
using System.IO;
using System.Threading;

namespace SelviZa.PrivateUtilities
{
	public static class FileUtilities
	{
		public static void BackoffDelete(string fileName)
		{
			for (var retries = 0; ; )
			{
				try
				{
					File.Delete(fileName);
				}
				catch (IOException)
				{
					if (++retries == 15)
						throw;
					Thread.Sleep(2 * 1000);
					continue;
				}
				break;
			}
		}
	}
}
