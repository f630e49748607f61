using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviZa.CycloneModel.Core;
using SelviZa.Coexchange;

namespace SelviZa.CycloneModel.Geometry.Exchange
{
	/// <summary>
	/// The class <c>CoeTransaction</c> is introduced to resolve the problem of Co memory leakage
	/// that happens when exceptions are thrown and the memory is not properly destroyed.
	/// <c>Intendedly</c><br />
	/// If a Co is created while a transaction is enabled, leaving that transaction will relase it automatically.
	/// A little bit sketchy, it is recommmended to used it only in methods that create a certain number of <c>Co</c>s.
	/// <br /><c>Example</c><br />
	/// <p>
	///	if (methodWillCreateCo) <br />
	/// {<br />
	/// CoeTransaction.Enable();<br />
	/// try { ... }<br />
	/// finally<br />
	/// {<br />
	/// CoeTransaction.Disable();<br />
	/// }<br />
	/// }<br />
	///	</p>
	/// </summary>
	public class CoeTransaction : CoeDisposable
	{
		/// <summary>
		/// The dictionary is used as a set, so adding the same pointer twice still unrefs it only
		/// once. Zero pointers are ignored.
		/// </summary>
		public void Add(IntPtr releasable)
		{
			if (releasable == IntPtr.Zero) return;
			_ReleasableObjects[releasable] = 1;
		}

		/// <summary>
		/// This stops tracking without unreferencing; the caller takes ownership.
		/// </summary>
		public void Remove(IntPtr releasable)
		{
			if (releasable == IntPtr.Zero) return;
			_ReleasableObjects.Remove(releasable);
		}

		/// <summary>
		/// Unrefs only pointers this transaction tracks. Untracked pointers are left alone.
		/// </summary>
		public void Release(IntPtr releasable)
		{
			if (releasable == IntPtr.Zero) return;
			if (_ReleasableObjects.ContainsKey(releasable))
			{
				_ReleasableObjects.Remove(releasable);
				CoeUtils.CoeoUnRef(ref releasable);
			}
		}

		public IntPtr CreateAndTrack(IntPtr cfObject, string coeName)
		{
			// A non-zero cfObject is returned as is and is not tracked.
			if (cfObject != IntPtr.Zero) return cfObject;
			return CreateAndTrack(coeName);
		}

		public IntPtr CreateAndTrack(string coeName)
		{
			IntPtr newObject = CoeUtils.CoeoCreateNamed(coeName);
			Add(newObject);
			return newObject;
		}

		public IntPtr ReadAndTrack(IntPtr coeReader, string coeName, uint nth)
		{
			IntPtr result = CoeUtils.CoerReadNamedObject(coeReader, coeName, nth);

			Add(result);

			CoePrint.PrintObject(result, 0, 1);

			return result;
		}

		public IntPtr ReadAndTrack(IntPtr coeReader, uint nth)
		{
			IntPtr result = CoeUtils.CoerReadObject(coeReader, nth);

			Add(result);

			return result;
		}

		public CoeTransaction()
		{
			_ReleasableObjects = new Dictionary<IntPtr, int>();
		}

		/// <summary>
		/// Objects are released only on an explicit Dispose. The finalizer path leaves them alone.
		/// Each unref failure is swallowed so the rest still get released.
		/// </summary>
		protected override void Dispose(bool isDisposing)
		{
			if (_Disposed) return;
			_Disposed = true;

			// Clean up the Co-stuff that we have created so far. This not neccessarily good style, however it's better than nothing then.
			if (isDisposing) {
				foreach (KeyValuePair<IntPtr, int> releasable in _ReleasableObjects) {
					// Catch the exception in order to release as many co-objects as possible.
					try {
						IntPtr releasableObj = releasable.Key;
						CoeUtils.CoeoUnRef(ref releasableObj);
					} catch (Exception) {}
				}
			
				_ReleasableObjects.Clear();
			}
		}

		private readonly Dictionary<IntPtr, int> _ReleasableObjects;
		private bool _Disposed;
	}
}
