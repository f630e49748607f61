namespace SelviZa.CloudWorx.CoClass {
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using SelviZa.Licensing;

    using SelviZa.CloudWorx.Cyclone;
    using SelviZa.CloudWorx.Cyclone.Com;
    using SelviZa.CloudWorx.Interface;

    [Obfuscation(Exclude=true, ApplyToMembers=false)]   
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwProjectFactory))]
    [LicenseProvider(typeof(AuthorizationComponent))]
    public class CwProjectFactory : CwFactory, ICwProjectFactory, IModuleLicensing {
        public const string ClassName = "Project";

        public string LicenseModuleName
        {
            get
            {
                return "CWSDK";
            }
        }



        protected override string GetName() {
            return ClassName;
        }

        /// <summary>
        /// Initializes a new (empty) CwProject.
        /// </summary>
        public CwProjectFactory() {

            
            // The license context must be set before Validate, which throws when the module is not
            // licensed.
            LicenseManager.CurrentContext = LicenseUtilities.License;

            // Validate returns a license that is released at once; only the check is needed.
            using (LicenseManager.Validate(this.GetType(), this))
            {
                //nothing to do
            }
        }

        /// <summary>
        /// Creates a C# instance of empty CwProject.
        /// </summary>
        public ICwProject Create() {
            CwProject pro = new CwProject();
            return pro;
        }
        /// <summary>
        /// Imports all the project views from a geopac connection.  If the model space is set that view will be imported.
        /// </summary>
        /// <param name="connectionString">The geopac connection string.</param>
        /// <param name="txf">The transformation to apply to the project view.</param>
        /// <param name="scale">The unit conversion of the project view.</param>
        /// <returns>An ICwProject on success, null on failure.</returns>
        public ICwProject ImportModelSpaceView(string connectionString, CwRigidTxf txf, double scale) {
            try {
                CmDbRef projectRef = CyCom.DbRefFromConnectionString(connectionString);
                if ( ! projectRef.IsNull){
                    CmProject cmPrj = new CmProject(projectRef, CwConvert.FromCwRigidTxf(txf), scale);
                    // A project without a model space view counts as a failed import.
                    if (cmPrj.ModelSpaceViewRef.IsNull){
                        return null;
                    }

                    CwProject pro = new CwProject();
                    pro.CycloneProject = cmPrj;
                    pro.ImportCyclone();

                    // A scale of zero skips applying Cyclone settings; that is how the probe
                    // import in ImportMultiStation runs.
                    if (scale != 0) pro.ApplyCyclone(); //Drawing scale case

                    return pro;
                }
                return null;
            }
            catch (Exception ex) {
              CwLog.WriteLine("Exception in CwProjectFactory.ImportModelSpaceView.\n{0}", ex.ToString());
              return null;
            }
        }

        /// <summary>
        /// Imports MS50 data into the global Cyclone database.
        /// </summary>
        /// <param name="ms50FileName">The MS50 file name.</param>
        /// <param name="importResult">(-2: ms50 publish not supported)</param>
        /// <returns>A database file name.</returns>
        public string ImportToDatabase(string ms50FileName, out int importResult) {
            // Cyclone COM is initialized here, because this import can run before any project
            // exists.
            CmCycloneCom.Initialize();
            importResult = 0;
            try {
                CmMs50DbConfigMgr configMgr = new CmMs50DbConfigMgr();
                string dbFileName;
                importResult = configMgr.ImportToDatabase(ms50FileName, out dbFileName);
                if(importResult != 0) {
                    // -2 means publishing is unsupported, positive codes come from Cyclone and
                    // other negative codes are internal failures; all of them give null.
                    if(importResult == -2) {
                        CwLog.WriteLine("MS50 data import requires Cyclone 8.1 or newer.");
                    }
                    else if(importResult > 0) {
                        CwLog.WriteLine("Cyclone failed to import MS50 data (error {0}). Please report to SelviZa AG.", importResult);
                    }
                    else {
                        CwLog.WriteLine("Internal failure to import MS50 data (error {0}). Please report to SelviZa AG.", importResult);
                    }
                    return null;
                }

                return dbFileName;
            }
            catch(Exception ex) {
                CwLog.WriteLine("Exception in CwProjectFactory.ImportToDatabase.\n{0}", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Load MS50 data into a CwProject. No geopac is required, point cloud data alone is sufficient.
        /// </summary>
        /// <param name="ms50FileName">The MS50 file name.</param>
        /// <param name="scale">The scale to apply to the view.</param>
        /// <param name="importResult">Result of the import.</param>
        /// <returns>A CwProject.</returns>
        public ICwProject ImportMultiStation(string ms50FileName, double scale, out int importResult) {
            // Zero becomes 1 so the scale cannot wipe out the translation or make
            // ImportModelSpaceView skip ApplyCyclone.
            scale = scale == 0? 1 : scale; //scale is not 0

            string dbFileName = ImportToDatabase(ms50FileName, out importResult);
            if(dbFileName == null || importResult != 0) {
                return null;
            }

            CwRigidTxf invUtmboPoseTransformed = CwRigidTxf.Identity;           
            // A probe import with identity and scale 0 reads the current UCS; it is disposed
            // before the real import.
            using(var testProject = ImportModelSpaceView(dbFileName, CwRigidTxf.Identity, 0))
            {
                if(testProject != null)
                {
                    var UCSes = testProject.UCSes;
                    if(UCSes != null)
                    {
                        var UCSindex = UCSes.Current;
                        // The index is checked because Current may be -1 or out of range; the
                        // transform then stays as identity.
                        if(UCSindex >= 0 && UCSindex < UCSes.Count)
                        {
                            var utmboPose = UCSes[UCSindex].Pose;
                            var invUtmboPose = utmboPose.Inverse();                        
                            // Only the translation is scaled, since rotation does not depend on
                            // units. For example, scale 1000 turns a translation of 2.5 into 2500.
                            invUtmboPoseTransformed = new CwRigidTxf(scale*invUtmboPose.Translation, invUtmboPose.Rotation);
                        }
                    }
                }
            }
           
            return ImportModelSpaceView(dbFileName, invUtmboPoseTransformed, scale);
        }

        /// <summary>
        /// Load MS50 data into a CwProject. No geopac is required, point cloud data alone is sufficient.
        /// </summary>
        /// <param name="ms50FileName">The MS50 file name.</param>
        /// <param name="txf">The transformation to apply to the project view.</param>
        /// <param name="scale">The scale to apply to the view.</param>
        /// <param name="importResult">Result of the import.</param>
        /// <returns>A CwProject.</returns>
        public ICwProject ImportMultiStation(string ms50FileName, CwRigidTxf txf, double scale, out int importResult) {
          scale = scale == 0? 1 : scale; //scale is not 0

          string dbFileName = ImportToDatabase(ms50FileName, out importResult); 
          if( dbFileName == null || importResult != 0){
            return null;
          }

          using (var testProject = ImportModelSpaceView(dbFileName, CwRigidTxf.Identity, 0))
          {
            if (testProject != null)
            {
              var UCSes = testProject.UCSes;
              if (UCSes != null)
              {
                var UCSindex = UCSes.Current;
                if (UCSindex >= 0 && UCSindex < UCSes.Count)
                {
                  var utmboPose = UCSes[UCSindex].Pose;
                  var invUtmboPose = utmboPose.Inverse();
                  // The caller's transform is applied after the inverse UCS pose, so the inverse
                  // UCS pose acts on the data first.
                  txf = txf * new CwRigidTxf(scale * invUtmboPose.Translation, invUtmboPose.Rotation);
                }
              }
            }
          }
          return ImportModelSpaceView(dbFileName, txf, scale);
        }

        /// <summary>
        /// Reads a byte buffer and creates a Cloudworx Project object.
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <returns>An ICwProject.</returns>
        public ICwProject LoadFromBinary(byte[] buffer) {
            // Read the data from buffer/memory stream
            try {
                // The non-closing stream outlives readers that close it during FromStream.
                using(NonClosingMemoryStream ms = new NonClosingMemoryStream(buffer)) {
                    CwProject proj = (CwProject) CwDbObject.FromStream(ms);
                    // Buffers that do not hold a Cyclone project are disposed and return null
                    // rather than a partial project.
                    if(!proj.IsCyclone) {
                        proj.Dispose();
                        proj = null;
                    }

                    return proj;
                }
            }
            catch(Exception ex) {
                CwLog.WriteLine("Exception in CwProjectFactory.LoadFromBinary.\n{0}", ex.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// Converts a CwProject into a byte buffer.
        /// </summary>
        /// <param name="project">The project to be written.</param>
        public byte[] SaveAsBinary(ICwProject project) {
            // Write the data to an output stream
            using(NonClosingMemoryStream ms = new NonClosingMemoryStream()) {
                // Throws if the project is not a CwProject; unlike the load path, no exceptions
                // are caught here.
                CwDbObject.ToStream(ms, (CwProject) project);

                // convert the stream to a memory buffer
                byte[] buffer = ms.ToArray();

                // return the memory buffer
                return buffer;
            }
        }
    }

    /// <summary>
    /// Object serializers wrap the stream in BinaryReader or BinaryWriter, whose disposal would
    /// close it; Close is overridden so nested objects can keep using the stream.
    /// </summary>
    internal class NonClosingMemoryStream : MemoryStream
    {
        public NonClosingMemoryStream()
        {
        }

        public NonClosingMemoryStream(byte[] buffer)
            :base(buffer)
        {
        }

        public override void Close()
        {
            this.Flush();
            // Do NOT call the base.Close(); method here...
        }
    }    
 }
