/*
 * Holds the Dbx layer's error type, option objects for importing and exporting Dbx files, and a
 * disposable base that owns one native handle. DbxException stores an error code, line, function
 * and file, and round-trips them through serialization. The import and export option classes keep
 * their values in static fields, so every instance reads and writes the same shared settings. Each
 * option class pairs with a metadata class that lists property descriptors and compares instances
 * through the interface. The small handle structs route copy, move and destroy calls to native
 * routines in Module1.
 */
using System;       
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// Extra fields are filled only by the serialization constructor or ParseDetails; the public
    /// constructors leave them at zero and empty strings.
    /// </summary>
    [Serializable]    
    public sealed class DbxException : Exception
    {
     /// <summary>
     /// Backing stores for the read-only properties below; nothing outside this class can change
     /// them.
     /// </summary>
     private int errorCode;
     private int errorLine;
     private string func;
     private string file;
     public  int ErrorCode {get {return errorCode;}}
              public  int ErrorLine {get {return errorLine;}}
              public  string Func {get {return func;}}
              public  string File {get {return file;}}
              
              /// <summary>
              /// Writes the four fields under the keys "code", "line", "func" and "file", which the
              /// protected constructor reads back by the same names, so renaming a key on one side
              /// breaks deserialization.
              /// </summary>
              [System.Security.SecurityCritical]
              [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
              public  sealed override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
              {
               // With a null info the custom values are skipped, and the call still reaches the
               // base implementation.
               if (info != null)
               {
                info.AddValue((string)"code", (int)errorCode);
                info.AddValue((string)"line", (int)errorLine);
                info.AddValue((string)"func", (object)func);
                info.AddValue((string)"file", (object)file);
               }
               
               base.GetObjectData(info, context);
              }
              
              /// <summary>
              /// Rebuilds the four fields from the keys written by GetObjectData; with a null info
              /// they keep their default values of zero and null.
              /// </summary>
              protected DbxException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base()
              {
               if (info != null)
               {
                errorCode = info.GetInt32((string)"code");
                errorLine = info.GetInt32((string)"line");
                func = info.GetString((string)"func");
                file = info.GetString((string)"file");
               }
              }
              
              /// <summary>
              /// Carries only a message; code and line start at zero and the function and file
              /// names start empty, not null.
              /// </summary>
              internal DbxException(string msg) : base(msg)
              {
               errorCode = (int)0;
               errorLine = (int)0;
               func = string.Empty;
               file = string.Empty;
              }
              
              internal DbxException() : base()
              {
               errorCode = (int)0;
               errorLine = (int)0;
               func = string.Empty;
               file = string.Empty;
              }
              
              /// <summary>
              /// Fills func, file and errorLine from a newline-separated message and returns false,
              /// changing nothing, when the message is empty, has fewer than four lines, or has an
              /// empty second or fourth line.
              /// </summary>
              [return: MarshalAs(UnmanagedType.U1)]
              private bool ParseDetails(string message)
              {
               if (string.IsNullOrEmpty(message))
               {
                return false;
               }
               
               // Only '\n' is a separator, so a "\r\n" message leaves a trailing '\r' on each
               // part.
               char[] separators = new char[1];
               separators[(int)0] = '\n';
               string[] parts = message.Split(separators);
               // Part index 1 is taken as the function name and index 3 as the file text, so at
               // least four parts are required.
               if (parts.Length < (int)4)
               {
                return false;
               }
               
               if (string.IsNullOrEmpty(parts[(int)1]))
               {
                return false;
               }
               
               if (string.IsNullOrEmpty(parts[(int)3]))
               {
                return false;
               }
               
               // file keeps the whole fourth part, including any line marker; only the number is
               // pulled out into errorLine.
               func = parts[(int)1];
               file = parts[(int)3];
               string lineText = string.Empty;
               // "(Ln:" is tried first; the text after its four characters is parsed, so "a.cpp
               // (Ln: 42" yields " 42", and int.TryParse accepts the leading space, giving 42.
               if (parts[(int)3].Contains("(Ln:"))
               {
                lineText = parts[(int)3].Substring(parts[(int)3].IndexOf("(Ln:") + 4);
               }
               else
               {
                // Fallback marker "line", used only when "(Ln:" is absent; the search takes the
                // first occurrence, so "line" earlier in the text wins.
                if (parts[(int)3].Contains("line"))
                {
                 lineText = parts[(int)3].Substring(parts[(int)3].IndexOf("line") + 4);
                }
               }
               
               // Any text that does not parse, including trailing characters after the digits or
               // no marker at all, sets the line to 0 while the method still returns true.
               if (!int.TryParse((string)lineText, out errorLine))
               {
                errorLine = (int)0;
               }
               
               return true;
              }
    }
}
namespace Native.CopyHandles
{
    /// <summary>
    /// 8-byte native value whose copy constructor and destructor are forwarded to Module1 routines
    /// through pointers.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    struct NativeCopyHandle
    {
        /// <summary>
        /// Passes both the destination and the source pointer to the native routine, so both must
        /// point at valid 8-byte storage.
        /// </summary>
        [SpecialName]
        public static  unsafe void CopyConstruct(NativeCopyHandle* target, NativeCopyHandle* source)
        {
            Module1.eco(target, source);
        }
        
        /// <summary>
        /// Hands the pointer to the native routine; it must not be used again afterwards.
        /// </summary>
        [SpecialName]
        public static  unsafe void Destroy(NativeCopyHandle* target)
        {
            Module1.ems(target);
        }
    }
}
namespace Native.MoveHandles
{
    /// <summary>
    /// 8-byte native value that supports move construction and destruction through Module1
    /// routines.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [Microsoft.VisualC.DebugInfoInPDB]
    struct NativeMoveHandle
    {
        /// <summary>
        /// The source pointer goes to the native routine along with the target, so callers should
        /// treat the source as handed over to that routine.
        /// </summary>
        [SpecialName]
        public static  unsafe void MoveConstruct(NativeMoveHandle* target, NativeMoveHandle* source)
        {
            Module1.fpr(target, source);
        }
        
        [SpecialName]
        public static  unsafe void Destroy(NativeMoveHandle* target)
        {
            Module1.eju(target);
        }
    }
}
namespace Native.NoOpHandles
{
    /// <summary>
    /// Has no layout size and no destroy routine, unlike the other handle structs.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    struct NativeNoOpHandle
    {
        /// <summary>
        /// Empty body: copying this value needs no native work.
        /// </summary>
        [SpecialName]
        public static  unsafe void CopyConstruct(NativeNoOpHandle* target, NativeNoOpHandle* source)
        {
        }
    }
}
namespace Native.TransformHandles
{
    /// <summary>
    /// 8-byte native value with a copy constructor and a destructor forwarded to Module1.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [Microsoft.VisualC.DebugInfoInPDB]
    struct NativeTransformHandle
    {
        /// <summary>
        /// Both pointers go to the native routine; the target must be writable 8-byte storage.
        /// </summary>
        [SpecialName]
        public static  unsafe void CopyConstruct(NativeTransformHandle* target, NativeTransformHandle* source)
        {
            Module1.evd(target, source);
        }
        
        [SpecialName]
        public static  unsafe void Destroy(NativeTransformHandle* target)
        {
            Module1.ransformationParameters(target);
        }
    }
}
/// <summary>
/// 96-byte native block copied and destroyed through Module1 routines; its fields are not visible
/// from managed code.
/// </summary>
[Microsoft.VisualC.MiscellaneousBits(64)]
[NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 96)]
struct NativeBlock96
{
    /// <summary>
    /// Gives the native routine both pointers so it can build the target from the source.
    /// </summary>
    [SpecialName]
    public static  unsafe void CopyConstruct(NativeBlock96* target, NativeBlock96* source)
    {
        Module1.ezd(target, source);
    }
    
    [SpecialName]
    public static  unsafe void Destroy(NativeBlock96* target)
    {
        Module1.ezh(target);
    }
}
namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// Describes DbxFileImportOptions for the model framework: property descriptors, the concrete
    /// and interface types, and interface-based equality.
    /// </summary>
    [Serializable]
    public class DbxFileImportOptionsMetadata : SproutMetadataObject
    {
     /// <summary>
     /// Static, yet assigned in the instance constructor, so each new metadata object replaces it
     /// with a fresh Lazy.
     /// </summary>
     private static Lazy<IDictionary<string, IPropertyMetadata>>propertyMetadata;
     /// <summary>
     /// Registers nine boolean descriptors keyed by property name, each with no measure, empty
     /// checked and enforced constraints, and false as the last argument.
     /// </summary>
     private static   IDictionary<string, IPropertyMetadata> CreateProperties()
     {
      Dictionary<string, IPropertyMetadata> a = new Dictionary<string, IPropertyMetadata>();
      a.Add("AllData", new PropertyMetadata<IDbxFileImportOptions, bool>("AllData", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("PointsLinesAreas", new PropertyMetadata<IDbxFileImportOptions, bool>("PointsLinesAreas", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("TPSData", new PropertyMetadata<IDbxFileImportOptions, bool>("TPSData", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("GnssRTKData", new PropertyMetadata<IDbxFileImportOptions, bool>("GnssRTKData", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("GnssPPData", new PropertyMetadata<IDbxFileImportOptions, bool>("GnssPPData", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("Surfaces", new PropertyMetadata<IDbxFileImportOptions, bool>("Surfaces", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("RoadRunnerAlignments", new PropertyMetadata<IDbxFileImportOptions, bool>("RoadRunnerAlignments", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("Scans", new PropertyMetadata<IDbxFileImportOptions, bool>("Scans", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("CadFiles", new PropertyMetadata<IDbxFileImportOptions, bool>("CadFiles", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      return a;
     }
     
     public DbxFileImportOptionsMetadata() : base()
     {
      // The dictionary is not built here; CreateProperties runs on the first Properties read after
      // this assignment.
      propertyMetadata = new Lazy<IDictionary<string, IPropertyMetadata>>((Func<IDictionary<string, IPropertyMetadata>>)CreateProperties);
      // Compiles the shared comparer from public members of IDbxFileImportOptions; it runs on
      // every construction because the builder is static.
      equalsBuilder.IncludeAllPublic(false).Compile();
     }
     
     /// <summary>
     /// Triggers the Lazy on first read, so a new dictionary is created at most once per
     /// constructor call.
     /// </summary>
     public override IDictionary<string, IPropertyMetadata> Properties
     {
      get
      {
       return propertyMetadata.Value;
      }
     }
     
     public override Type DomType
     {
      get
      {
       return typeof(DbxFileImportOptions);
      }
     }
     
     public override Type InterfaceType
     {
      get
      {
       return typeof(IDbxFileImportOptions);
      }
     }
     
     /// <summary>
     /// Shared by all metadata instances; AreEqual relies on the constructor having compiled it.
     /// </summary>
     static EqualsBuilder<IDbxFileImportOptions>equalsBuilder = new EqualsBuilder<IDbxFileImportOptions>();
     [return: MarshalAs(UnmanagedType.U1)]
     public static bool AreEqual(IDbxFileImportOptions a, IDbxFileImportOptions b)
     {
      return equalsBuilder.AreEqual(a, b);
     }
     
     /// <summary>
     /// Casts with 'as', so an object that does not implement the interface is passed on as null.
     /// </summary>
     [return: MarshalAs(UnmanagedType.U1)]
     public override bool AreInterfaceEqual(object a, object b)
     {
      IDbxFileImportOptions c = a as IDbxFileImportOptions;
      IDbxFileImportOptions d = b as IDbxFileImportOptions;
      return AreEqual(c, d);
     }
    }
    /// <summary>
    /// Import settings whose values live in static fields, so a change made through one instance is
    /// seen through every instance.
    /// </summary>
    [MetadataTypeAttribute(typeof(DbxFileImportOptionsMetadata))]
    [Serializable]
    public sealed class DbxFileImportOptions : SproutDomainObject, IDbxFileImportOptions, IEquatable<DbxFileImportOptions>
    {
     /// <summary>
     /// The builders are static and are compiled again in every constructor call.
     /// </summary>
     static ToStringBuilder<DbxFileImportOptions>toStringBuilder = new ToStringBuilder<DbxFileImportOptions>();
     static EqualsBuilder<DbxFileImportOptions>equalsBuilder = new EqualsBuilder<DbxFileImportOptions>();
     static HashCodeBuilder<DbxFileImportOptions>hashCodeBuilder = new HashCodeBuilder<DbxFileImportOptions>();
     /// <summary>
     /// These six settings start as true; the other five fields below start as false by default.
     /// </summary>
     static bool allData = true;
     static bool pointsLinesAreas = true;
     static bool tpsData = true;
     static bool surfaces = true;
     static bool images = true;
     static bool codeTable = true;
     static bool gnssRtkData;
     static bool gnssPpData;
     static bool roadRunnerAlignments;
     static bool scans;
     static bool cadFiles;
     /// <summary>
     /// Compiles string, equality and hash-code builders over all public properties before the
     /// object is used.
     /// </summary>
     public DbxFileImportOptions() : base()
     {
      toStringBuilder.IncludeAllPublic().Compile();
      equalsBuilder.IncludeAllPublic(false).Compile();
      hashCodeBuilder.IncludeAllPublic(false).Compile();
     }
     
     /// <summary>
     /// Sets and reads the static field, so the value is not per instance.
     /// </summary>
     public bool AllData
     {
      [return: MarshalAs(UnmanagedType.U1)]
                       get
      {
       return allData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       allData = value;
      }
     }
     
     public bool PointsLinesAreas
     {
      [return: MarshalAs(UnmanagedType.U1)]
                       get
      {
       return pointsLinesAreas;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       pointsLinesAreas = value;
      }
     }
     
     public bool TPSData
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return tpsData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       tpsData = value;
      }
     }
     
     public bool GnssRTKData
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return gnssRtkData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       gnssRtkData = value;
      }
     }
     
     public bool GnssPPData
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return gnssPpData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       gnssPpData = value;
      }
     }
     
     public bool Surfaces
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return surfaces;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       surfaces = value;
      }
     }
     
     public bool RoadRunnerAlignments
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return roadRunnerAlignments;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       roadRunnerAlignments = value;
      }
     }
     
     public bool Images
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return images;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       images = value;
      }
     }
     
     public bool Scans
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return scans;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       scans = value;
      }
     }
     
     public bool CadFiles
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return cadFiles;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       cadFiles = value;
      }
     }
     
     public bool CodeTable
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return codeTable;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       codeTable = value;
      }
     }
     
     /// <summary>
     /// Text is produced by the compiled builder from the public properties.
     /// </summary>
     public sealed override string ToString()
     {
      return toStringBuilder.Stringify(this);
     }
     
     [return: MarshalAs(UnmanagedType.U1)]
     public bool Equals(IDbxFileImportOptions other)
     {
      return DbxFileImportOptionsMetadata.AreEqual(this, other);
     }
     
     /// <summary>
     /// 'as' gives null for other types, and the typed overload then returns false.
     /// </summary>
     [return: MarshalAs(UnmanagedType.U1)]
     public sealed override bool Equals(object obj)
     {
      DbxFileImportOptions a = obj as DbxFileImportOptions;
      return Equals(a);
     }
     
     /// <summary>
     /// Checks null first, then exact runtime type, then the compiled member comparison; all three
     /// must pass.
     /// </summary>
     [return: MarshalAs(UnmanagedType.U1)]
     public bool Equals(DbxFileImportOptions other)
     {
      int result;
      // With static backing fields, two instances compare equal through the builder as long as it
      // reads those shared properties.
      if ((object)other != null && other.GetType() == this.GetType() && equalsBuilder.AreEqual(this, other))
      {
       result = (int)1;
      }
      else
      {
       result = (int)0;
      }
      
      return result != 0;
     }
     
     /// <summary>
     /// Seeds the builder with the runtime type's hash code so that objects of different types tend
     /// to hash apart.
     /// </summary>
     public sealed override int GetHashCode()
     {
      return hashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
     }
    }
    
    /// <summary>
    /// Owns one native handle and a source path, and gives subclasses access to both until
    /// disposal.
    /// </summary>
    public class DbxFileBase : IDisposable
    {
     /// <summary>
     /// Static, so a value set by one subclass is seen by all subclasses.
     /// </summary>
     static System.Resources.ResourceManager resourceManager;
     string path;
     string fullPath;
     bool disposed;
     /// <summary>
     /// Null before assignment and after release; subclasses read it only through GetNativeHandle.
     /// </summary>
     unsafe QbLYD.OHDRRdcETmiHrwrM* nativeHandle;
     /// <summary>
     /// Releases the handle at most once: a null pointer skips the native calls, but disposed is
     /// still set.
     /// </summary>
     private unsafe void ReleaseNativeHandle()
        {
      QbLYD.OHDRRdcETmiHrwrM* handle = nativeHandle;
      if (handle != null)
      {
       QbLYD.OHDRRdcETmiHrwrM* current = handle;
       // The native cleanup runs on the object first, and only then is its memory freed.
       global::Module1.axs(current);
       global::Module1.delete((void*)handle);
       // Clearing the pointer stops a second Dispose from freeing the same memory twice.
       nativeHandle = null;
      }
      
      disposed = true;
     }
     
     /// <summary>
     /// Used by the non-disposing path; it still calls Dispose(true), so the native handle is
     /// released either way.
     /// </summary>
     private void OnFinalize()
        {
      Dispose(true);
      System.GC.SuppressFinalize((object)this);
     }
     
     protected static  System.Resources.ResourceManager ResourceManager
     {
      get
      {
       return resourceManager;
      }
      set
      {
       resourceManager = value;
      }
     }
     
     protected string Path
     {
      get
      {
       return path;
      }
      set
      {
       path = value;
      }
     }
     
     protected string FullPath
     {
      get
      {
       return fullPath;
      }
      set
      {
       fullPath = value;
      }
     }
     
     /// <summary>
     /// Returns null once the object is disposed; callers should call ThrowIfDisposed first.
     /// </summary>
     protected unsafe QbLYD.OHDRRdcETmiHrwrM* GetNativeHandle()
     {
      return nativeHandle;
     }
     
     /// <summary>
     /// The exception carries the runtime type name, so a subclass reports its own name.
     /// </summary>
     protected void ThrowIfDisposed()
     {
      if (disposed)
      {
       throw new System.ObjectDisposedException(this.GetType().FullName);
      }
     }
     
     /// <summary>
     /// The attribute lets a corrupted-state exception raised during native cleanup be caught by
     /// callers of this method.
     /// </summary>
     [HandleProcessCorruptedStateExceptions]
     protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
      if (disposing)
      {
       ReleaseNativeHandle();
      }
      else
      {
       // A false argument goes through OnFinalize, which also suppresses finalization.
       OnFinalize();
      }
     }
     
     /// <summary>
     /// Standard pattern: release, then stop the finalizer from running again.
     /// </summary>
     public void Dispose()
        {
      Dispose(true);
      System.GC.SuppressFinalize((object)this);
     }
    }
    /// <summary>
    /// Metadata for DbxFileExportOptions, built the same way as the import metadata, with four
    /// boolean descriptors.
    /// </summary>
    [Serializable]
    public class DbxFileExportOptionsMetadata : SproutMetadataObject
    {
     /// <summary>
     /// Replaced by each constructor call, so the descriptor dictionary is rebuilt lazily after
     /// each new metadata object.
     /// </summary>
     private static Lazy<IDictionary<string, IPropertyMetadata>>propertyMetadata;
     private static   IDictionary<string, IPropertyMetadata> CreateProperties()
     {
      Dictionary<string, IPropertyMetadata> a = new Dictionary<string, IPropertyMetadata>();
      a.Add("AllData", new PropertyMetadata<IDbxFileExportOptions, bool>("AllData", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("Points", new PropertyMetadata<IDbxFileExportOptions, bool>("Points", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("LinesAndAreas", new PropertyMetadata<IDbxFileExportOptions, bool>("LinesAndAreas", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      a.Add("Images", new PropertyMetadata<IDbxFileExportOptions, bool>("Images", (Sprout.Model.Measures.MeasureBase)null, Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
      return a;
     }
     
     public DbxFileExportOptionsMetadata() : base()
     {
      // Deferred creation: CreateProperties runs on the first Properties access.
      propertyMetadata = new Lazy<IDictionary<string, IPropertyMetadata>>((Func<IDictionary<string, IPropertyMetadata>>)CreateProperties);
      equalsBuilder.IncludeAllPublic(false).Compile();
     }
     
     public override IDictionary<string, IPropertyMetadata> Properties
     {
      get
      {
       return propertyMetadata.Value;
      }
     }
     
     public override Type DomType
     {
      get
      {
       return typeof(DbxFileExportOptions);
      }
     }
     
     public override Type InterfaceType
     {
      get
      {
       return typeof(IDbxFileExportOptions);
      }
     }
     
     /// <summary>
     /// Compiled in the constructor; AreEqual assumes at least one metadata object was constructed.
     /// </summary>
     static EqualsBuilder<IDbxFileExportOptions>equalsBuilder = new EqualsBuilder<IDbxFileExportOptions>();
     [return: MarshalAs(UnmanagedType.U1)]
     public static bool AreEqual(IDbxFileExportOptions a, IDbxFileExportOptions b)
     {
      return equalsBuilder.AreEqual(a, b);
     }
     
     [return: MarshalAs(UnmanagedType.U1)]
     public override bool AreInterfaceEqual(object a, object b)
     {
      IDbxFileExportOptions c = a as IDbxFileExportOptions;
      IDbxFileExportOptions d = b as IDbxFileExportOptions;
      return AreEqual(c, d);
     }
    }
    /// <summary>
    /// Export settings held in static fields and shared by all instances, like the import options.
    /// </summary>
    [MetadataTypeAttribute(typeof(DbxFileExportOptionsMetadata))]
    [Serializable]
    public sealed class DbxFileExportOptions : SproutDomainObject, IDbxFileExportOptions, IEquatable<DbxFileExportOptions>
    {
     static ToStringBuilder<DbxFileExportOptions>toStringBuilder = new ToStringBuilder<DbxFileExportOptions>();
     static EqualsBuilder<DbxFileExportOptions>equalsBuilder = new EqualsBuilder<DbxFileExportOptions>();
     static HashCodeBuilder<DbxFileExportOptions>hashCodeBuilder = new HashCodeBuilder<DbxFileExportOptions>();
     /// <summary>
     /// AllData, Points and LinesAndAreas start as true; Images starts as false and SelectedType as
     /// 0.
     /// </summary>
     static bool allData = true;
     static bool points = true;
     static bool linesAndAreas = true;
     static bool images;
     static int selectedType;
     public DbxFileExportOptions() : base()
     {
      toStringBuilder.IncludeAllPublic().Compile();
      equalsBuilder.IncludeAllPublic(false).Compile();
      hashCodeBuilder.IncludeAllPublic(false).Compile();
     }
     
     public bool AllData
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return allData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       allData = value;
      }
     }
     
     public bool Points
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return points;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       points = value;
      }
     }
     
     public bool LinesAndAreas
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return linesAndAreas;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       linesAndAreas = value;
      }
     }
     
     public bool Images
     {
      [return: MarshalAs(UnmanagedType.U1)]
                         get
      {
       return images;
      }
      [param: MarshalAs(UnmanagedType.U1)]
        set
      {
       images = value;
      }
     }
     
     /// <summary>
     /// Valid range is 0 to 2 inclusive.
     /// </summary>
     public int SelectedType
     {
      get
      {
       return selectedType;
      }
      set
      {
       // Values outside the range are ignored without an error: after setting 1 and then 3, the
       // property still reads 1.
       if (value >= 0 && value <= 2)
       {
        selectedType = value;
       }
      }
     }
     
     public sealed override string ToString()
     {
      return toStringBuilder.Stringify(this);
     }
     
     [return: MarshalAs(UnmanagedType.U1)]
     public bool Equals(IDbxFileExportOptions other)
     {
      return DbxFileExportOptionsMetadata.AreEqual(this, other);
     }
     
     [return: MarshalAs(UnmanagedType.U1)]
     public sealed override bool Equals(object obj)
     {
      // A non-matching or null argument becomes null, and the typed Equals then returns false.
      DbxFileExportOptions a = obj as DbxFileExportOptions;
      return Equals(a);
     }
     
     [return: MarshalAs(UnmanagedType.U1)]
     public bool Equals(DbxFileExportOptions other)
     {
      int result;
      if ((object)other != null && other.GetType() == this.GetType() && equalsBuilder.AreEqual(this, other))
      {
       result = (int)1;
      }
      else
      {
       result = (int)0;
      }
      
      return result != 0;
     }
     
     public sealed override int GetHashCode()
     {
      // Combines the compiled property hash with the runtime type's hash code, in the same way as
      // the import options.
      return hashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
     }
    }
}

#pragma warning restore 1591
