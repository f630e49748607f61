/*
 * Declares a project builder that receives a session, project reference, transformation set, code
 * table and project settings. It exposes CreateOpenAndActivate and receives project-instantiated
 * events through the weak event listener interface.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using System.Collections.Concurrent;
using System.Security;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Management
{
    public sealed class ProjectBuilder : IWeakEventListener<ProjectInstantiatedEventArgs>
    {
        public ProjectBuilder(Session session, IProjectReference projectReference, ITransformationSet transformationSet, ICodeTable codeTable, ProjectSettings projectSettings)
        {
        }

        public void CreateOpenAndActivate()
        {
        }

        /// <summary>
        /// Because the interface is implemented explicitly, Listen can be called only through an
        /// IWeakEventListener&lt;ProjectInstantiatedEventArgs&gt; reference, not on ProjectBuilder
        /// directly.
        /// </summary>
        void IWeakEventListener<ProjectInstantiatedEventArgs>.Listen(object sender, ProjectInstantiatedEventArgs message)
        {
        }
    }
}
