using System;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

using L = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
   /// <summary>
   /// Moves the templates from global into local catalog.
   /// </summary> 
   [Serializable]
   public sealed class MoveTemplatesOperation : Operation
   {
      #region Fields
      /// <summary>
      /// Neither the manager nor the provider is serialized; both exist only on the constructed
      /// instance.
      /// </summary>
      [NonSerialized]
      private readonly MaintenanceManager maintenanceManager;

      [NonSerialized]
      private readonly ICatalogOperationUnitProvider sourceProvider;

      /// <summary>
      /// The cloned templates are kept on the instance so that they are serialized with the
      /// operation after Execute.
      /// </summary>
      [DataMember(Name = "ets")]
      private AsciiExportTemplate[] exportTemplates;

      [DataMember(Name = "its")]
      private AsciiImportTemplate[] importTemplates;
      #endregion

      #region C`tor

      /// <summary>
      /// Initializes a new instance of the <see cref="MoveTemplatesOperation"/> class.
      /// </summary>
      /// <param name="maintenanceManager">Maintenance manager whose state is to be updated.</param>
      /// <param name="sourceProvider">Provider for accessing the templates from global catalog.</param>
      /// <exception cref="System.ArgumentNullException"> The <paramref name="maintenanceManager"/> must not be null.</exception>
      /// <exception cref="System.ArgumentNullException"> The <paramref name="sourceProvider"/> must not be null.</exception>
      public MoveTemplatesOperation(MaintenanceManager maintenanceManager, ICatalogOperationUnitProvider sourceProvider)
      {
         this.maintenanceManager = maintenanceManager ?? throw new ArgumentNullException(L.NullMaintenanceManager);
         this.sourceProvider = sourceProvider ?? throw new ArgumentNullException(L.NullCatalogOperationUnitProvider);
      }
      #endregion

      #region Public overrides
      /// <summary>
      /// Gets the audit log entry kind for the current operation. 
      /// </summary>
      /// <value>The audit log entry kind of the current operation.</value>
      public override string AuditLogEntryKind
      {
         get
         {
            return L.AuditLogMoveTemplates;
         }
      }
      #endregion

      #region Protected Methods

      /// <summary>
      /// The operation implementation that implements the work to be done.
      /// </summary>
      /// <param name="operationUnit">Operation unit to which have to change/commit.</param>
      protected override void Execute(OperationUnit operationUnit)
      {
         // Templates are removed from this global unit while clones are put into the local unit,
         // so both catalogs change within one call.
         using (ICatalogOperationUnit source = sourceProvider.BeginReadWrite())
         {
            AsciiExportTemplate[] exportTemplates = null;
            // Get is called once for the null test and again for the array, so the source is read
            // twice per template type.
            if (source.Get<AsciiExportTemplate>() != null)
            {
               exportTemplates = source.Get<AsciiExportTemplate>().ToArray();
            }
            AsciiImportTemplate[] importTemplates = null;
            if (source.Get<AsciiImportTemplate>() != null)
            {
               importTemplates = source.Get<AsciiImportTemplate>().ToArray();
            }
            // An empty array leaves the field null and puts nothing, so empty catalogs produce no
            // Put.
            if (exportTemplates != null && exportTemplates.Any())
            {
               this.exportTemplates = new AsciiExportTemplate[exportTemplates.Length];
               for (int i = 0; i < exportTemplates.Length; i++)
               {
                  // Clones are taken before removing the originals so the copies survive the
                  // removal from the source.
                  this.exportTemplates[i] = exportTemplates[i].Clone();
                  // MakeTransient presumably detaches the clone from its global identity; the
                  // import loop does this after Remove, so order within an iteration is not relied
                  // on.
                  this.exportTemplates[i].MakeTransient();
                  source.Remove(exportTemplates[i]);
               }
               // All export clones are put in one call, only after every original has been removed
               // from the source.
               operationUnit.Put<AsciiExportTemplate>(this.exportTemplates, true);
            }
            if (importTemplates != null && importTemplates.Any())
            {
               this.importTemplates = new AsciiImportTemplate[importTemplates.Length];
               for (int i = 0; i < importTemplates.Length; i++)
               {
                  this.importTemplates[i] = importTemplates[i].Clone();
                  source.Remove(importTemplates[i]);
                  this.importTemplates[i].MakeTransient();
               }
               operationUnit.Put<AsciiImportTemplate>(this.importTemplates, true);
            }
         }
         // The cleanup flag is set and saved even when neither template type had entries, so the
         // move is marked done after one run.
         maintenanceManager.AsciiTemplatesCleaned = true;
         maintenanceManager.Save();
      }
      #endregion
   }
}
