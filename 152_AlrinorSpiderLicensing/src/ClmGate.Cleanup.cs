namespace Alrinor.Spider.Licensing
{
    public partial class ClmGate< TFeatureEnum >
    {
        /// <summary>
        /// Drops the native gate and signal bridge; the gate then counts as not initialized.
        /// </summary>
        private unsafe void Cleanup()
        {
            this.m_pClmGate = null;
            this.m_pSignalBridge = null;
        }
    }
}
