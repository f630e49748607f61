// Stand-in for the native data dispatcher library's objects that the C++/CLI wrapper holds by
// pointer. There is no native dispatcher here: these are empty blocks of native memory, so a
// server never listens, a client never connects and no transfer ever arrives.
namespace COMM
{
    public struct CAutoConnector
    {
    }
}

namespace std
{
    public struct DataDispatcherPtr
    {
    }

    public struct DDClientPtr
    {
    }
}

namespace SPCOMM
{
    public struct CDataDispatcher
    {
    }

    public struct CDDClient
    {
    }

    public struct DDServerInfo
    {
    }

    public struct CTransfer
    {
    }

    public struct IDataDispatcherNotify
    {
    }

    public struct IDDClientNotify
    {
    }
}
