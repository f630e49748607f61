/*
 * Callback contract for encoder output: a start signal, slices with their info, and final profile,
 * info and statistics, all by pointer.
 */
namespace Alrinor.Sprout.Pcl.Core
{
    internal interface IPclEncoderSink
    {
        void Begin();

        unsafe void Handle(PclSliceInfo* sliceInfo, PclBuffer* slice);

        unsafe void Completed(PclEncoderProfile* profile, PclInfo* info, PclEncoderStat* stat);
    }
}
