// Stand-in for the Cyvovan.Persistence key binding of an entity type: the member that gives an entity's row key.
namespace Cyvovan.Persistence.Bindings
{
    public interface IKeyBinding
    {
        object GetKey(object entity);
    }
}
