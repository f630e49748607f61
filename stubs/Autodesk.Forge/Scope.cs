// Stand-in for the Forge SDK's OAuth scopes; each is sent by its scope name.
namespace Autodesk.Forge
{
    public enum Scope
    {
        DataRead,
        DataWrite,
        DataCreate
    }
}
