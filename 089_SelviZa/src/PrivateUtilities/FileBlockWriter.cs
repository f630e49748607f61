namespace SelviZa.PrivateUtilities
{
    using System;
    using System.Threading;
    using System.IO;


    /// <summary>
    /// Simple thread safe FileBlockWriter
    /// </summary>
    public class FileBlockWriter : IDisposable
    {
        /// <summary>
        /// The queue of things to write out.
        /// </summary>
        private QueueWithLimit<block> DataToWrite;

        /// <summary>
        /// The file name to write out.
        /// </summary>
        private String OutputFileName;

        /// <summary>
        /// Allows us to detect when output is done.
        /// </summary>
        private ManualResetEvent Done = new ManualResetEvent(false);

        /// <summary>
        /// The error raised by the writer thread, if any.
        /// </summary>
        private Exception WriteError;


        /// <summary>
        /// Constructor for Simple thread safe FileBlockWriter; uses thread pool.
        /// </summary>
        public FileBlockWriter(String fileName)
        {
            OutputFileName = fileName;
            // The queue holds at most 10 blocks; Add is expected to wait once the writer falls
            // that far behind.
            DataToWrite = new QueueWithLimit<block>(10);
            // The writer runs on a pool thread, and the file is only opened there, so an open
            // error shows up on that thread and not in this constructor.
            ThreadPool.QueueUserWorkItem(Entry2);
        }


        /// <summary>
        /// Called to indicate we are done adding stuff to queue and we need to
        /// wait for the queue to empty before returning.
        /// </summary>
        public void SetInputDoneAndWait()
        {
			// Signal the end of data and wait for the writer to finish
            DataToWrite.EndOfData();
            // Done is set only after the writer has drained the queue and closed the file, so when
            // this returns every added block is on disk.
            Done.WaitOne();
            if (null != WriteError)
                throw new IOException("Writing " + OutputFileName + " failed.", WriteError);
            return;
        }

        /// <summary>
        /// Add a byte array to the queue to eventually be written to the file.
        /// </summary>
        public void Add(Byte[] b)
        {
            // The block keeps a reference to the caller's array, so changing it before the writer
            // gets to it changes the bytes that are written.
            DataToWrite.Add(new block(b, 0, b.Length));
        }

        /// <summary>
        /// Add a byte array to the queue to eventually be written to the file.
        /// </summary>
        public void Add(Byte[] b, Int32 offset, Int32 length)
        {
            DataToWrite.Add(new block(b, offset, length));
        }

        /// <summary>
        /// The main loop for the writer
        /// </summary>
        void Entry2(object o)
        {
			// The file mode comes from MergeSorter.DebugParams, so whether an existing file is
			// overwritten or the write fails is decided there.
			try
			{
			using (BinaryWriter w = new BinaryWriter(new FileStream(OutputFileName, MergeSorter.DebugParams._CreateFileMode)))
			{
				block item = DataToWrite.BlockingRemove();
				// A null from BlockingRemove means end of data, and the loop ends only after every
				// block queued earlier has been written.
				while (null != item)
				{
					w.Write(item.Data, item.Offset, item.Length);
					item = DataToWrite.BlockingRemove();
				}
			}
			}
			catch (Exception ex)
			{
				WriteError = ex;
				// The remaining blocks are taken and dropped, so Add does not wait forever on a
				// full queue.
				while (null != DataToWrite.BlockingRemove())
				{
				}
			}
			finally
			{
            // If opening or writing throws, the error is kept for SetInputDoneAndWait and Done is
            // still set.
            Done.Set();
			}
        }


        /// <summary>
        /// Simple implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            // Dispose only marks the end of data and does not wait; the writer thread can still be
            // writing after Dispose returns.
            DataToWrite.EndOfData();
        }

        /// <summary>
        /// Little thing to hold one block to write
        /// </summary>
        private class block
        {
            /// <summary>
            /// The actual data byte array
            /// </summary>
            public readonly byte[] Data;

            /// <summary>
            /// The offset within the byte array of the data to write
            /// </summary>
            public readonly int Offset;

            /// <summary>
            /// The length of the block to write out
            /// </summary>
            public readonly int Length;

            /// <summary>
            /// Block constructor.
            /// </summary>
            public block(byte[] d, int o, int l) { this.Data = d; this.Offset = o; this.Length = l; }
        }



    }
}
