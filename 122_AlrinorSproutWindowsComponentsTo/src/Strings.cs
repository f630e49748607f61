namespace Alrinor.Sprout.Windows.Components.Tools
{
    using Alrinor.Sprout.Geomatics.Contracts.Mvs;

    /// <summary>
    /// Fixed names and messages of this part: the argument names of the processing jobs the task manager lists, the style keys of the
    /// reference station points and an exception message.
    /// </summary>
    internal static class Strings
    {
        internal const string ImageGroupName = MvsProcessingJobWorkers.Arguments.ImageGroupName;

        internal const string MvsProcessingParameter = "MvsProcessingParameter";

        internal const string CoereSfmProcessingMode = "CoereSfmProcessingMode";

        internal const string CoereOrthoProcessingMode = "CoereOrthoProcessingMode";

        internal const string CreatorMachine = "CreatorMachine";

        internal const string UserStationPointKey = "UserStationPoint";

        internal const string PermanentStationPointKey = "PermanentStationPoint";

        internal const string CreateInstanceForViewModelFailed = "No instance could be created for the view model.";
    }
}
