using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
    public partial class CmCellVolumes
    {
        /// <summary>
        /// Takes the first size points of the block, only its visible ones when asked.
        /// </summary>
        private void AddPointsFromBlock(CmPointBlock block, int size, bool visibleOnly)
        {
            bool[] visibles = block.Visibles;
            for (int i = 0; i < size; i++)
            {
                if (visibleOnly && visibles != null && !visibles[i]) continue;
                _Points.Add(block.GetPoint(i));
            }
        }
    }
}
