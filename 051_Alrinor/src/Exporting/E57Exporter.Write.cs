using System;
using Alrinor.Sprout.Persistence.Contracts;

namespace Exporting
{
    /// <summary>
    /// The native half of the exporter (its C++/CLI body is not in the part): hands the open native
    /// file to the E57 library, which writes the catalog's point clouds.
    /// </summary>
    internal sealed partial class E57Exporter
    {
        private unsafe void mZiagnLfetXxEw6(ICatalogOperationUnit catalogOperationUnit)
        {
            E57NativeWriter.Write((IntPtr)this.nativeFile);
        }
    }
}
