/*
 * A keyed collection of drawables that guards every read and write of its backing dictionary with
 * the inherited SyncRoot lock. Values can be added plainly, or added and passed to the inherited
 * Bind. They can also be created on demand by a factory when the key is missing. Draw renders only
 * the visible values. The Remove variants find entries by reference to the drawable rather than by
 * key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    public class XnaDrawableDictionary<TKey, TValue>
        : XnaDrawables, IXnaDrawableDictionary<TKey, TValue>
        where TValue : class, IXnaDrawable
    {
        /// <summary>
        /// Backing store. Every access in this class happens inside lock (SyncRoot).
        /// </summary>
        private readonly IDictionary<TKey, TValue> drawables;

        /// <summary>
        /// The given dictionary is stored as is, so changes made to it directly bypass the lock.
        /// </summary>
        public XnaDrawableDictionary(IDictionary<TKey, TValue> drawables)
        {
            if (drawables == null)
            {
                throw new ArgumentNullException(nameof(drawables));
            }

            this.drawables = drawables;
        }

        public XnaDrawableDictionary(IEqualityComparer<TKey> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException(nameof(comparer));
            }

            this.drawables = new Dictionary<TKey, TValue>(comparer);
        }

        public override int Count
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return this.drawables.Count;
                }
            }
        }

        /// <summary>
        /// With a standard Dictionary, the getter throws KeyNotFoundException for a missing key.
        /// The setter replaces an existing entry without unbinding it.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return this.drawables[key];
                }
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                lock (this.SyncRoot)
                {
                    this.drawables[key] = value;
                }
            }
        }

        /// <summary>
        /// A duplicate key makes Dictionary.Add throw. The drawable is not bound.
        /// </summary>
        public virtual void Add(TKey key, TValue drawable)
        {
            if (drawable == null)
            {
                throw new ArgumentNullException(nameof(drawable));
            }

            lock (this.SyncRoot)
            {
                this.drawables.Add(key, drawable);
            }
        }

        /// <summary>
        /// Bind runs only after Add succeeds, so a duplicate key leaves the drawable unbound.
        /// </summary>
        public virtual void AddAndBind(TKey key, TValue drawable)
        {
            if (drawable == null)
            {
                throw new ArgumentNullException(nameof(drawable));
            }

            lock (this.SyncRoot)
            {
                this.drawables.Add(key, drawable);
                this.Bind(drawable);
            }
        }

        /// <summary>
        /// The lookup and the insert happen under a single lock, so the factory runs at most once
        /// per missing key. For example, the first call for key k creates and binds a value. A
        /// second call returns that same instance without calling the factory.
        /// </summary>
        public TValue AddAndBindOrGet(TKey key, Func<TKey, TValue> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            lock (this.SyncRoot)
            {
                TValue drawable;

                if (!this.drawables.TryGetValue(key, out drawable))
                {
                    this.drawables.Add(key, drawable = factory(key));
                    this.Bind(drawable);
                }

                return drawable;
            }
        }

        /// <summary>
        /// Same as AddAndBindOrGet, but a newly created value is not bound.
        /// </summary>
        public TValue AddOrGet(TKey key, Func<TKey, TValue> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            lock (this.SyncRoot)
            {
                TValue drawable;

                if (!this.drawables.TryGetValue(key, out drawable))
                {
                    this.drawables.Add(key, drawable = factory(key));
                }

                return drawable;
            }
        }

        public override void Clear()
        {
            lock (this.SyncRoot)
            {
                // Values that are themselves drawable collections are emptied in parallel before
                // the dictionary drops them.
                this.drawables.Values
                    .OfType<IXnaDrawables>()
                    .ParallelForEach(d => d.Clear());

                this.drawables.Clear();
            }
        }

        public override void ClearAndDispose()
        {
            lock (this.SyncRoot)
            {
                // The entries are dropped here before the base implementation runs.
                this.drawables.Clear();
                base.ClearAndDispose();
            }
        }

        public override void ClearAndUnbind()
        {
            lock (this.SyncRoot)
            {
                this.drawables.Clear();
                base.ClearAndUnbind();
            }
        }

        public bool Contains(TKey key)
        {
            lock (this.SyncRoot)
            {
                return this.drawables.ContainsKey(key);
            }
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                // Values are drawn in the dictionary's enumeration order. Hidden ones are skipped.
                this.drawables
                    .Where(kv => kv.Value.IsVisible)
                    .ForEach(kv => kv.Value.Draw(renderViewport, graphicsDevice));
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (this.SyncRoot)
            {
                // The pairs are copied under the lock, so callers can enumerate outside it. Later
                // changes do not show up in the copy.
                return this.drawables.ToList().GetEnumerator();
            }
        }

        public virtual bool Remove(TKey key)
        {
            lock (this.SyncRoot)
            {
                return this.drawables.Remove(key);
            }
        }

        public override bool Remove(IXnaDrawable drawable)
        {
            if (drawable == null)
            {
                throw new ArgumentNullException(nameof(drawable));
            }

            lock (this.SyncRoot)
            {
                // A drawable of another type cannot be stored here, so the method returns false
                // early.
                TValue d = drawable as TValue;

                if (d == null)
                {
                    return false;
                }

                // ToList snapshots the entries so that removing during the scan does not break the
                // enumerator. Because the query is lazy, FirstOrDefault stops at the first
                // matching key. If d is stored under keys a and b, only one is removed and the
                // method returns true. With no match, it returns false.
                return this.drawables
                    .ToList()
                    .Where(kv => kv.Value == d)
                    .Select(kv => this.drawables.Remove(kv.Key))
                    .FirstOrDefault();
            }
        }

        public override bool RemoveAndDispose(IXnaDrawable drawable)
        {
            if (drawable == null)
            {
                throw new ArgumentNullException(nameof(drawable));
            }

            lock (this.SyncRoot)
            {
                TValue d = drawable as TValue;

                if (d == null)
                {
                    return false;
                }

                // Unbinding and disposing happen before the removal and whether or not d is stored
                // here.
                this.Unbind(d);
                d.TryDispose();

                // Comparison is by reference, since TValue is a class. The matches are listed
                // first, and Count then removes every key holding d. The result is true if at
                // least one key was removed.
                bool success = this.drawables
                    .Where(kv => kv.Value == d)
                    .ToList()
                    .Count(kv => this.drawables.Remove(kv.Key)) > 0;

                return success;
            }
        }

        public override bool RemoveAndUnbind(IXnaDrawable drawable)
        {
            if (drawable == null)
            {
                throw new ArgumentNullException(nameof(drawable));
            }

            lock (this.SyncRoot)
            {
                TValue d = drawable as TValue;

                if (d == null)
                {
                    return false;
                }

                // Unbinds without disposing, then removes every key holding d, just as
                // RemoveAndDispose does.
                this.Unbind(d);

                bool success = this.drawables
                    .Where(kv => kv.Value == d)
                    .ToList()
                    .Count(kv => this.drawables.Remove(kv.Key)) > 0;

                return success;
            }
        }

        /// <summary>
        /// The non-generic enumerator returns the same snapshot enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
