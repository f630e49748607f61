// Stand-in for the native licence client's signal bridge (CLicensingSignalBridge), which passes
// grace-period signals to the managed ClmGate. With no licence client no signal is ever sent.
public struct CLicensingSignalBridge
{
}
