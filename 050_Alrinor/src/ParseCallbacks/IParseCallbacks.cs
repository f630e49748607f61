/*
 * Internal callback contract whose calls take raw unmanaged pointers to parse events, records, and
 * result, report and scan state.
 */
using Native.CopyHandles;

namespace ParseCallbacks
{
    internal interface IParseCallbacks
    {
        void Begin();

        unsafe void Handle(ParseEvent* parseEvent, RecordEvent* record);

        unsafe void Completed(ResultState* result, ReportState* report, ScanSummary* summary);
    }

}
