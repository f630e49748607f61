namespace SelviZa.CloudWorx.CoClass
{
    partial class CwRenderPointBlocks
    {
        /// <summary>
        /// The visible points of the blocks that the view currently shows.
        /// </summary>
        public override int PointsRendered
        {
            get
            {
                int count = 0;
                foreach (int blockId in _BlockIds)
                    count += GetLoadSize(blockId);
                return count;
            }
        }
    }
}
