using System;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

using L = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
   /// <summary>
   /// Class for copying <see cref="Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel"/> 
   /// from one catalog to another catalog
   /// </summary>
   [Serializable]
   public sealed class CopyGeoidModelOperation : Operation
   {
      #region Fields       
      /// <summary>
      /// Only the geoid model is persisted; the source catalog is rebuilt by the constructor only.
      /// </summary>
      [DataMember(Name = "gim")]
      private readonly GeoidModel geoidModel;

      /// <summary>
      /// Null after deserialization, which matters only if the model has to be copied from the
      /// source again.
      /// </summary>
      [NonSerialized]
      private readonly ICatalogOperationUnitProvider sourceCatalog;
      #endregion

      #region Constructor
      /// <summary>
      /// Initializes a new instance of <see cref="Alrinor.Sprout.Operations.CopyGeoidModelOperation"/> class.
      /// </summary>
      /// <param name="sourceCatalog">Source catalog(changeset) from which the GeoID model will be copied.</param>
      /// <param name="geoidModel">GeoID model to be copied</param>
      #region Exceptions
      /// <exception cref="System.ArgumentNullException">The source catalog and the GeoID model must not be null.</exception>
      #endregion
      public CopyGeoidModelOperation(ICatalogOperationUnitProvider sourceCatalog, IGeoidModel geoidModel)
      {
         //Validation
         if (sourceCatalog == null)
            throw new ArgumentNullException(L.NullCatalogSourceAndCscsModel);
         if (geoidModel == null)
            throw new ArgumentNullException(L.NullGeoidModel);

         //assignment
         this.sourceCatalog = sourceCatalog;
         // Casts to the concrete GeoidModel, so other IGeoidModel implementations throw
         // InvalidCastException.
         this.geoidModel = (GeoidModel)geoidModel;
      }
      #endregion

      #region Public Overrides

      /// <summary>
      /// Gets the audit log entry kind for the current operation. 
      /// </summary>
      /// <value>The audit log entry kind of the current operation.</value>
      public override string AuditLogEntryKind
      {
         get
         {
            // Uses the same audit log kind as the CSCS copy operation, so both appear alike in the
            // log.
            return L.AuditLogCscsModel;
         }
      }

      /// <summary>
      /// Gets a value indicating whether it is allowed to redo the operation. 
      /// </summary>
      /// <value><c>true</c> if the operation can be redone, <c>false</c> otherwise.</value>
      public override bool CanRedo
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Gets a value indicating whether it is allowed to undo the operation. 
      /// </summary>
      /// <value><c>true</c> if the operation can be undone, <c>false</c> otherwise.</value>
      public override bool CanUndo
      {
         get
         {
            return true;
         }
      }      

      #endregion

      #region Implement Abstract Methods

      /// <summary>
      /// The <b>Copy GEOID MODEL</b> operation implementation method to be called to 
      /// do the actual work in conjunction with Sprout core general-purpose architecture.
      /// </summary>
      /// <param name="operationUnit">The operation unit from which the GeoID model`s are to be fetched for processing</param>     
      protected override void Execute(OperationUnit operationUnit)
      {
         if (operationUnit == null)
         {
            throw new ArgumentNullException(L.NullOperationUnit);
         }
         // The lambda parameter hides the field, so this.geoidModel is required on the right side
         // to compare against the stored model.
         GeoidModel targetGeoidModel = operationUnit.Get<GeoidModel>().FirstOrDefault(geoidModel => geoidModel.Hash == this.geoidModel.Hash);
         // A geoid model with the same Hash already in the target catalog is reused, and only then
         // are the copy and the put skipped.
         if (targetGeoidModel == null)
         {
            geoidModel.CopyGeoidModel(sourceCatalog, operationUnit, false);
            //Update the operator
            operationUnit.Put(geoidModel, true);
         }
      }
      #endregion

   }
}
