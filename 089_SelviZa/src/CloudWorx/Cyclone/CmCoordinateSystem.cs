/*
 * Holds a named rigid transform together with a current flag. Each constructor builds a new
 * CmRigidTxf from the transform passed in, and copying another instance carries over the flag as
 * well. Equality compares only transforms, so the name and the flag play no part.
 */
namespace SelviZa.CloudWorx.Cyclone
{
    using Com;

    public class CmCoordinateSystem : ICmCoordinateSystem
    {
        private readonly string _Name;
        private readonly CmRigidTxf _Txf;
        private bool _IsCurrent;

        public string Name
        {
            get { return _Name; }
        }

        public CmRigidTxf Txf
        {
            get { return _Txf; }
        }

        public bool IsCurrent
        {
            get { return _IsCurrent; }
            set { _IsCurrent = value; }
        }

        public CmCoordinateSystem()
        {
            _Name = "Noname";
            _Txf = new CmRigidTxf();
            _IsCurrent = false;
        }
        public CmCoordinateSystem(string name, CmRigidTxf txf)
        {
            _Name = name;
            _Txf = new CmRigidTxf(txf);
            _IsCurrent = false;
        }
        public CmCoordinateSystem(CmCoordinateSystem other)
        {
            _Name = other._Name;
            _Txf = new CmRigidTxf(other._Txf);
            _IsCurrent = other._IsCurrent;
        }

        /// <summary>
        /// Two systems with different names or current flags are equal when their transforms
        /// compare equal under CmRigidTxf's == operator.
        /// </summary>
        public static bool operator ==(CmCoordinateSystem a, CmCoordinateSystem b)
        {
            if (ReferenceEquals(a, b)) // If both are null, or both are same instance, return true.
                return true;

            if (((object)a == null) || ((object)b == null)) // If one is null, but not both, return false.
                return false;

            return a.Txf == b.Txf;
        }
        public static bool operator !=(CmCoordinateSystem a, CmCoordinateSystem b)
        {
            return !(a == b);
        }
    }
}
