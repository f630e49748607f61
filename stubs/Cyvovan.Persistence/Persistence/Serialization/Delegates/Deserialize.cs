// Stand-in for the Cyvovan.Persistence custom decoder delegate: reads one value of a registered type.
namespace Cyvovan.Persistence.Serialization.Delegates
{
    public delegate object Deserialize(Deserializer deserializer);
}
