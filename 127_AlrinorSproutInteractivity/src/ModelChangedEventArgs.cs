using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Provides information about an occurring model change event.
    /// </summary>
    public sealed class ModelChangedEventArgs : ModelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelChangedEventArgs"/> class.
        /// </summary>
        /// <summary>The key under which a tree builder's context keeps the change that triggered its rebuild (142 ObjectInspector).</summary>
        public const string ModelChangedEventArgsKey = "SourceTB";

        public ModelChangedEventArgs() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelChangedEventArgs"/> class.
        /// </summary>
        public ModelChangedEventArgs(IOperation operation) : base(operation) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelChangedEventArgs"/> class.
        /// </summary>
        public ModelChangedEventArgs(ModelChangedEventArgs modelChangedEventArgs) : base(modelChangedEventArgs) { }
    }
}
