/*
 * Stores where a point cloud comes from: a connection string, a rigid transform and a scale. It is
 * persisted in the order string, transform, double, and ReadFromStream must read the fields back
 * in that same order. The transform getter builds a new CwRigidTxf from the stored one on every
 * call.
 */
using System.IO;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointSource
    /// <summary>
    /// The class of a point cloud data source
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointSource))]
    public class CwPointSource : CwDbObject, ICwPointSource
    {
        private string _ConnectionString;
        private CwRigidTxf _Txf;
        private double _Scale;

        public const string TheName = "CwPointSource";

        #region Constructors
        public CwPointSource()
        {
            // A scale of 1 is the neutral default. The connection string and transform stay null
            // until ReadFromStream fills them.
            _Scale = 1;
        }

        public CwPointSource(string connection, CwRigidTxf txf, double scale)
        {
            _ConnectionString = connection;
            _Txf = new CwRigidTxf(txf);
            _Scale = scale;
        }
        #endregion

        #region CwDbObject Members

        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // ReadString reads the length-prefixed string that BinaryWriter.Write(string)
                // produced.
                _ConnectionString = reader.ReadString();
                _Txf = CwDbUtility.ReadRigidTxf(reader);
                _Scale = reader.ReadDouble();
            }
        }

        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                // BinaryWriter.Write(string) throws on null, so a default-constructed source has
                // to be read before it can be written.
                writer.Write(_ConnectionString);
                CwDbUtility.WriteRigidTxf(writer, _Txf);
                writer.Write(_Scale);
            }
        }

        #endregion

        #region ICwPointSource Members
        public string ConnectionString => _ConnectionString;

        public CwRigidTxf Txf => new CwRigidTxf(_Txf);

        public double Scale => _Scale;
        #endregion
    }
    #endregion
}
