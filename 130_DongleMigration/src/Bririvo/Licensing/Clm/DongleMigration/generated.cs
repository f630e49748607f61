namespace Bririvo.Licensing.Clm.DongleMigration {
    [System.Serializable]
    public sealed class ClmDongleMigrationException 
        : System.Exception
    {
        public ClmDongleMigrationException(int hr, string message, System.Exception inner) 
            : base(message, inner)
        {
            this.HResult = hr;
        }

        public ClmDongleMigrationException(int hr, string message)
            : base(message)
        {
            this.HResult = hr;
        }

        public static unsafe ClmDongleMigrationException CreateException (int hr, NativeString* msg, System.Exception inner)
        {
            unsafe
            {
                sbyte* stringPtr = ((16u <= (uint) (*(int*) ((byte*) msg + 20))) ?
                    (sbyte*) ((void*) (*((sbyte**) msg))) : (sbyte*) (msg));
                return ClmDongleMigrationException.CreateException(hr, new string(stringPtr), inner);
            }
        }

        public static unsafe ClmDongleMigrationException CreateException (int hr, NativeString* msg)
        {
            unsafe
            {
                sbyte* stringPtr = ((16u <= (uint) (*(int*) ((byte*) msg + 20))) ?
                    (sbyte*) ((void*) (*((sbyte**) msg))) : (sbyte*) (msg));
                return ClmDongleMigrationException.CreateException(hr, new string(stringPtr));
            }
        }

        public static ClmDongleMigrationException CreateException (int hr, string message, System.Exception inner)
        {
            return new ClmDongleMigrationException(hr, message, inner);
        }

        public static ClmDongleMigrationException CreateException (int hr, string message)
        {
            return new ClmDongleMigrationException(hr, message);
        }
    }

    public sealed partial class ClmDongleMigration {
        private Bririvo.Licensing.Clm.DongleMigration.ConfDongleMigration confDongleMigration;
        private static Bririvo.Licensing.Clm.DongleMigration.SpecDongleMigration migrationDef;

        public ClmDongleMigration(ConfDongleMigration confDongleMigration) {
            this.confDongleMigration = confDongleMigration;

            if(confDongleMigration == null)
                throw new System.ArgumentNullException("confDongleMigration");

            ClmDongleMigration.LoadSpec(confDongleMigration);
        }

        private static SpecDongleMigration Spec {
            get
            {
                return ClmDongleMigration.migrationDef;
            }
        }

        public System.Collections.Generic.Dictionary<string, MigrationProduct> QueryMigrationProductId (System.Collections.Generic.ICollection<string> productIds)
        {
            System.Collections.Generic.Dictionary<string, MigrationProduct> retVal = null;
            System.Collections.Generic.IEnumerator<string> enumerator = null;
            string productId = null; 

            if(productIds == null)
                throw new System.ArgumentNullException("productIds");

            retVal = new System.Collections.Generic.Dictionary<string,MigrationProduct>();

            enumerator = productIds.GetEnumerator();

            try
            {
                while(enumerator.MoveNext())
                {
                    productId = enumerator.Current;

                    foreach(MigrationProduct p in Spec.MigrationProducts)
                    {
                        if(p.Id == productId)
                        {
                            retVal.Add(productId, p);
                        }
                    }
                }
            }
            finally
            {
                if(enumerator != null) 
                    enumerator.Dispose();
            }

            return retVal;
        }

        public void Migrate (string entitlementId, string dongleMigrationProductId, string dongleId, string aidBaseProduct, string aidDongleMigrationProduct, System.Collections.Generic.List<string> productIds)
        {
            System.Collections.Generic.ICollection<string> wordBits = null;
    
            DongleMigrationLog.WriteLogLine("------------------------------------------------------------------------------------------------------");
            //
            // verify arguments
            //
            if(string.IsNullOrEmpty(entitlementId))
                throw new System.ArgumentNullException("entitlementId");
            
            if(string.IsNullOrEmpty(dongleMigrationProductId ))
                throw new System.ArgumentNullException("dongleMigrationProductId");
    
            if(string.IsNullOrEmpty( dongleId ))
                throw new System.ArgumentNullException("dongleId");

            if(productIds == null)
                throw new System.ArgumentNullException("productIds");

            if(Spec.MigrationProducts == null || Spec.MigrationProducts.Count <= 0)
                throw new System.ArgumentNullException("MigrationProducts");

            DongleMigrationLog.WriteLogLine("Migrate: " + entitlementId +", "+dongleMigrationProductId +", "+dongleId +", "+aidBaseProduct +", "+aidDongleMigrationProduct);

            // compute dongle word bits
            wordBits = ComputeDongleWordBits(dongleMigrationProductId, Spec, productIds);
            ReadLicenseConfiguration();
            RewriteLicenseFiles(dongleId, wordBits);
            this.WriteEntitlement(entitlementId, aidBaseProduct, aidDongleMigrationProduct);
           
            DongleMigrationLog.WriteLogLine("ok. finished. ----------------------------------------------");
        }

        public static SpecDongleMigration ReadSpecFromFile (string file, ref SpecDongleMigration rawSpec) 
        {
            System.IO.FileStream fStream = null;
            rawSpec = null;

            if(string.IsNullOrEmpty(file))
                throw new System.ArgumentNullException("file");

            fStream = null;

            try
            {
                fStream = System.IO.File.OpenRead(file);

                if(fStream == null)
                    throw ClmDongleMigrationException.CreateException(-1610547207, file);

                return ReadSpecFromStream(fStream, ref rawSpec);        
            }
            finally
            {
                if(fStream != null)
                    fStream.Close();
            }
        }

        public static SpecDongleMigration ReadSpecFromStream(System.IO.Stream stream, ref SpecDongleMigration rawSpec)
        {
            System.Xml.Serialization.XmlSerializer ser = null;
            SpecDongleMigration migrationSpec = null;
            System.Collections.Generic.List<MigrationProduct> migrationProducts = null;
            MigrationProduct p = null;
            MigrationProduct copy = null;
            string[] wordBits = null;
            char[] splitDelimiter = null;

            rawSpec = null;

            if(stream == null)
                throw new System.ArgumentNullException("stream");

            ser = new System.Xml.Serialization.XmlSerializer(typeof(SpecDongleMigration));

            migrationSpec = ser.Deserialize(stream) as SpecDongleMigration;

            if(migrationSpec != null)
            {
                rawSpec = migrationSpec.Clone() as SpecDongleMigration;

                // split product entries that have ';' within   the ID string
                if(migrationSpec.MigrationProducts != null)
                {
                    migrationProducts = migrationSpec.MigrationProducts;

                    for(int i = 0; i < migrationProducts.Count; ++i)
                    {
                        p = migrationProducts[i];

                        if(!string.IsNullOrEmpty(p.Id))
                        {
                            splitDelimiter = new char[1];
                            splitDelimiter[0] = ';';

                            wordBits = p.Id.Split(splitDelimiter);

                            if(wordBits.Length > 1)
                            {
                                migrationProducts.RemoveAt(i);

                                foreach(string element in wordBits)
                                {
                                    copy = p.Clone() as MigrationProduct;
                                    copy.Id = element;

                                    migrationProducts.Insert(i, copy);
                                    i++; // fix position here
                                }

                                i--; // fix increment
                            }
                        }
                    }
                }       
            }

            return migrationSpec;
        }

        // compute dongle word bits
        private static System.Collections.Generic.ICollection<string> ComputeDongleWordBits (string dongleMigrationProductId, SpecDongleMigration spec, System.Collections.Generic.List<string> entitledProducts)
        {
            System.Collections.Generic.Dictionary<string,object> retVal = null;
            string wordBit = null;
            Product p = null;
            Product product = null;
            string entitledProduct = null;
            System.Collections.Generic.Dictionary<string,Product> products = null;

            if(entitledProducts == null) 
                throw new System.ArgumentNullException("productIds");

            DongleMigrationLog.WriteLogLine("ProcessMigrationProducts...");

            retVal = new System.Collections.Generic.Dictionary<string,object>();
            products = QueryProductsMap(dongleMigrationProductId, spec);
            p = null;
            
            foreach(string entitledProd in entitledProducts)
            {
                entitledProduct = entitledProd;

                if(products.TryGetValue(entitledProduct, out p))
                {      
                    product = p;
                    
                    if(product != null)
                    {
                        foreach(string s in p.WordBits)
                        {
                            wordBit = s;

                            if(!retVal.ContainsKey(wordBit))
                                retVal.Add(wordBit, null);
                        }
                    }
                }
            }
            
            return retVal.Keys;
        }

        private static System.Collections.Generic.Dictionary<string,Product> QueryProductsMap (string dongleMigrationProductId, SpecDongleMigration spec)
        {
            System.Collections.Generic.Dictionary<string,Product> retVal = null;
            MigrationProduct dm = null;
            Product p = null;

            if(string.IsNullOrEmpty(dongleMigrationProductId))
                throw new System.ArgumentNullException("dongleMigrationProductId");

            if(spec == null)
                throw new System.ArgumentNullException("specDongleMigration");

            retVal = new System.Collections.Generic.Dictionary<string,Product>();

            foreach(MigrationProduct pms in spec.MigrationProducts)
            {
                dm = pms;

                if(dm.Id == dongleMigrationProductId)
                {                    
                    foreach(Product prod in dm.Products)
                    {
                        p = prod;
                        retVal[p.Id] = p;
                    }

                    break; 
                }
            }

            return retVal;
        }

        private static void LoadSpec (ConfDongleMigration conf)
        {
            SpecDongleMigration defaultSpec = null;
            SpecDongleMigration rawSpec = null;

            if(ClmDongleMigration.migrationDef == null)
            {
                DongleMigrationLog.WriteLogLine("Read migration spec");

                rawSpec = null;
                defaultSpec = ReadSpecFromUri(conf, ref rawSpec);
                ValidateSpec(defaultSpec, rawSpec);
                ClmDongleMigration.migrationDef = defaultSpec;
            }    
        }
    }
}

#pragma warning disable 1591

namespace Bririvo.Licensing.Clm.DongleMigration.Services.SAP {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Net;
    using System.Text;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ZFNOCLMSoapBinding", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ZFNOCLMService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private int request_timeout;
        
        protected override System.Net.WebRequest GetWebRequest(Uri uri) {
            HttpWebRequest request = null;
            NetworkCredential networkCredential = null;
            UTF8Encoding encoding = null;
            byte[] authBytes = null;
            
            authBytes = null;
            request = (System.Net.HttpWebRequest)base.GetWebRequest(uri);

            if (request != null) {
                if ((PreAuthenticate == true) && (Credentials != null) ) {
                    networkCredential = Credentials.GetCredential(uri, "Basic");
                    
                    if(networkCredential != null) {
                        encoding = new UTF8Encoding();

                        if(encoding != null) {
                            authBytes = encoding.GetBytes(networkCredential.UserName + ":" + networkCredential.Password);
                            
                            if(authBytes != null)
                                request.Headers["Authorization"] = string.Concat( "Basic ", Convert.ToBase64String(authBytes) );
                        }
                    }
                }

                request.Timeout = request_timeout;

                if (request.ServicePoint != null)
                    request.ServicePoint.Expect100Continue = false; 
            }

            return request;
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int RequestTimeout {
            get {
                return request_timeout;
            }
            set {
                request_timeout = (value > 1000) ? value : 1000;
            }
        }
        
        public ZFNOCLMService(string url, int requestTimeout) {
            bool success = false;

            try {
                this.Url = url;
                this.RequestTimeout = requestTimeout;
                success = true;                
            }
            finally
            {
                if(success == false)
                    Dispose(true);
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("RETURN", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_FNO_DONGLE_MIGRATION([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ACT_ID_BASIS_LIC, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ACT_ID_DONGLE_MIG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string ENTITLEMENT_ID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string HASH) {
            object[] results = null;
            
            object[] args = null;
            args = new Object[4];
            args[0] = ACT_ID_BASIS_LIC;
            args[1] = ACT_ID_DONGLE_MIG;
            args[2] = ENTITLEMENT_ID;
            args[3] = HASH;

            results = this.Invoke("Z_FNO_DONGLE_MIGRATION", args);
            return (( string) (results[0]));
        }
    }
}

#pragma warning restore 1591

namespace ea {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;

    [Serializable]
        internal class ModuleLoadException : Exception
        {
            public const string Nested = "A nested exception occurred after the primary exception that caused " +
                                                 "the C++ module to fail to load.\n";
            protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
            public ModuleLoadException(string message, Exception exception) : base(message, exception)
            { }
            public ModuleLoadException(string message) : base(message)
            { }
        }
}


namespace ea {

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;

    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        protected ModuleLoadExceptionHandlerException(SerializationInfo info,
                                                      StreamingContext context)
                : base(info, context)
        {
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception primaryException, Exception nestedException)
            : base(message, primaryException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        public override string ToString()
        {
            string primaryExceptionString = InnerException != null ? InnerException.ToString() : string.Empty;
            string nestedExceptionString = NestedException != null ? NestedException.ToString() : string.Empty;
            return string.Format(formatString, GetType(), Message != null ? Message : string.Empty,
                primaryExceptionString != null ? primaryExceptionString : string.Empty,
                nestedExceptionString != null ? nestedExceptionString : string.Empty);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));          
        }

        const string formatString =
"\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        Exception nestedException;
    }
}


namespace CLM.CustomizationManager {

    using System;
    using System.Runtime.InteropServices;

    public class ClmCustomerDetect : IDisposable
    {
        CLM_CUSTOMER_MODE customerMode;

        // *** CTOR ************************************************************
        public ClmCustomerDetect ()
        {
            customerMode = (CLM_CUSTOMER_MODE)Module1.bl();
        }

        public enum CLM_CUSTOMER_MODE: int
        {
          CLM_CUSTOMER_MODE_ALRINOR              = 0,
          CLM_CUSTOMER_MODE_HEXAGON_METROLOGY  = 1,
          CLM_CUSTOMER_MODE_ZALNOLIX             = 2
        }

        // *** PUBLIC **********************************************************

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDefault() 
        { 
            return IsAlrinor();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsAlrinor()  
        { 
            return  this.customerMode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY ||
                    this.customerMode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX ? false : true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsHexagon()
        {
            return (this.customerMode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsZalnoLix()
        {
            return (this.customerMode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX);
        }

        public string GetCompanyFolder ()
        {
            unsafe
            {   
                return new string(Module1.bk());                
            }
        }

        public string GetCompanyName ()
        {
            unsafe
            {
                return new string(Module1.bj());
            }
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing )
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}

internal partial class ServiceConnection {
    private static bool sInitialized;
    private static bool sConnected;
    public static void CloseConnection() {
        if (tcp_client != null) {
            DongleMigrationLog.WriteLogLine("Close connection to service.");
            tcp_client.Close();
        }
        sConnected = false;
    }
    private ServiceConnection() {
    }
    private static string SendReceiveMessage(string message, int delay) {
        string result;
        System.Net.Sockets.NetworkStream ns;
        System.IO.StreamWriter sw;
        sw = null;
        string strRead;
        System.Exception ex;
        System.IO.StreamReader sr;
        sr = null;
        strRead = null;
        ex = null;
        DongleMigrationLog.WriteLogLine(message);
        if (!sConnected) {
            Connect();
        }
        if (tcp_client == null){
            result = null;
        } else {
            try {
                ns = tcp_client.GetStream(); // Open a network stream with synchronous reading
            
                sw = new System.IO.StreamWriter(ns);
                sr = new System.IO.StreamReader(ns);
                sw.Write(message);
                sw.Flush();
                Module1.a((uint)delay);
                strRead = sr.ReadLine();
                DongleMigrationLog.WriteLogLine(string.Concat(string.Concat("Response: '", strRead), "'"));
                result = strRead;
            } catch (System.Exception e) {
                ex = e;
                DongleMigrationLog.WriteLogLine(ex.Message);
                result = null;
            } 
        }
        return result;
    }
    private static System.Net.Sockets.TcpClient tcp_client = null;
}

internal class LicenseKeyRecord {
    private string key;
    private string name;
    private int index;
    private string description;
    public string Key {
        get {
            return key;
        }
        set {
            key = value;
        }
    }
    public int Index {
        get {
            return index;
        }
        set {
            index = value;
        }
    }
    private static string ComposeKey(string first, string second, string third) {
        string retVal;
        retVal = Module1.a(first, second, third, 16);
        return retVal;
    }
    public LicenseKeyRecord() {
    }
}

internal class ShutdownHandlerStack : System.Collections.Stack {
    private static object syncRoot;
    internal static ShutdownHandlerStack Instance;
    [System.Security.SecuritySafeCritical]
    internal void Register(System.EventHandler handler) {
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            System.Threading.Monitor.Enter(syncRoot, ref flag);
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
            Push(handler);
        } finally {
            if (flag) {
                System.Threading.Monitor.Exit(syncRoot);
            }
        }
    }
    [System.Security.SecurityCritical]
    static ShutdownHandlerStack() {
        syncRoot = new object();
        ShutdownHandlerStack.Instance = new ShutdownHandlerStack();
    }
    [System.Security.SecuritySafeCritical]
    private ShutdownHandlerStack() {
        System.EventHandler handler = new System.EventHandler(InvokeHandlers);
        System.AppDomain.CurrentDomain.DomainUnload += handler;
        System.AppDomain.CurrentDomain.ProcessExit += handler;
    }
    [System.Security.SecurityCritical, System.Runtime.ConstrainedExecution.PrePrepareMethod]
    private void InvokeHandlers(object sender, System.EventArgs e) {
        System.Collections.IEnumerator enumerator;
        enumerator = null;
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            System.Threading.Monitor.Enter(syncRoot, ref flag);
            enumerator = GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    ((System.EventHandler)enumerator.Current).Invoke(sender, e);
                }
            } finally {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        } finally {
            if (flag) {
                System.Threading.Monitor.Exit(syncRoot);
            }
        }
    }
}
