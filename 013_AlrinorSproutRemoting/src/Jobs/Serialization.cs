using System;

namespace Alrinor.Sprout.Remoting.Jobs
{
    /// <summary>
    /// One-time registration of the job and asset message types, and of the encoders of the saved
    /// job queue and asset container, with the shared persistence serializer, after the remoting
    /// types.
    /// </summary>
    internal static class Serialization
    {
        private static bool registered;

        public static void RegisterEncoders()
        {
            if (registered)
            {
                return;
            }

            global::Alrinor.Sprout.Remoting.Serialization.RegisterEncoders();

            var serializer = RemotingServiceProvider.GetPersistenceProvider().GetSerializer();

            // Ids identify types on the wire and must match on both sides.
            var typeCodes = new[]
            {
                new { Id = 12296, Type = typeof(RpcRequest) },
                new { Id = 12297, Type = typeof(RpcResponse) },
                new { Id = 12298, Type = typeof(RpcHostInfo) },
                new { Id = 12304, Type = typeof(JobInfo) },
                new { Id = 12305, Type = typeof(JobRequest) },
                new { Id = 12306, Type = typeof(JobStatus) },
                new { Id = 12307, Type = typeof(JobState) },
                new { Id = 12308, Type = typeof(JobPriority) },
                new { Id = 12309, Type = typeof(JobCreatedEventArgs) },
                new { Id = 12310, Type = typeof(JobDeletedEventArgs) },
                new { Id = 12311, Type = typeof(JobStatusChangedEventArgs) },
                new { Id = 12312, Type = typeof(Assets.AssetInfo) },
                new { Id = 12313, Type = typeof(Assets.AssetFileInfo) }
            };

            foreach (var typeCode in typeCodes)
            {
                serializer.RegisterTypeCode(typeCode.Id, typeCode.Type);
            }

            // The saved job queue and asset container.
            DictionaryEncoder.Register<Guid, JobQueue.ScheduledJob>(serializer, 12314);
            DictionaryEncoder.Register<Guid, Assets.AssetContainer.AssetItem>(serializer, 12315);
            DictionaryEncoder.Register<Guid, Assets.AssetContainer.AssetFileItem>(serializer, 12316);

            registered = true;
        }
    }
}
