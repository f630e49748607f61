using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows;

[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(OperationAuditLogEntryMetadata))]
public class OperationAuditLogEntryViewModel : AuditLogEntryViewModel, IOperationAuditLogEntry, IEquatable<IOperationAuditLogEntry>
  {
    public string DataFormatLabel {
      get {
        return Extended switch
        {
          ExtendedOperationAuditLogEntry eole => string.Join(", ",
            eole.DataFormats.Select(EntityRepresentationProvider.GetDataFormatLabel)),
          _                                   => string.Empty
        };
      }
    }

    public string ImageDataStoreKindLabel {
      get {
        return Extended switch
        {
          ExtendedOperationAuditLogEntry feole =>
            Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation( feole.ImageDataStoreKind ),
          _                                    => string.Empty
        };
      }
    }

    public string Location {
      get {
        return Extended switch
        {
          ExtendedOperationAuditLogEntry fbole => fbole.DataSources.FirstOrDefault() is {} fbolDataSource
            ? Path.GetDirectoryName( fbolDataSource.OriginalFilename )
            : string.Empty,
          _                                    => string.Empty
        };
      }
    }


    #region Construction

    public OperationAuditLogEntryViewModel( OperationAuditLogEntry boxedObject ): this()
    {
      if( boxedObject == null ) {
        throw new ArgumentNullException( "boxedObject" );
      }

      BoxedObject = boxedObject;
    }

    protected OperationAuditLogEntryViewModel()
    {
    }

    #endregion

    private bool canUndo;
    public bool CanUndo {
    get {
      return canUndo;
    }
    set {
      if (Equals(value, canUndo)) return;
      canUndo = value;
      RaisePropertyChangedEvent("CanUndo");
    }
    }

    private bool canRedo;
    public bool CanRedo {
    get {
      return canRedo;
    }
    set {
      if (Equals(value, canRedo)) return;
      canRedo = value;
      RaisePropertyChangedEvent("CanRedo");
    }
    }

    private bool undone;
    public bool Undone {
    get {
      return undone;
    }
    set {
      if (Equals(value, undone)) return;
      undone = value;
      RaisePropertyChangedEvent("Undone");
    }
    }

    private byte[] operation;
    public byte[] Operation {
    get {
      return operation;
    }
    set {
      if (Equals(value, operation)) return;
      operation = value;
      RaisePropertyChangedEvent("Operation");
    }
    }

    private byte[] changelist;
    public byte[] Changelist {
    get {
      return changelist;
    }
    set {
      if (Equals(value, changelist)) return;
      changelist = value;
      RaisePropertyChangedEvent("Changelist");
    }
    }

    #region Implementation of the IOperationAuditLogEntry interface

    public bool Equals( IOperationAuditLogEntry other )
    {
      return OperationAuditLogEntryMetadata.AreEqual( this, other );
    }

    #endregion
}
