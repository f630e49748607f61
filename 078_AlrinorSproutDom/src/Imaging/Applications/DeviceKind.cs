namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// This enum is used both for the SfM device and for the SGM device. Undefined is zero and the
    /// default. CPU, GPU and CUDA are implicitly 1 to 3, so reordering them changes the stored
    /// values.
    /// </summary>
    public enum DeviceKind
    {
        /// <summary>
        /// The undefined device.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Central Processing Unit (CPU) mode.
        /// </summary>
        /// <remarks>
        /// The CPU can perform any task, but it is generally slower than the GPU.
        /// </remarks>
        CPU,

        /// <summary>
        /// Graphics Processing Unit (GPU) mode.
        /// </summary>
        /// <remarks>
        /// GPU is fast but a limited number of matching pairs are available.
        /// </remarks>
        GPU,

        /// <summary>
        /// Compute Unified Devide Architecture processing mode.
        /// </summary>
        /// <remarks> 
        /// Slow, outdated code that can only match sparse points, not advisable to use.
        /// </remarks>
        CUDA,
        // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        CudaMultiView,
        CppMultiView,
    }
}
