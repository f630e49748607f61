using System.IO;

namespace SelviZa.CloudWorx.Cyclone
{
    public partial class CmHideRegions
    {
        /// <summary>
        /// Reads the regions stored after the header of the buffer, as many whole regions as it
        /// holds, taking them into the project's coordinates.
        /// </summary>
        private void ReadFromBuffer(byte[] buffer)
        {
            int count = (buffer.Length - SizeInBytes) / CmHideRegion.SizeInBytes;
            using (var reader = new BinaryReader(new MemoryStream(buffer)))
            {
                reader.BaseStream.Position = SizeInBytes;
                for (int i = 0; i < count; i++)
                    Add(new CmHideRegion(reader, Owner.Transform));
            }
        }
    }
}
