/*
 * Wraps a geoid model in an undoable, redoable operation. The constructor keeps the model as its
 * concrete GeoidModel. Execute then asks GeoidModelManager to import that model's file within the
 * given operation unit.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using NLog;
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// An <see cref="Operation"/> that imports a geoid model.
    /// </summary>
    [Serializable]
    public sealed class ImportGeoidModelOperation : Operation
    {
        /// <summary>
        /// Serialized under the short name "gm". Execute passes this field by ref, so the import
        /// call can replace the stored model with another instance.
        /// </summary>
        [DataMember(Name = "gm")]
        private GeoidModel geoidModel;

        public ImportGeoidModelOperation(IGeoidModel geoidModel)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            // Any IGeoidModel that is not a GeoidModel makes this cast throw InvalidCastException.
            this.geoidModel = (GeoidModel)geoidModel;
        }

        public override string AuditLogEntryKind
        {
            get { return "ImportGeoidModel"; }
        }

        public override bool CanRedo
        {
            get { return true; }
        }

        public override bool CanUndo
        {
            get { return true; }
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            string fileName = this.geoidModel.FileName;
            // Import runs only for a non-empty name whose file exists. Otherwise Execute silently
            // does nothing.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                GeoidModelManager.Instance.ImportGeoidModel(operationUnit, fileName, ref this.geoidModel);
            }
        }
    }
}
