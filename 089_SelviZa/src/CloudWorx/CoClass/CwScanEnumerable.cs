using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    ///  This effectively wraps CmScanWorlds. We use it for providing a
    ///  means of enumerating the iternal IDM Scans within a project,
    ///  associated with a single scanworld.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwScanEnumerable))]
    public class CwScanEnumerable : ICwScanEnumerable
    {
        /// <summary>
        /// A scan-world set with one scan world in it; each GetEnumerator call builds a new
        /// enumerator.
        /// </summary>
        private readonly CmScanWorlds _CycloneScanWorlds;
        private readonly CmDbRef _CycloneScanWorld;
        public CwScanEnumerable(CmScanWorlds scanWorlds, int swIndex)
        {
            _CycloneScanWorlds = scanWorlds;
            _CycloneScanWorld = _CycloneScanWorlds.GetScanWorldPtr(swIndex).Ref;
        }
        
        public CwScanEnumerable(CmScanWorlds scanWorlds, CmDbRef swRef)
        {
            _CycloneScanWorlds = scanWorlds;
            _CycloneScanWorld = swRef;
        }

        public ICwScanEnumerator GetEnumerator()
        {
            // Creating an enumerator changes the scan selection of the shared scan worlds.
            return new CwScanEnumerator(_CycloneScanWorlds, _CycloneScanWorld);
        }
    }
}
