// Stand-in for the native licence client's gate object (IClmGate), which the C++/CLI wrapper
// ClmGate holds by pointer. There is no licence client here: no gate is ever created, so the
// wrapper's pointer stays null and every licensed call is refused as "not initialized".
public struct IClmGate
{
}
