using System;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Reports one layer and its module count. ModulesCount is set only when the layer is about to
    /// be initialized, and stays 0 otherwise.
    /// </summary>
    public partial class CompositionLayerEventArgs : System.EventArgs
    {
        private CompositionLayer compositionLayer;
        private int modulesCount;

        public CompositionLayerEventArgs(CompositionLayer compositionLayer)
        {
            this.CompositionLayer = compositionLayer;
        }

        public CompositionLayer CompositionLayer
        {
            get
            {
                return this.compositionLayer;
            }

            private set
            {
                this.compositionLayer = value;
            }
        }
        
        /// <summary>
        /// It has a private setter only; the one-argument constructor does not set it.
        /// </summary>
        public int ModulesCount
        {
            get
            {
                return this.modulesCount;
            }

            private set
            {
                this.modulesCount = value;
            }
        }
    }
}
