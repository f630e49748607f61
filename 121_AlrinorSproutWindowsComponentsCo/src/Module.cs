/*
 * Registers the Cogo job document type with the document manager once all modules have loaded. If
 * a database settings profile is present, it also binds the job's child element collection to the
 * Cogo method type, using a localized column. Initialize only subscribes the handler, so the
 * registration runs later when the readiness event fires, and Uninitialize does nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Caliburn.Micro;

using Alrinor.Sprout.Application.ViewModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Cogo.Jobs;
using Alrinor.Sprout.Windows.Components.Cogo.Resources.Help;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Policy;
using Alrinor.Sprout.Windows.ViewModel;

using Job_jobs_Job =
    Alrinor.Sprout.Windows.Components.Cogo.Jobs.Job;

using CogoMethod_jobs_CogoMethod =
    Alrinor.Sprout.Windows.Components.Cogo.Jobs.CogoMethod;

namespace Alrinor.Sprout.Windows.Components.Cogo
{
    [SproutModule("Alrinor.Sprout.Windows.Components.Cogo")]
    [ModuleCompositionLayer(CompositionLayer.Extension)]
    public sealed class Module : ISproutModule
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", Justification = "Checked by framework.")]
        public void Initialize()
        {
            // The work is deferred to this event, so both parts are requested only after every
            // module has loaded.
            ApplicationReadiness.AllModulesLoaded += (eventSendingFromApplicationReadiness, eventArgs) =>
            {
                var documentManager = Convention.EnsurePart<IDocumentManager>(null);

                if (documentManager != null)
                {
                    var job = typeof(Job_jobs_Job);
                    // The collection binding is made only when AddDocumentType reports that the
                    // job type was added.
                    if (documentManager.AddDocumentType(job))
                    {
                        //Get the job name.
                        string jobName = Helpers.GetPriorityAttribute<MetadataAttribute>(job).Name;

                        //Set the column mapping.
                        DatabaseSettingsProfile profile = Convention.EnsurePart<DatabaseSettingsProfile>(null);

                        // Without a profile, the job type stays registered but gets no collection
                        // binding.
                        if (profile != null)
                        {
                            // Job associated to the cogo method
                            Type documentType = job;

                            // The profile looks up the column by the job's metadata name and the
                            // children element's local name.
                            documentManager.SetCollectionBinding(
                                    documentType,
                                    Document.ChildrenElement,
                                    typeof(CogoMethod_jobs_CogoMethod),
                                    profile.GetLocalizedColumn(jobName, Document.ChildrenElement.LocalName));
                        }
                    }
                }
            };
        }

        public void Uninitialize()
        {
        }
    }
}
