using Alrinor.Sprout.Dom;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Interactivity.Events
{
    /// <summary>
    /// This event arg story the <seealso cref="IDomainObjectReference"/>
    /// instance representing the model which is changed. (Or to be changed)
    /// </summary>
    public sealed class ModelChangedEventArgs : ModelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelChangedEventArgs" />
        /// class.
        /// </summary>
        public ModelChangedEventArgs() {}
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="modelChangedEventArgs">other instances we need to store</param>
        public ModelChangedEventArgs(ModelChangedEventArgs modelChangedEventArgs) {}
    }
}
