// Stand-in for the Cyvovan.Persistence table binding of an entity type: the table its entities are stored in.
namespace Cyvovan.Persistence
{
    public interface ITableBinding
    {
        /// <summary>The namespace of the table; null for the factory's root namespace.</summary>
        string Namespace { get; }

        string TableName { get; }
    }
}
