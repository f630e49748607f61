namespace Alrinor.Sprout.Remoting.Jobs
{
    /// <summary>
    /// Messages of the job client objects.
    /// </summary>
    internal static class Messages
    {
        public const string ClientMissing = "The job has not been connected to a job client.";
    }
}
