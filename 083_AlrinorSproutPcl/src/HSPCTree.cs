using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NLog;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// The HSPC tree holds the necessary binary data to represent a hybrid sparse point cloud and defines the operations to update and manage that data.
    /// </summary>
    [DataContract, Serializable, EditorBrowsable(EditorBrowsableState.Advanced)]
    public sealed partial class HSPCTree
    {
        // ReSharper disable UnusedMember.Local

        /// <summary>
        /// Defines options to control the behavior to extract the HSPC tree nodes.
        /// </summary>
        [Flags]
        public enum LoadBehavior
        {
            /// <summary>
            /// An invalid behavior option
            /// </summary>
            Undefined = 0,

            /// <summary>
            /// Fetch the build in or the extracted HSPC node raw binary block
            /// </summary>
            FetchNodeData = 0x00000001,

            /// <summary>
            /// Cache the fetched extracted HSPC node raw binary block
            /// </summary>
            CacheNodeData = 0x00000002,

            /// <summary>
            /// Ignore any cached HSPC node raw binary block and always fetch them directly from the persistence store.
            /// </summary>
            IgnoreCachedNodeData = 0x00000004,

            // ReSharper restore UnusedMember.Local

            /// <summary>
            /// Default behaviour is to fetch the extracted HSPC node raw binary data and cache them ready for future access.
            /// </summary>
            Default = FetchNodeData | CacheNodeData
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pointFormat">The LAS point format supported by all HSPC nodes</param>
        public HSPCTree(int pointFormat)
        {
            // Only the base format is stored here; PointFormat adds or clears bit 0x40 on read,
            // depending on the deleted and labeled counts.
            this.pointFormat = pointFormat;

            // The guard byte used as first character makes sure the prefixed name is never
            // taken for a valid FTP directory name, since FTP directory list parsing skips anything not starting with [a-zA-Z].

            var uuid = Guid.NewGuid();
            // The blob key prefix is one guard character followed by the Base85 form of the GUID,
            // and ToFilename and GetFileName read the GUID back from characters 1 to 20. Changing
            // the guard character or the encoding breaks keys and file names already stored.
            blobKeyPrefix = string.Concat('\x7f', Base85.Encode(uuid));
            // The file name prefix is the same GUID as 32 hex digits without dashes. It is not
            // serialized, so GetFileName rebuilds it after deserialization.
            fileNamePrefix = uuid.ToString("N");

            GC.KeepAlive(this);
        }

        /// <summary>
        /// HSPC tree raw binary data
        /// </summary>
        [DataMember(Name="t")]
        private byte[] hspcTree;

        /// <summary>
        /// HSPC query tree raw binary data
        /// </summary>
        [DataMember(Name="q")]
        private byte[] hspcQueryTree;

        /// <summary>
        /// HSPC info raw binary data
        /// </summary>
        [DataMember(Name="i")]
        private byte[] hspcInfo;

        /// <summary>
        /// HSPC tree prefix for all keys
        /// </summary>
        [DataMember(Name="bkp")]
        private string blobKeyPrefix;

        /// <summary>
        /// The actual number of points stored in the HSPC tree nodes
        /// </summary>
        [DataMember(Name="pc")]
        private long pointCount;

        /// <summary>
        /// The actual number of deleted points in the HSPC tree nodes
        /// </summary>
        [DataMember(Name="dpc")]
        private long deletedPointCount;

        /// <summary>
        /// An array holding the actual number of points with a specific label - index is the label.
        /// </summary>
        [DataMember(Name = "cpc")]
        private long[] classificationPointCount;

        /// <summary>
        /// The computed LAS point format
        /// </summary>
        [DataMember(Name= "pf")]
        private int pointFormat;

        /// <summary>
        /// File name prefix of all HSPC node file names
        /// </summary>
        [NonSerialized]
        private string fileNamePrefix;

        /// <summary>
        /// Returns the actual point count
        /// </summary>
        public long PointCount
        {
            // Only code inside the assembly may set this, and no range check is made.
            get { return pointCount; }
            internal set
            {
                pointCount = value;
            }
        }

        /// <summary>
        /// Returns the actual deleted point count
        /// </summary>
        public long DeletedPointCount
        {
            get { return deletedPointCount; }
        }

        /// <summary>
        /// Returns the true if more than one point with a valid label is present in the HSPC tree.  
        /// </summary>
        public bool HasClassification
        {
            // The getter marshals as a one-byte bool for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The array is copied to a local first, because UpdateClassificationPointCount can
                // set the field to null.
                var labels = classificationPointCount;
                if (labels != null)
                {
                    // The loop starts at index 1, so points with label 0 never count as
                    // classified.
                    for (int lb = 1, le = labels.Length; lb < le; ++lb)
                    {
                        if (labels[lb] > 0L)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the number of points for each known label 
        /// </summary>
        public IReadOnlyList<long> ClassificationPointCount
        {
            get
            {
                // A long[] implements IReadOnlyList<long>, so this returns the array itself, or
                // null when no label has been counted.
                return classificationPointCount as IReadOnlyList<long>;
            }
        }

        /// <summary>
        /// Returns the number of points which yet no label has been assigned
        /// </summary>
        public long UnclassifiedPointCount
        {
            get
            {
                // With no label counts at all, every point counts as unclassified.
                var labels = this.classificationPointCount;
                if (labels == null)
                    return this.pointCount;
                if (labels != null)
                {
                    // approximate by the sum of all the labeled points and substract from the total number of points

                    var labeledPointCount = 0L;
                    // Label 0 is skipped here, as in HasClassification. For example, 1000 points
                    // with 300 labeled in labels 1 to 255 gives 700.
                    for (int lb = 1, le = labels.Length; lb < le; ++lb)
                        labeledPointCount += labels[lb];

                    var pointCount = this.pointCount;
                    // If the labeled sum reaches or exceeds the total, 0 is returned instead of a
                    // negative value.
                    if (labeledPointCount < pointCount)
                        return (pointCount - labeledPointCount);  
                }

                return 0L;
            }
        }

        /// <summary>
        /// Return the point format of the HSPC tree
        /// </summary>
        public int PointFormat
        {
            get
            {
                // Bit 6 (0x40) marks the extra bytes: 
                if ((this.deletedPointCount > 0) || this.HasClassification)
                {
                    // For example, a stored format of 3 reads as 0x43 (67) once any point is
                    // deleted or labeled.
                    return (this.pointFormat | 0x40);
                }

                // The bit is also cleared when it was stored set, so the result depends only on
                // the current counts.
                return (this.pointFormat & ~0x40);
            }
        }

        /// <summary>
        /// The unique key prefix for all HSPC blobs
        /// </summary>
        public string BlobKeyPrefix
        {
            get { return this.blobKeyPrefix; }
        }

        /// <summary>
        /// Returns the unique prefix for this HSPC tree
        /// </summary>
        public Guid Prefix
        {
            get
            {
                // Substring(1) drops the guard character before decoding. A null prefix, as after
                // deserialization without that member, yields Guid.Empty.
                var result = (null != blobKeyPrefix) ? Base85.Decode(blobKeyPrefix.Substring(1)) : Guid.Empty;
                GC.KeepAlive(this);
                return result;
            }
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly byte[] Empty = new byte[0];
        /// <summary>
        /// This cache is static and shared by every tree, and it is keyed by the full blob key so
        /// trees cannot collide. It holds up to 128 entries, and ClearCache empties it for all
        /// trees.
        /// </summary>
        private static readonly LRUCache<string,byte[]> Cache = new LRUCache<string,byte[]>(128);
        /// <summary>
        /// These three keys are held in memory on the tree itself rather than fetched as node
        /// blobs. Load and TryUpdate compare against them after lower-casing the key.
        /// </summary>
        private static readonly string HSPCTreeKey      = "/tree.hspc";
        private static readonly string HSPCQueryTreeKey = "/queryTree.hspc";
        private static readonly string HSPCInfoKey      = "/hspcInfo.json";

        /// <summary>
        /// Converts the suffix of the given HSPC blob identifier to a blob store key
        /// </summary>
        /// <param name="blobId">The suffix of the HSPC blob identifier</param>
        /// <returns>The HSPC blob store key to be used to store the HSPC much more efficient than the random blob identifier</returns>
        /// <exception cref="System.ArgumentNullException"> The blob identifier is null or empty.</exception>
        public static string ToKey(string blobId)
        {
            // Sprout blob key format [schema:1][HSPCTreeUID:20][ChildKey:up to 8]

            if (string.IsNullOrEmpty(blobId))
                throw new ArgumentNullException("blobId");

            // This skips the 1 schema character plus 20 GUID characters and keeps the child key. A
            // blobId shorter than 21 characters makes Substring throw.
            return CapitalizeBlobId(blobId.Substring(21));
        }

        /// <summary>
        /// Converts the full HSPC blob identifier to the HSPC blob store file name.
        /// </summary>
        /// <param name="blobId">The fill HSPC blob identifier like 'X_e*}%gUf]Bk-S>2}w]n*C000346365000000000020/tree.hspc'</param>
        /// <returns>The HSPC blob store file name to be used to store the HSPC much more efficient than the random blob identifier</returns>
        /// <exception cref="System.ArgumentNullException">The blob identifier is null or empty.</exception>
        public static string ToFilename(string blobId)
        {
            // Sprout blob key format [schema:1][HSPCTreeUID:20][ChildKey:up to 8]

            if (string.IsNullOrEmpty(blobId))
                throw new ArgumentNullException("blobId");

            var key = ToKey(blobId);
            // Characters 1 to 20 are the Base85 GUID, matching the prefix built in the
            // constructor.
            var uuid = Base85.Decode(blobId.Substring(1, 20));
            // The result is the 32 hex digits of the GUID followed by the capitalized child key.
            return uuid.ToString("N") + key;
        }

        /// <summary>
        /// Frees some memory by releasing the cached handles and data to binary blobs
        /// </summary>
        public static void ClearCache()
        {
            Cache.Clear();
        }

        /// <summary>
        /// Persist the given working unit and key for the tree and blob management
        /// </summary>
        /// <param name="workUnit">Operation unit to persist the key and data with</param>
        /// <param name="key">Child key to be persisted and used to address the data for later retrieval</param>
        /// <param name="data">Tree or blob data to be persisted</param>
        /// <returns>The just persisted blob or null if the operation failed</returns>
        public Blob Persist(ICatalogOperationUnit workUnit, string key, byte[] data)
        {
            // This uses another overload with Update|Add, and without the Internal flag that
            // TryUpdate passes.
            return Persist(workUnit, PersistMode.Update | PersistMode.Add, key, data);   
        }

        /// <summary>
        /// Retrieve the data stored under the given key
        /// </summary>
        /// <param name="blobDirectory">Base blob directory hosting the tree blob data files</param>
        /// <param name="key">Key to query the data from</param>
        /// <returns>Data of a blob stored with the key or empty in case of the key is unknown</returns>
        /// <exception cref="System.ArgumentNullException">One of the arguments is null.</exception>
        public byte[] Load(string blobDirectory, string key)
        {
            if (string.IsNullOrEmpty(blobDirectory)) throw new ArgumentNullException("blobDirectory");
            if (null == key) throw new ArgumentNullException("key");

            // Keys are lower-cased, so the file path below uses the lower-case key.
            key = key.ToLowerInvariant();
            
            if (string.Equals(key, HSPCTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcTree;
            }

            if (string.Equals(key, HSPCQueryTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcQueryTree;
            }

            if (string.Equals(key, HSPCInfoKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcInfo;
            }

            // The key is appended to the directory as it is, with no separator, so the key is
            // expected to begin with '/'. A missing file throws rather than returning empty.
            var data = File.ReadAllBytes(blobDirectory + key);
            GC.KeepAlive(this);
            return data;
        }

        /// <summary>
        /// Retrieve the data stored under the given key
        /// </summary>
        /// <param name="workUnit">Operational unit handling the IO operations</param>
        /// <param name="key">Key to query the data from</param>
        /// <param name="behavior">Optional options how the raw binary data should be extracted</param>
        /// <returns>
        /// Data of the blob stored with the key or empty in case of the key is unknown
        /// </returns>
        /// <exception cref="System.ArgumentNullException">One of the arguments is null.</exception>
        /// <remarks>
        /// In general the data is cached for any behavior and <paramref name="behavior"/> can only be a influencing the way data is retrieved for performance improvements.  
        /// </remarks>
        public byte [] Load(ICatalogOperationUnit workUnit, string key, LoadBehavior behavior)
        {
            if (null == workUnit) throw new ArgumentNullException("workUnit");
            if (null == key) throw new ArgumentNullException("key");

            byte [] bytes = null;
            
            // The cache and store keys are built from the lower-cased child key, so callers
            // differing only in case share one entry.
            key = key.ToLowerInvariant();
            
            if (string.Equals(key, HSPCTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcTree;
            }            

            if (string.Equals(key, HSPCQueryTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcQueryTree;
            }

            if (string.Equals(key, HSPCInfoKey, StringComparison.OrdinalIgnoreCase))
            {
                GC.KeepAlive(this);
                return hspcInfo;
            }

            var blobKey = string.Concat(blobKeyPrefix, key);

            // A cache hit returns the cached array itself, with no copy made.
            if ((behavior & LoadBehavior.IgnoreCachedNodeData) == 0)
            {
                if (Cache.TryGetValue(blobKey, out bytes))
                {
                    GC.KeepAlive(this);
                    return bytes;
                }
            }

            // Without FetchNodeData and without a cache hit, this returns the shared empty array,
            // never null.
            if ((behavior & LoadBehavior.FetchNodeData) == 0)
                return Empty;

            var blob = workUnit.Get<Blob, string>(blobKey);
            if (null != blob)
            {
                // A null or empty blob value is only logged. It is still cached and returned, so
                // the result may be null.
                if (null == blob.Value || (blob.Value.Length == 0))
                {
                    var warning = string.Format("Node {0} is null or empty", key);
                    logger.Warn(warning);
                }

                if ((behavior & LoadBehavior.CacheNodeData) != 0)
                {
                    var data = blob.Value;
                    Cache.TryAdd(blobKey, data);
                }
                var result = blob.Value;
                GC.KeepAlive(this);
                return result;
            }

            // Null, not empty, means the blob is missing from the store.
            var error = string.Format("Failed to load node {0}", key);
            logger.Error(error);

            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Retrieve the data stored under the given key
        /// </summary>
        /// <param name="workUnit">Operational unit handling the IO operations</param>
        /// <param name="key">Key to query the data from</param>
        /// <returns>Data of a blob stored with the key or empty in case of the key is unknown</returns>
        /// <exception cref="System.ArgumentNullException">One of the arguments is null.</exception>
        public byte[] Load(ICatalogOperationUnit workUnit, string key)
        {
            return Load(workUnit, key, LoadBehavior.Default);   
        }

        /// <summary>
        /// Tries to overwrite the blob data stored under the given key.
        /// </summary>
        /// <param name="workUnit">Operational unit handling the IO operations</param>
        /// <param name="key">The children key to be used to address the data</param>
        /// <param name="data">Tree or node data to be stored with the key.</param>
        /// <returns>
        /// Returns true if succeeded - otherwise false.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">One of the arguments is null.</exception>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TryUpdate(ICatalogOperationUnit workUnit, string key, byte[] data)
        {
            if (null == workUnit) throw new ArgumentNullException("workUnit");
            if (null == key) throw new ArgumentNullException("key");
           
            // The key is lower-cased here as in Load, so the cache entry removed below matches the
            // one Load created.
            key = key.ToLowerInvariant();
            var blobKey = string.Concat(blobKeyPrefix, key);
            
            // The three in-memory keys are never cached, so only node keys are evicted.
            if (!string.Equals(key, HSPCTreeKey, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(key, HSPCQueryTreeKey, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(key, HSPCInfoKey, StringComparison.OrdinalIgnoreCase))
            {
                // The cache entry is evicted before the write, so a failed write still leaves no
                // stale entry.
                Cache.Remove(blobKey);
            }

            try
            {
                // Null data deletes the blob, and any other data is written with update-or-add
                // semantics.
                if (null != data)
                {
                    Persist(workUnit, PersistMode.Update | PersistMode.Add | PersistMode.Internal, key, data);
                }
                else
                {
                    workUnit.Remove(typeof (Blob), blobKey);
                }

                GC.KeepAlive(this);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false instead of being passed on.
                logger.Error(ex);
            }

            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Retrieves an enumeration of currently available children keys.
        /// </summary>
        /// <param name="workUnit">Operational unit handling the IO operations</param>
        /// <returns>Keys to all stores HSPC tree nodes and queried by the given operation unit</returns>
        /// <exception cref="System.ArgumentNullException"> A given argument must not be null.</exception>
        public IEnumerable<string> GetKeys(ICatalogOperationUnit workUnit)
        {
            if (null == workUnit) throw new ArgumentNullException("workUnit");
            
            // The key range runs from the bare prefix to the prefix plus char 255, which covers
            // every child key that sorts below that character.
            const char childExtendedChar = (char)255;
            var childKeyStartMin = this.blobKeyPrefix;
            var childKeyStopMax = string.Concat(blobKeyPrefix, childExtendedChar);
            var ids = workUnit.Ids<Blob>(childKeyStartMin, childKeyStopMax);

            GC.KeepAlive(this);
            return ids;
        }

        /// <summary>
        /// Computes the storage file name of the given key for this HSPC tree
        /// </summary>
        /// <param name="key">One of the HSPC tree node keys</param>
        /// <returns>The storage file name of the given key to be used by the catalog access</returns>
        /// <exception cref="System.ArgumentNullException">The given key is null.</exception>
        public string GetFileName(string key)
        {
            if (null == key) throw new ArgumentNullException("key");

            if (null == fileNamePrefix)
            {
                // This rebuilds the prefix lazily after deserialization, since fileNamePrefix is
                // not serialized. A null blobKeyPrefix throws here.
                var uuid = Base85.Decode(blobKeyPrefix.Substring(1, 20));
                fileNamePrefix = uuid.ToString("N");
            }

            var result = this.fileNamePrefix + key;
                        
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Throws an invalid data exception if the mandatory member of a hspc tree are empty
        /// </summary>
        public void ThrowIfInvalid()
        {
            // A tree that is missing any of the three in-memory blobs, or its key prefix, cannot
            // be used.
            if ((null == this.hspcTree) || (null == this.hspcQueryTree) || (null == this.hspcInfo) ||
              string.IsNullOrEmpty(this.blobKeyPrefix))
            {
                throw new InvalidDataException("Invalid HSPC tree");
            }

            GC.KeepAlive(this);
        }
        
        internal void UpdateDeletedPointCount(long updateCount)
        {
            // The count is clamped at 0, so removing more points than were counted gives 0 and not
            // a negative value.
            var sum = deletedPointCount + updateCount;
            var delta = sum <= 0L ? 0L : sum;
            deletedPointCount = delta;
        }

        internal void UpdateClassificationPointCount(byte label, long updateCount)
        {
            if (null == classificationPointCount)
            {
                // There is one slot for each possible byte label, 256 in all, so the index below
                // can never be out of range.
                classificationPointCount = new long[256];
            }

            var index = (int)label;
            var pointCounts = classificationPointCount;
            var sum = pointCounts[index] + updateCount;
            // Counts are clamped at 0, for example 5 plus -8 gives 0.
            var delta = (sum <= 0L) ? 0L : sum;
            pointCounts[index] = delta;

            // The array is dropped only on a decrease that leaves labels 1 to 255 at zero. Any
            // count left in label 0 is then lost too.
            if ((updateCount < 0L) && !HasClassification)
            {
                // nothing left - just kick it since not needed anymore
                classificationPointCount = null;    
            }
        }

        /// <summary>
        /// Converts the lower case letters 'g' to 'z' in the last path segment of the given blob id to upper case,
        /// leaving the first and the last four characters unchanged.
        /// </summary>
        /// <param name="blobId">the blob to be operated on</param>
        /// <returns>
        /// The blob id with the capitalized last path segment
        /// </returns>
        private static string CapitalizeBlobId(string blobId)
        {
            if (string.IsNullOrEmpty(blobId))
                return blobId;

            var chars = blobId.ToCharArray();

            // This walks backwards and skips the last four characters and index 0. It stops at the
            // first path separator, so only the last segment changes. For example, "/00ab3g.hspc"
            // keeps ".hspc" and turns 'g' into 'G'.
            for (int i = chars.Length - 5; i > 0; --i)
            {
                char ch = chars[i];
                if ((ch == '/') || (ch == '\\'))
                    break;

                // Only 'g' to 'z' are changed, so the hex digits a to f stay lower case.
                if ((ch >= 'g') && (ch <= 'z'))
                {
                    chars[i] = char.ToUpperInvariant(ch);
                }
            }

            return new string(chars);
        }
    }
}
