using System;
using System.Drawing.Imaging;
using System.Xml;
using System.Xml.Serialization;
using ExifLib;
using EVRILIX.UAV.GenericHelpers;
using EVRILIX.UAV.GenericToolsCs;
using EVRILIX.UAV.LeverArmCli;
using EVRILIX.UAV.RawDataReader;
using EVRILIX.UAV.MetaDataMaker;
using Ionic.Zip;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sessions
    {
        private Session session;

        private decimal mappingDataVersion;

        private int mappingDataPatchVersion;

        public Session Session {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return session;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                session = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal MappingDataVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return mappingDataVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                mappingDataVersion = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MappingDataPatchVersion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return mappingDataPatchVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                mappingDataPatchVersion = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sessions() {
        }
    }
}
