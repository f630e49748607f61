// Stand-in for the Cyvovan.Persistence configuration of an entity manager factory.
namespace Cyvovan.Persistence
{
    public sealed class PersistenceConfiguration
    {
        /// <summary>The namespace the factory's tables live in, from the system root ("/").</summary>
        public string RootNamespace { get; set; } = "/";
    }
}
