/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
namespace vc.cppcli.modopts
{
    internal class ThisPointer
    {
        public ThisPointer()
        {
        }
    }
}
