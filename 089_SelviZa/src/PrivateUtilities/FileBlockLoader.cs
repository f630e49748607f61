/*
 * Reads a file on a thread-pool thread in chunks of blockSize bytes and adds each chunk to a
 * bounded QueueWithLimit, which the caller drains through BlockingRemove. The reader loop ends at
 * the first short read or once Dispose has set killed. Either way, its finally block sets Done and
 * calls EndOfData on the queue.
 */
using System;
using System.Threading;
using System.IO;

namespace SelviZa.PrivateUtilities
{
	public class FileBlockLoader
		: IDisposable
	{
		QueueWithLimit<byte[]> blocks;
		int blockSize;
		string fileName;
		bool done;
		bool killed;

		public FileBlockLoader(int blockSize, int maxQueue, string fileName)
		{
			blocks = new QueueWithLimit<byte[]>(maxQueue);
			this.blockSize = blockSize;
			this.fileName = fileName;
			ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc));
		}

		public bool Done
		{
			get
			{
				return done;
			}
		}
		public byte[] BlockingRemove()
		{
			return blocks.BlockingRemove();
		}

		void ThreadProc(object foo)
		{
			byte[] buf = null;
			try
			{
				using (BinaryReader f = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
				{
					for (; ; )
					{
						if (killed)
							break;
						buf = f.ReadBytes(blockSize);
						// If the file length is an exact multiple of blockSize (for example 8
						// bytes with blockSize 4), the reads return 4, 4 and then 0 bytes; the
						// empty one is not queued.
						if (buf.Length > 0)
							blocks.Add(buf);
						// A read shorter than blockSize means the end of the file was reached.
						if (buf.Length != blockSize)
							break;
					}
				}
			}
			finally
			{
				// This runs even when opening the file throws, so the queue is ended on failure
				// too.
				done = true;
				blocks.EndOfData();
			}
		}

		public void Dispose()
		{
			if (killed)
				return;
			killed = true;
			// Blocks that are queued but not yet taken are discarded.
			blocks.Clear();
			blocks.EndOfData();
		}
	}
}
