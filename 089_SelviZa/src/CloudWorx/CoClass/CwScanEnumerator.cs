using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    ///  This is a wrapper around a CwScanWorlds. We use it to provide a means
    ///  of enumerating an IDM's internal list of scans. NOTE: If we change the
    ///  scan selection, this all may be invalid.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwScanEnumerator))]
    public class CwScanEnumerator : ICwScanEnumerator
    {
        /// <summary>
        /// Starts at -1, so the first MoveNext moves to index 0.
        /// </summary>
        private int _Current; // index relative to selected scans
        private CwScan _CurrentScan;
        private readonly CmScanWorlds _CycloneScanWorlds;
        private readonly CmDbRef _CycloneScanWorldRef;
        /// <summary>
        /// Counted once when built, so later changes to the selection are not seen.
        /// </summary>
        private readonly int _ScanCount;

        // More efficient constructor (we know the index of the scan world);
        public CwScanEnumerator(CmScanWorlds scanWorlds, int swIndex)
        { 
            _CycloneScanWorlds = scanWorlds;
            _CycloneScanWorldRef = _CycloneScanWorlds.GetScanWorldPtr(swIndex).Ref;
            // there is no way to just get a list of internal scans while leaving
            // whatever current scan selection intact, so we have to
            // select the internal scans. Note that we were given an index.
            int[] inputList = new int[] { swIndex };
            // Replaces the host's current scan selection with this scan world's scans.
            _CycloneScanWorlds.Select(inputList);
            _ScanCount = _CycloneScanWorlds.GetSelectedScanCount();
            // inititally, point just before the first
            Reset();
        }
        public CwScanEnumerator(CmScanWorlds scanWorlds, CmDbRef swRef)
        {
            _CycloneScanWorlds = scanWorlds;
            _CycloneScanWorldRef = swRef;
            // get the internal index associated with the scan world reference.
            int swIndex = scanWorlds.FindScanWorld(swRef);
            // there is no way to just get a list of internal scans while leaving
            // whatever current scan selection intact, so we have to
            // select the internal scans.
            int[] inputList = new int[] { swIndex };
            _CycloneScanWorlds.Select(inputList);
            _ScanCount = _CycloneScanWorlds.GetSelectedScanCount();
            // inititally, point just before the first
            Reset();
        }
        
        public ICwScan Current
        {
            get
            {
                if (_CycloneScanWorlds == null)
                    return null;
                return _CurrentScan;
            }
        }

        public bool MoveNext()
        {
            // MoveNext() is called BEFORE Current,
            // so that the index is positioned over the current scan.
            if (_CycloneScanWorlds == null)
                return false;
            // Once past the end, every further call still returns false and Current keeps the last
            // scan.
            _Current++;
            if (_Current >= _ScanCount)
                return false;
            var scan = _CycloneScanWorlds.GetScanPtr(_Current);
            _CurrentScan = new CwScan(scan);
            return true;
        }


        public void Reset()
        {
            // Does not clear _CurrentScan, so Current returns the last scan until MoveNext is
            // called again.
            _Current = -1;
        }
    }
}
