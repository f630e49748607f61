using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SelviZa.PrivateUtilities;

/// <summary>
/// Contains names and aliases of this machine.
/// </summary>
internal class MachineNames
{
    private const string Ipv4Loopback = "127.0.0.1";
    private const string Ipv6Loopback = "[::1]";

    private readonly string machineName;
    private readonly string localHostName;
    private readonly System.Collections.Generic.ICollection<string> allNames;
    private readonly System.Collections.Generic.ICollection<string> localNames;

    /// <value>IPV4 loopback address - <b>"127.0.0.1"</b></value>
    public string LocalHostAddress
    {
        get
        {
            return Ipv4Loopback;
        }
    }

    /// <value>IPV6 loopback address - <b>"[::1]"</b></value>
    public string LocalHostAddressV6
    {
        get
        {
            return Ipv6Loopback;
        }
    }

    /// <summary>
    /// Initializes a new instance of the MachineNames class.
    /// </summary>
    public MachineNames()
        : this(false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the MachineNames class.
    /// </summary>
    /// <param name="includeScopedAddresses">Controls if IPV6 addresses containing a scope id are used as names</param>
    public MachineNames(bool includeScopedAddresses)
    {
        // The machine name is stored IDN-encoded, so comparisons use the encoded form.
        machineName = Idn.Encode(Environment.MachineName);

        Dictionary<string, string> names = new System.Collections.Generic.Dictionary<string, string>();

        // Add generic host names now.
        names["localhost"] = "localhost";
        names[""] = "";
        names[LocalHostAddress] = LocalHostAddress;
        names[LocalHostAddressV6] = LocalHostAddressV6;
        // allNames keeps the key view of this first dictionary, which holds the generic
        // loopback names. names is reassigned below, and the real addresses and aliases found
        // there are copied back into this first dictionary as well.
        allNames = names.Keys;
        Dictionary<string, string> all = names;

        // Compute the real machine names. We still have to take into consideration any aliases the machine might have
        try
        {
            // The DNS lookup can throw SocketException. In that case localNames is empty and
            // localHostName falls back to the machine name.
            System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            names = new System.Collections.Generic.Dictionary<string, string>();

            foreach (System.Net.IPAddress address in hostEntry.AddressList)
            {
                string addressString = null;
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    // IPV6 addresses containing '%' carry a scope id and are skipped unless requested
                    if (includeScopedAddresses || !address.ToString().Contains("%"))
                    {
                        // IPv6 addresses are stored in brackets, matching the form of
                        // LocalHostAddressV6.
                        addressString = "[" + address.ToString() + "]";
                    }
                }
                else if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    // In this case an IPV4 address
                    addressString = address.ToString();
                }
                if (addressString != null)
                {
                    // Using the dictionary as a set means duplicate addresses or aliases appear
                    // only once.
                    names[addressString] = addressString;
                }
            }

            foreach (string name in hostEntry.Aliases)
            {
                string encodedName = Idn.EncodeFullName(name);
                names[encodedName] = encodedName;
            }

            string hostname = Idn.EncodeFullName(hostEntry.HostName);

            names[hostname] = hostname;

            // The DNS host name is used as the local host name, not Environment.MachineName.
            localHostName = hostname;
            foreach (string localName in names.Keys)
            {
                all[localName] = localName;
            }
            localNames = names.Keys;
        }
        catch (System.Net.Sockets.SocketException)
        {
            localNames = new string[0];
            localHostName = machineName;
        }
    }

    internal string MachineName
    {
        get
        {
            return this.machineName;
        }
    }

    internal string LocalHostName
    {
        get
        {
            return localHostName;
        }
    }

    internal System.Collections.Generic.ICollection<string> AllNames
    {
        get
        {
            return allNames;
        }
    }

    internal System.Collections.Generic.ICollection<string> LocalMachineNames
    {
        get
        {
            return localNames;
        }
    }

    internal bool IsLocalMachineName(string name)
    {
        if (name != null)
        {
            // The generic and real names in AllNames are matched, and the match is exact. A null name
            // is never local.
            return this.AllNames.Contains(name);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Merges sorted run files pairwise by level until a single sorted file remains.
/// </summary>
internal class MultiwayTreeMerger : IDisposable
{
    private int blockSize;
    private int maxQueue;
    private int recordSize;
    private RecordComparator comparator;
    private MergeSorterParameters parameters;
    private MergeSorter sorter;
    private int pendingPasses;
    private PendingRun[] levels = new PendingRun[5];
    private object syncRoot = new object();
    /// <summary>
    /// The event starts signalled so that Wait returns immediately when no pass has been started.
    /// </summary>
    private ManualResetEvent passesDone = new ManualResetEvent(true);

    ~MultiwayTreeMerger()
    {
        Dispose(false);
    }

    /// <summary>
    /// The sorter this merger works for.
    /// </summary>
    public MergeSorter Sorter
    {
        get
        {
            return sorter;
        }
    }

    protected void BeginPass()
    {
        lock (syncRoot)
        {
            pendingPasses++;
            passesDone.Reset();
        }
    }

    protected void EndPass()
    {
        lock (syncRoot)
        {
            pendingPasses--;
            if (pendingPasses == 0)
            {
                passesDone.Set();
            }
        }
    }

    /// <summary>
    /// Waits until all running merge passes are done.
    /// </summary>
    public void Wait()
    {
        passesDone.WaitOne();
    }

    public MultiwayTreeMerger(MergeSorter sorter, MergeSorterParameters parameters)
    {
        this.sorter = sorter;
        this.parameters = parameters;
        blockSize = parameters._BlockSize;
        maxQueue = parameters._MaxQueue;
        recordSize = parameters._RecordSize;
        comparator = parameters._Comparator;
    }

    /// <summary>
    /// Adds a sorted run file. If a run of the same level is waiting, both are merged into a run of the next level.
    /// </summary>
    /// <param name="path">Path of the sorted run file</param>
    /// <param name="recordCount">Number of records in the file</param>
    /// <param name="level">Merge level of the file</param>
    /// <param name="progress">Progress meter, may be null</param>
    public void Add(string path, long recordCount, int level, SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress)
    {
        lock (syncRoot)
        {
            // The array grows to level + 5 entries, so any level can be stored. Existing pending
            // runs keep their positions.
            if (levels.Length <= level)
            {
                PendingRun[] grown = new PendingRun[level + 5];
                Array.Copy(levels, grown, levels.Length);
                levels = grown;
            }

            if (levels[level] == null)
            {
                levels[level] = new PendingRun(path, recordCount);
            }
            else
            {
                // Two runs of the same level become one run of the next level. The pass runs
                // synchronously under the lock. Its completion calls Add again for level + 1,
                // which can cascade upward; this works because Monitor locks are reentrant on the
                // same thread.
                string pendingPath = levels[level].Path;
                levels[level] = null;
                string outputPath = parameters.GenerateTempName();
                MergePass pass = new MergePass(blockSize, maxQueue, recordSize, comparator,
                    new MergePassCompletion(this, path, pendingPath, outputPath, level + 1, progress),
                    path, pendingPath, outputPath, progress);
                pass.StartPassSync();
            }
        }
    }

    /// <summary>
    /// Finalize the merge operation
    /// </summary>
    /// <param name="progress">Progress meter, may be null</param>
    /// <returns>The path of the final file</returns>
    public string Finish(SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress)
    {
        Wait();

        if (progress != null)
        {
            // This predicts the records the final merges will process, to size the progress
            // partition. For runs of 10, 20 and 40 records, the merges are 30 and then 70, so the
            // total is 100.
            long totalCount = 0;
            long runningCount = -1;
            for (int level = 0; level < levels.Length; level++)
            {
                if (levels[level] != null)
                {
                    if (runningCount == -1)
                    {
                        runningCount = levels[level].RecordCount;
                    }
                    else
                    {
                        long mergedCount = runningCount + levels[level].RecordCount;
                        totalCount += mergedCount;
                        runningCount = mergedCount;
                    }
                }
            }
            progress.PushPartition(1d, totalCount, "Finalizing Sort");
        }

        // Leftover runs are merged from the lowest level upward. The smallest run is carried to
        // the next occupied level, and its merged output lands one level higher, where this loop
        // picks it up as the new carry.
        PendingRun carry = null;
        for (int level = 0; level < levels.Length; level++)
        {
            if (levels[level] != null)
            {
                if (carry == null)
                {
                    carry = levels[level];
                    levels[level] = null;
                }
                else
                {
                    Add(carry.Path, carry.RecordCount, level, progress);
                    carry = null;
                    // The merge output must be in levels before the loop reaches the next level.
                    Wait();
                }
            }
        }

        if (progress != null)
        {
            progress.PopPartition();
        }
        return carry.Path;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Finishes a merge pass: notifies the sorter, removes the inputs and adds the output to the next level.
    /// </summary>
    private class MergePassCompletion : MergePass.IMergePassCallback
    {
        private MultiwayTreeMerger owner;
        private string firstPath;
        private string secondPath;
        private string outputPath;
        private int nextLevel;
        private SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress;

        public MergePassCompletion(MultiwayTreeMerger owner, string firstPath, string secondPath, string outputPath,
            int nextLevel, SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress)
        {
            this.owner = owner;
            this.firstPath = firstPath;
            this.secondPath = secondPath;
            this.progress = progress;
            this.outputPath = outputPath;
            this.nextLevel = nextLevel;
            // The pass is counted when the completion is built, before the merge starts, so Wait
            // cannot return while this pass is still running.
            this.owner.BeginPass();
        }

        private static void DeleteFile(string path)
        {
            // Each delete is tried up to 60 times, 500 ms apart, which is about 30 seconds. If
            // every attempt throws IOException, the file is left in place and no error is raised.
            for (int attempt = 0; attempt < 60; attempt++)
            {
                try
                {
                    File.Delete(path);
                    return;
                }
                catch (IOException)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public void MergeCompleted(long recordCount)
        {
            if (owner.Sorter._MergeDelegate != null)
            {
                // The callback runs before the inputs are deleted, so both input files still exist
                // when it sees them.
                owner.Sorter._MergeDelegate.Postmerge(firstPath, secondPath, outputPath);
            }
            DeleteFile(firstPath);
            DeleteFile(secondPath);
            // The output is added before EndPass so any cascading pass is counted before this one
            // is released. Otherwise pendingPasses could briefly reach zero and let Wait return
            // early.
            owner.Add(outputPath, recordCount, nextLevel, progress);
            owner.EndPass();
        }
    }

    private class PendingRun
    {
        public string Path;
        public long RecordCount;

        public PendingRun(string path, long recordCount)
        {
            Path = path;
            RecordCount = recordCount;
        }
    }
}

/// <summary>
/// Merges two sorted record files into one sorted output file.
/// </summary>
internal class MergePass
{
    private readonly FileBlockLoader firstLoader;
    private readonly FileBlockLoader secondLoader;
    private readonly FileBlockWriter writer;
    private readonly int blockSize;
    private readonly int recordSize;
    private readonly RecordComparator comparator;
    private readonly IMergePassCallback callback;
    private readonly SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress;

    public MergePass(int blockSize, int maxQueue, int recordSize, RecordComparator comparator, IMergePassCallback callback,
        string firstPath, string secondPath, string outputPath, SelviZa.PrivateUtilities.Progress.IAlgorithmProgress progress)
    {
        this.recordSize = recordSize;
        this.blockSize = blockSize;
        this.comparator = comparator;
        this.callback = callback;
        firstLoader = new FileBlockLoader(blockSize, maxQueue, firstPath);
        secondLoader = new FileBlockLoader(blockSize, maxQueue, secondPath);
        writer = new FileBlockWriter(outputPath);
        this.progress = progress;
    }

    /// <summary>
    /// Starts the pass on the thread pool.
    /// </summary>
    public void StartPass()
    {
        ThreadPool.QueueUserWorkItem(new WaitCallback(Run));
    }

    /// <summary>
    /// Starts the pass and does not return until the pass is done.
    /// </summary>
    public void StartPassSync()
    {
        Run(null);
    }

    private void Run(object state)
    {
        // Records per output block. For example, a block size of 4096 and a record size of 100
        // give 40 records per block.
        int recordsPerBlock = blockSize / recordSize;
        long recordCount = 0;
        int blockRecords = 0;
        byte[] buffer = new byte[blockSize];
        // Records are written into the fixed block buffer. A fresh buffer and writer are made
        // after each full block, because the filled buffer has been handed to the writer.
        BinaryWriter bufferWriter = new BinaryWriter(new MemoryStream(buffer));
        // A null block marks the end of that input file.
        byte[] first = firstLoader.BlockingRemove();
        byte[] second = secondLoader.BlockingRemove();
        int firstOffset = 0;
        int secondOffset = 0;
        long progressCount = 0;

        while (first != null && second != null)
        {
            bool takeFirst = false;
            bool skipSecond = false;
            // Records that compare equal are written only once: the first input's record is kept,
            // the second's is skipped, and both count toward progress. The output can therefore
            // hold fewer records than the two inputs together, and recordCount reports what was
            // written.
            switch (comparator(first, firstOffset, second, secondOffset))
            {
                case CompareResult.FirstLess:
                    takeFirst = true;
                    progressCount++;
                    break;
                case CompareResult.Equal:
                    takeFirst = true;
                    skipSecond = true;
                    progressCount += 2;
                    break;
                case CompareResult.SecondLess:
                    progressCount++;
                    break;
            }

            if (takeFirst)
            {
                bufferWriter.Write(first, firstOffset, recordSize);
                firstOffset += recordSize;
            }
            else
            {
                bufferWriter.Write(second, secondOffset, recordSize);
                secondOffset += recordSize;
            }
            if (skipSecond)
            {
                secondOffset += recordSize;
            }

            blockRecords++;
            if (blockRecords == recordsPerBlock)
            {
                writer.Add(buffer, 0, blockRecords * recordSize);
                recordCount += blockRecords;
                if (progress != null && progressCount > 0)
                {
                    progress.IncrementCount(progressCount);
                    progressCount = 0;
                }
                buffer = new byte[blockSize];
                bufferWriter = new BinaryWriter(new MemoryStream(buffer));
                blockRecords = 0;
            }

            // A block is finished when the offset reaches its length exactly. This relies on block
            // lengths being a multiple of recordSize.
            if (firstOffset == first.Length)
            {
                first = firstLoader.BlockingRemove();
                firstOffset = 0;
            }
            if (secondOffset == second.Length)
            {
                second = secondLoader.BlockingRemove();
                secondOffset = 0;
            }
        }

        if (progress != null && progressCount > 0)
        {
            progress.IncrementCount(progressCount);
        }

        // The last partial block is written with only its filled bytes.
        if (blockRecords > 0)
        {
            writer.Add(buffer, 0, blockRecords * recordSize);
            recordCount += blockRecords;
        }

        // Once one input is exhausted, the rest of the other is already sorted and is copied
        // without comparison. The bytes are converted back to records for the count.
        if (first != null && firstOffset < first.Length)
        {
            writer.Add(first, firstOffset, first.Length - firstOffset);
            long remaining = (first.Length - firstOffset) / recordSize;
            remaining += CopyRemaining(firstLoader, writer) / recordSize;
            recordCount += remaining;
            if (progress != null)
            {
                progress.IncrementCount(remaining);
            }
        }

        if (second != null && secondOffset < second.Length)
        {
            writer.Add(second, secondOffset, second.Length - secondOffset);
            long remaining = (second.Length - secondOffset) / recordSize;
            remaining += CopyRemaining(secondLoader, writer) / recordSize;
            recordCount += remaining;
            if (progress != null)
            {
                progress.IncrementCount(remaining);
            }
        }

        // The callback runs only after all output has been written, so the output file is complete
        // when the next level uses it.
        writer.SetInputDoneAndWait();
        if (callback != null)
        {
            callback.MergeCompleted(recordCount);
        }
    }

    /// <summary>
    /// Copies all remaining blocks of the loader to the writer.
    /// </summary>
    /// <returns>The number of bytes copied</returns>
    private static long CopyRemaining(FileBlockLoader loader, FileBlockWriter blockWriter)
    {
        long byteCount = 0;
        byte[] block;
        while ((block = loader.BlockingRemove()) != null)
        {
            byteCount += block.Length;
            blockWriter.Add(block);
        }
        return byteCount;
    }

    /// <summary>
    /// Receives the result of a finished merge pass.
    /// </summary>
    public interface IMergePassCallback
    {
        void MergeCompleted(long recordCount);
    }
}
