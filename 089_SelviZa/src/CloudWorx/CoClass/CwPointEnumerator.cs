using System;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;

using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointEnumerator
    /// <summary>
    /// The explicit class for the C# enumerator
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerator))]
    public class CwPointEnumerator : ICwPointEnumerator, ICwPointEnumeratorEx
    {
        private readonly CwProject _Owner;
        public CwProject Owner
        {
            get { return _Owner; }
        }

        private readonly CwQueryConstraint _Constraint;
        public CwQueryConstraint Constraint
        {
            get { return _Constraint; }
        }

        /// <summary>
        /// Null unless the owner is a scan project, in which case Current and MoveNext throw.
        /// </summary>
        private readonly CmPointTraverser _CmPointTraverser;

        public CwPointEnumerator(CwProject owner, CwQueryConstraint constraint)
        {
            _Owner = owner;
            _Constraint = constraint;
            if (owner.IsCyclone)
            {
                CmQueryConstraint cmConstraint = constraint.BuildCycloneConstraint();
                _CmPointTraverser = new CmPointTraverser(_Owner.CycloneProject, cmConstraint);
            }
            // various properties should be set by now
            // that reset must be called here avoids a lot of trouble
            // with the client being unaware of this potential misuse of the class
            Reset();
        }

        #region ICwPointEnumerator Members
        public CwDouble3D Current
        {
            get
            {
                if (_CmPointTraverser != null)
                {
                    return CwConvert.TOCW(_CmPointTraverser.Current);
                }
                throw new NotImplementedException();
            }
        }
        public bool MoveNext()
        {
            if (_CmPointTraverser != null)
            {
                return _CmPointTraverser.MoveNext();
            }
            throw new NotImplementedException();
        }
        public void Reset()
        {
            if (_CmPointTraverser != null)
            {
                _CmPointTraverser.Reset();
            }
        }
        #endregion

        #region ICwPointEnumeratorEx Members

        // called by the VC++ CmPointEnumerator to batch retrieval
        // of points
        public unsafe int MoveNextBatch(int maxSize, double* points)
        {
            int count = 0;
            // The buffer is read as packed CwDouble3D, so the caller must provide 3 × maxSize
            // doubles.
            CwDouble3D* cwP = (CwDouble3D*)points;
            // The count is checked before MoveNext so the point after a full batch is not skipped.
            while (count < maxSize && this.MoveNext())
            {
                cwP[count++] = Current;
            }
            return count; // return the number actually retrieved
        }
        #endregion
    }
    #endregion
}
