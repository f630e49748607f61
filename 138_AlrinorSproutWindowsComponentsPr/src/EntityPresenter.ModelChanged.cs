namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Interactivity;

    /// <summary>
    /// The model-change handling that the presenters declaring IHandle&lt;ModelChangedEventArgs&gt; inherit.
    /// </summary>
    internal abstract partial class EntityPresenter<T>
    {
        /// <summary>
        /// Hands a model change that this presenter accepts to <see cref="Handle(IEnumerable{ModelChangedEventArgs})"/>.
        /// </summary>
        /// <param name="message">The model change.</param>
        public void Handle(ModelChangedEventArgs message)
        {
            if (message == null || !this.CanHandleModelChanged(message))
            {
                return;
            }

            this.Handle(new[] { message });
        }

        /// <summary>
        /// Reacts to model changes; presenters that follow their entity's changes override it.
        /// </summary>
        /// <param name="messages">The model changes.</param>
        protected virtual void Handle(IEnumerable<ModelChangedEventArgs> messages)
        {
        }
    }
}
