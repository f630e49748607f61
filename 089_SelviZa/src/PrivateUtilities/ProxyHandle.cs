using System;
using System.Diagnostics.CodeAnalysis;

namespace SelviZa.PrivateUtilities
{
	#region class ProxyHandle<T> : IProxyHandle<T>
	/// <summary>
	/// ProxyHandle wraps an object which supports IReferenceCount and holds
	/// a reference to it until the handle is disposed.
	/// </summary>
	/// <typeparam name="T">T must be a class object type.</typeparam>
	public class ProxyHandle<T> : IProxyHandle<T>
		where T : class
	{
		private readonly object sync = new object();
		private IReferenceCount referenced;
		private bool disposed = false;

		/// <summary>
		/// Construct a reference to some 'IReferenceCount' object.
		/// </summary>
		/// <param name="element"></param>
		public ProxyHandle(T element)
		{
			((IReferenceCount)element).Reference();
			// Reference is taken before the field is set. If the cast or Reference throws, the
			// handle never holds an uncounted reference.
			this.referenced = (IReferenceCount)element;
		}
		/// <summary>
		/// Get's the referenced object.
		/// </summary>
		public T Referenced { get { return (T)this.referenced; } }

		/// <summary>
		/// Creates a new handle which references the same object.
		/// </summary>
		/// <returns>New instance which references the same data.</returns>
		public object Clone() { return new ProxyHandle<T>(this.Referenced); }

		/// <summary>
		/// Implements the IDisposable interface.
		/// </summary>
		public void Dispose()
		{
			bool found = false;
			// The lock makes the disposed check and set atomic, so concurrent Dispose calls
			// dereference at most once.
			lock (this.sync)
			{
				if (this.disposed == true)
					return;
				this.disposed = true;
				found = true;
			}

			if (found == false)
				return;

			try
			{
				// Exceptions from releasing are swallowed, so Dispose never throws and the
				// finalizer is still suppressed.
				this.Dispose(true);
			}
			catch { }
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the reference to the object.
		/// </summary>
		/// <param name="disposing">true if dispose was called manually; false if called by
		/// the garbage collector.</param>
		protected virtual void Dispose(bool disposing)
		{
			// This is set again here for derived classes or callers that reach Dispose(bool)
			// directly.
			this.disposed = true;
			try
			{
				this.referenced.Dereference();
			}
			catch { }
		}
	}
	#endregion
}
