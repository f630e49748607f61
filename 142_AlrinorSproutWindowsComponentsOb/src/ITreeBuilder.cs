using System;
using System.Threading;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Builds the object inspector trees and tells listeners when they have been created or
    /// rebuilt.
    /// </summary>
    internal interface ITreeBuilder
    {
        /// <summary>
        ///     Event which is raised when the tree has been created
        /// </summary>
        event EventHandler TreeCreatedOrUpdated;
        
        /// <summary>
        /// Empties the trees so that CreateTrees can fill them again.
        /// </summary>
        void Clear();

        void CreateTrees(CancellationToken cancellationToken);

        void UpdateTrees(CancellationToken cancellationToken, ModelChangedEventArgs modelChanged);
    }
}
