using System.Linq;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class ModelEventRelay
    {
        /// <summary>
        /// The model event of an operation done on the active project's catalog: its new, modified
        /// and removed entities and the settings it changed.
        /// </summary>
        private static ModelChangedEventArgs CreateModelChangedEvent(ProjectPerspective projectPerspective, OperationSucceededEventArgs e)
        {
            var modifiedSettings = Operation.GetModifiedSettings(e.Mode, e.Operation);
            return new ModelChangedEventArgs(e.Operation)
            {
                ModifiedEntities = e.ModifiedEntities,
                ModifiedSettings =
                    modifiedSettings == null
                        ? null
                        : modifiedSettings.ToDictionary(kv => kv.Key, kv => kv.Value.Item3),
                NewEntities = e.NewEntities,
                RemovedEntities = e.RemovedEntities,
                Source = ModelChangingSource.Operation
            };
        }
    }
}
