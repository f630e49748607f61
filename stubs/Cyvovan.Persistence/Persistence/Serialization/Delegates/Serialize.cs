// Stand-in for the Cyvovan.Persistence custom encoder delegate: writes one value of a registered type.
namespace Cyvovan.Persistence.Serialization.Delegates
{
    public delegate void Serialize(Serializer serializer, object value);
}
