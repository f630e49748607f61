using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna {
    /// <summary>
    /// Implements the behavior of a drawable list.
    /// </summary>
    /// <typeparam name="T">Type of drawable.</typeparam>
    /// <remarks>
    /// This implemtation is thread safe.
    /// </remarks>
    public class XnaDrawableList<T> : XnaDrawables, IXnaDrawableList<T> where T : class, IXnaDrawable {
        /// <summary>
        /// The list of drawables.
        /// </summary>
        private readonly IList<T> drawables;

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaDrawableList{T}"/> class.
        /// </summary>
        public XnaDrawableList() { this.drawables = new List<T>(); }

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaDrawableList{T}"/> class.
        /// </summary>
        /// <param name="drawables">The list of drawable to be taken over.</param>
        public XnaDrawableList(IList<T> drawables) {
            // The given list is kept as is, not copied, so changes made through another reference
            // bypass SyncRoot.
            this.drawables = drawables
                      ??
                      throw new ArgumentNullException(nameof(drawables));
        }

        #region ListBase

        /// <summary>
        /// Gets the number of drawable entries.
        /// </summary>
        public override int Count {
            // Monitor.Enter with the ref flag makes sure Exit runs only when the lock was really
            // taken, even if entering is interrupted.
            get {
                bool e = false;

                try {
                    Monitor.Enter(this.SyncRoot, ref e);

                    return (this.Drawables.Count);
                }
                finally {
                    if (e) Monitor.Exit(this.SyncRoot);
                }
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Gets the drawable list.
        /// </summary>
        protected IList<T> Drawables {
            get { return (this.drawables); }
        }

        /// <summary>
        /// Gets the drawable at the specified index.
        /// </summary>
        /// <param name="index">The index of the drawable.</param>
        /// <returns>Returns the drawable at the specified index.</returns>
        public T this[int index] {
            get { lock (this.SyncRoot) return (this.Drawables[index]); }
        }

        /// <summary>
        /// Adds the specified drawable.
        /// </summary>
        /// <param name="drawable">Drawable to add.</param>
        /// <returns>Returns the index where the drawable was added.</returns>
        public virtual int Add(T drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            lock (this.SyncRoot) {
                // The index is read before adding, so with 3 entries the new drawable lands at and
                // returns 2's successor, 3.
                int index = this.Drawables.Count;
                this.Drawables.Add(drawable);

                return (index);
            }
        }

        /// <summary>
        /// Adds the specified drawable and bind it to the underlying graphics system.
        /// </summary>
        /// <param name="drawable">Drawable to add.</param>
        /// <returns>Returns the index where the drawable was added.</returns>
        public virtual int AddAndBind(T drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            // Add and Bind share one lock, so no other thread sees the drawable in the list before
            // it is bound. If Bind throws, the drawable stays in the list unbound.
            lock (this.SyncRoot) {
                int index = this.Drawables.Count;
                this.Drawables.Add(drawable);
                this.Bind(drawable);

                return (index);
            }
        }

        /// <summary>
        /// Adds a range of drawable and binds them to the underlying graphics system.
        /// </summary>
        /// <param name="drawables">Drawables to add.</param>
        public virtual void AddAndBindRange(IEnumerable<T> drawables) {
            if (drawables == null)
                throw new ArgumentNullException(nameof(drawables));

            // The whole range is added under one lock, so other threads see either none or all of
            // it. A null item throws partway through, and the items added before it stay in the
            // list.
            lock (this.SyncRoot) drawables.ForEach(this.AddAndBindItem);
        }

        /// <summary>
        /// Adds a range of drawable.
        /// </summary>
        /// <param name="drawables">Drawables to add.</param>
        public virtual void AddRange(IEnumerable<T> drawables) {
            if (drawables == null)
                throw new ArgumentNullException(nameof(drawables));

            // One lock covers the whole range; a null item throws and leaves the earlier items
            // added.
            lock (this.SyncRoot) drawables.ForEach(this.AddItem);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public override void Clear() {
            // Nested lists are cleared in parallel while this lock is held, so a nested Clear that
            // waits on this list's SyncRoot from another thread would deadlock.
            lock (this.SyncRoot) {
                // Clear sub elements.
                this.Drawables.OfType<IXnaDrawables>().ParallelForEach(x => x.Clear());
                // Clear this list.
                this.Drawables.Clear();
            }
        }

        /// <summary>
        /// Clears this instance and dispose the elements.
        /// </summary>
        public override void ClearAndDispose() {
            // The list is emptied before the base call, so base.ClearAndDispose never sees these
            // elements through Drawables; anything it disposes must come from state the base keeps
            // itself.
            lock (this.SyncRoot) {
                // Clear this list.
                this.Drawables.Clear();
                // Clear sub elements.
                base.ClearAndDispose();
            }
        }

        /// <summary>
        /// Clears this instance and unbind the elements.
        /// </summary>
        public override void ClearAndUnbind() {
            // As with ClearAndDispose, the list is emptied first, so base.ClearAndUnbind only
            // reaches what the base tracks itself, not the entries held here.
            lock (this.SyncRoot) {
                // Clear this list.
                this.Drawables.Clear();
                // Clear sub elements.
                base.ClearAndUnbind();
            }
        }

        /// <summary>
        /// Draws all drawables with the supplied render viewport.
        /// </summary>
        /// <param name="renderViewport">A <see cref="IXnaRenderViewport" /> instance.</param>
        /// <param name="graphicsDevice">A <see cref="GraphicsDevice" /> instance.</param>
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            // Drawing holds the lock for the whole pass, so adds and removes from other threads
            // wait until the frame is drawn. Hidden elements are skipped but keep their place.
            lock (this.SyncRoot) this.Drawables.Where(x => x.IsVisible).ForEach(d => d.Draw(renderViewport, graphicsDevice));
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>Returns a <see cref="IEnumerator" /> instance.</returns>
        public IEnumerator<T> GetEnumerator() { lock (this.SyncRoot) return (this.Drawables.ToList().GetEnumerator()); }

        /// <summary>
        /// Inserts a drawable at the specified index.
        /// </summary>
        /// <param name="index">Index to insert.</param>
        /// <param name="drawable">Drawable to insert.</param>
        public virtual void Insert(int index, T drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            // The index may be from 0 to Count; Count appends, and any other value throws from the
            // list.
            lock (this.SyncRoot) this.Drawables.Insert(index, drawable);
        }

        /// <summary>
        /// Inserts and binds a drawable at the specified index.
        /// </summary>
        /// <param name="index">Index to insert.</param>
        /// <param name="drawable">Drawable to insert.</param>
        public virtual void InsertAndBind(int index, T drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            // If Bind throws, the drawable stays inserted but unbound.
            lock (this.SyncRoot) {
                this.Drawables.Insert(index, drawable);
                this.Bind(drawable);
            }
        }

        /// <summary>
        /// Removes the specified drawable.
        /// </summary>
        /// <param name="drawable">Drawable to remove.</param>
        /// <returns>
        /// <c>true</c> if the drawable has been removed; <c>false</c> otherwise.
        /// </returns>
        public override bool Remove(IXnaDrawable drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            // A drawable of another type cannot be in this list, so false is returned without
            // taking the lock.
            var d = drawable as T;

            if (d == null)
                return (false);

            lock (this.SyncRoot) return (this.Drawables.Remove(d));
        }

        /// <summary>
        /// Removes and dispose the specified drawable.
        /// </summary>
        /// <param name="drawable">Drawable to remove.</param>
        /// <returns>
        /// <c>true</c> if the drawable has been removed; <c>false</c> otherwise.
        /// </returns>
        public override bool RemoveAndDispose(IXnaDrawable drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            var d = drawable as T;

            if (d == null)
                return (false);

            bool result;

            // Unbind and dispose run before the removal and whether or not the drawable is in this
            // list, so a drawable that is not a member is still unbound and disposed while the
            // method returns false.
            lock (this.SyncRoot) {
                // Unbind before dispose.
                this.Unbind(d);
                d.TryDispose();

                result = this.Drawables.Remove(d);
            }

            return (result);
        }

        /// <summary>
        /// Removes and unbind the specified drawable.
        /// </summary>
        /// <param name="drawable">Drawable to remove.</param>
        /// <returns>
        /// <c>true</c> if the drawable has been removed; <c>false</c> otherwise.
        /// </returns>
        public override bool RemoveAndUnbind(IXnaDrawable drawable) {
            if (drawable == null)
                throw new ArgumentNullException(nameof(drawable));

            var d = drawable as T;

            if (d == null)
                return (false);

            bool result;

            // The drawable is unbound even when it is not in the list; the return value only
            // reports whether it was found.
            lock (this.SyncRoot) {
                this.Unbind(d);
                result = this.Drawables.Remove(d);
            }

            return (result);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() { return (this.GetEnumerator()); }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the provided drawable and bind it.
        /// </summary>
        /// <param name="d">The drawable to add.</param>
        private void AddAndBindItem(T d) { this.AddAndBind(d); }

        /// <summary>
        /// Adds the provided drawable.
        /// </summary>
        /// <param name="d">The drawable to add.</param>
        private void AddItem(T d) { this.Add(d); }

        #endregion
    }
}
