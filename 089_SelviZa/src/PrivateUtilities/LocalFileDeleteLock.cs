/*
 * Wraps an EY made from the file name and disposes it once; later Dispose calls do nothing.
 */
using System;

namespace SelviZa.PrivateUtilities
{
	public class LocalFileDeleteLock
		: IDisposable
	{
		EY delLock;
		public LocalFileDeleteLock(string fileName)
		{
			delLock = new EY(fileName);
		}
		public void Dispose()
		{
			if (delLock != null)
			{
				delLock.Dispose();
				delLock = null;
			}
		}
	}

}
