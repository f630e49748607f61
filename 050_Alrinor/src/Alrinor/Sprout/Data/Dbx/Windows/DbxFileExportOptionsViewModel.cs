using System;
using System.Reflection;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx.Windows 
{
   /// <summary>
   /// ViewModel for domain model <see cref="DbxFileExportOptions"/>
   /// </summary>

   [MetadataType( typeof(DbxFileExportOptionsMetadata) )]
   [DefaultMember( "Item" )]
   [Serializable]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class DbxFileExportOptionsViewModel : SproutDomainViewModel, IDbxFileExportOptions {
       // permanent instances of model tools
       private static readonly ToStringBuilder<DbxFileExportOptionsViewModel>   ToStringTool   = new ToStringBuilder  <DbxFileExportOptionsViewModel>();
       private static readonly EqualsBuilder  <DbxFileExportOptionsViewModel>   EqualsTool     = new EqualsBuilder    <DbxFileExportOptionsViewModel>();
       private static readonly HashCodeBuilder<DbxFileExportOptionsViewModel>   GetHashCodeTool= new HashCodeBuilder<DbxFileExportOptionsViewModel>();

       /// <summary>
       /// Constructor
       /// </summary>
       /// <param name="boxedObject"></param>
       public DbxFileExportOptionsViewModel( DbxFileExportOptions boxedObject )
           : this()
      {
         if (boxedObject == null)
            throw new ArgumentNullException("boxedObject");

         BoxedObject = boxedObject;
      }

       /// <summary>
       /// Constructor
       /// </summary>
       protected DbxFileExportOptionsViewModel () {
          ToStringTool.IncludeAllPublic().Compile();
          EqualsTool.IncludeAllPublic(false).Compile();
          GetHashCodeTool.IncludeAllPublic(false).Compile();
       }

      // Fields

      private static bool _allDataSpecified = true;
      public bool AllData {
         get { return _allDataSpecified; }
         set {
            if (!Object.Equals( value, _allDataSpecified )) {
               _allDataSpecified = value;

               if (_allDataSpecified) {
                  Points          = value;
                  LinesAndAreas   = value;
                  Images          = value;
               }

               RaisePropertyChangedEvent( "AllData" );
            }
         }
      }

      private static bool _pointsSpecified = true;
      public bool Points {
         get { return _pointsSpecified; }
         set {
            if (!Object.Equals( value, _pointsSpecified )) {
               _pointsSpecified = value;
               if (!_pointsSpecified)
                  AllData = false;
               RaisePropertyChangedEvent( "Points" );
            }
         }
      }

      private static bool _linesAndAreasSpecified = true;
      public bool LinesAndAreas {
         get { return _linesAndAreasSpecified; }
         set {
            if (!Object.Equals( value, _linesAndAreasSpecified )) {
               _linesAndAreasSpecified = value;
               if (!_linesAndAreasSpecified)
                  AllData = false;
               RaisePropertyChangedEvent( "LinesAndAreas" );
            }
         }
      }

      private static bool _imagesSpecified = true;
      public bool Images {
         get { return _imagesSpecified; }
         set {
            if (!Object.Equals( value, _imagesSpecified )) {
               _imagesSpecified = value;
               if (!_imagesSpecified)
                  AllData = false;
               RaisePropertyChangedEvent( "Images" );
            }
         }
      }

      private static int _selectedType;
      public int SelectedType {
          get { return _selectedType; }
          set
          {
              if (value != _selectedType)
              {
                  if (value >= 0 && value <= 2)
                      _selectedType = value;
                  
                  RaisePropertyChangedEvent("SelectedType");
              }
          }
      }

      #region support members for compare and hash and tostring

       /// <summary>
       /// Hash code
       /// </summary>
       [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
       public override int GetHashCode () {
           return GetHashCodeTool.ComputeHashCode(this, GetType().GetHashCode());
      }

       /// <summary>
       /// Compare with other object
       /// </summary>
       [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
       public override bool Equals ( object obj ) {
           var other = obj as DbxFileExportOptionsViewModel;
          return Equals( other );
      }

       /// <summary>
       /// Compare with other object
       /// </summary>
       public bool Equals ( IDbxFileExportOptions other ) {
          return DbxFileExportOptionsMetadata.AreEqual( this, other );
      }

       /// <summary>
       /// Compare with other object
       /// </summary>
       [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
       public bool Equals(DbxFileExportOptionsViewModel other)
       {
           return other != null && other.GetType() == GetType() && EqualsTool.AreEqual(this, other);
      }

       /// <summary>
       /// Returns a internal string representation of the object
       /// </summary>
       [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
       public override string ToString()
       {
           return ToStringTool.Stringify(this);
      }
      #endregion
   }
}
