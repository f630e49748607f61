namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// The properties of a project or document instance that the client reads.
    /// </summary>
    public class InstanceProperties
    {
        public string FileName { get; set; }
    }
}
