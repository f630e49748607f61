using System;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Reports one layer and its module count. ModulesCount is never assigned in the code here, so
    /// it stays 0.
    /// </summary>
    public class CompositionLayerEventArgs : System.EventArgs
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
        /// It has a private setter only and the constructor does not set it.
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
