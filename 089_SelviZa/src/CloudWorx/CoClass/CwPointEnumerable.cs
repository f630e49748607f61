/*
 * Holds a project and a query constraint, and hands out a new point enumerator on every
 * GetEnumerator call. Each enumeration therefore starts independently, from a freshly reset
 * traverser.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointEnumerable
    /// <summary>
    /// The explicit class for the C# enumerable
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerable))]
    public class CwPointEnumerable : ICwPointEnumerable
    {
        private readonly CwProject _Owner;
        private readonly CwQueryConstraint _Constraint;

        public CwPointEnumerable(CwProject owner, CwQueryConstraint constraint)
        {
            _Owner = owner;
            _Constraint = constraint;
        }

        #region ICwPointEnumerable Members
        public ICwPointEnumerator GetEnumerator()
        {
            ICwPointEnumerator enumerator = new CwPointEnumerator(_Owner, _Constraint);
            return enumerator;
        }
        #endregion
    }
    #endregion
}
