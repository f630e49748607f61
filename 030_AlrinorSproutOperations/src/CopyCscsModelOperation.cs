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
   /// Class responsible for copying <see cref="Alrinor.Sprout.Dom.CoordinateSystems.CscsModel"/> 
   /// from one catalog to another catalog
   /// </summary>
   [Serializable]
   public sealed class CopyCscsModelOperation : Operation
   {
      #region Fields       
      /// <summary>
      /// Only the model is persisted with the operation; the source catalog is not, so it exists
      /// only on the instance built by the constructor.
      /// </summary>
      [DataMember(Name = "csm")]
      private readonly CscsModel cscsModel;

      /// <summary>
      /// Not serialized, so after deserialization this is null and Execute must not need the source
      /// catalog again unless the model is missing from the target.
      /// </summary>
      [NonSerialized]
      private readonly ICatalogOperationUnitProvider sourceCatalog;

      #endregion

      #region Constructor

      /// <summary>
      /// Initializes a new instance of <see cref="Alrinor.Sprout.Operations.CopyCscsModelOperation"/> class.
      /// </summary>
      /// <param name="sourceCatalog">Source catalog(changeset) from which the CSCS model will be copied</param>
      /// <param name="cscsModel">CSCS model to be copied</param>
      /// <exception cref="System.ArgumentNullException">The source catalog and the CSCS model must not be null.</exception>
      public CopyCscsModelOperation(ICatalogOperationUnitProvider sourceCatalog, ICscsModel cscsModel)
      {
         // validations
         if (sourceCatalog == null)
            throw new ArgumentNullException(L.NullCatalogSourceAndCscsModel);
         // The model is cast to the concrete CscsModel below, so any other ICscsModel
         // implementation throws InvalidCastException here.
         if (cscsModel == null)
            throw new ArgumentNullException(L.NullCscsModel);

         // assigns
         this.sourceCatalog = sourceCatalog;
         this.cscsModel = (CscsModel)cscsModel;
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
            // Shares its audit log kind with the geoid copy operation.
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

      #region Protected Overrides

      /// <summary>
      /// The <b>Copy CSCS Model</b> operation Implementation
      /// </summary>
      /// <param name="operationUnit">The operation unit from which the CSCS models are to be fetched for processing.</param>     
      protected override void Execute(OperationUnit operationUnit)
      {
         // validate
         if (operationUnit == null)
         {
            throw new ArgumentNullException(L.NullOperationUnit);
         }
         // Models are matched by Hash, not by reference, so an equal model already in the target
         // catalog is reused rather than copied twice.
         CscsModel target = operationUnit.Get<CscsModel>().FirstOrDefault(m => m.Hash == cscsModel.Hash);

         // The copy from the source catalog and the put run only when no model with the same Hash
         // exists in the target.
         if (target == null)
         {
            // The false argument is passed through unchanged; its meaning lies in CopyCscsModel.
            cscsModel.CopyCscsModel(sourceCatalog, operationUnit, false);

            //Update the operator
            operationUnit.Put(cscsModel, true);
         }
      }
      #endregion
   }
}
