// Stands in for SharpDX.Toolkit.Graphics.EffectParameter: holds the value or resource last set.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    public sealed class EffectParameter
    {
        private object value;

        internal EffectParameter(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public T GetValue<T>() where T : struct
        {
            // A value stored as another type reads back as default(T) here. The library reads the
            // parameter's bytes from its constant buffer instead.
            return this.value is T ? (T)this.value : default(T);
        }

        public T[] GetValueArray<T>(int count) where T : struct
        {
            var result = new T[count];
            var array = this.value as T[];
            if (array != null)
            {
                Array.Copy(array, result, Math.Min(count, array.Length));
            }

            return result;
        }

        public T GetResource<T>() where T : class
        {
            return this.value as T;
        }

        public void SetResource<T>(T resource) where T : class
        {
            this.value = resource;
        }

        public void SetValue<T>(T value) where T : struct
        {
            this.value = value;
        }

        public void SetValue<T>(T[] values) where T : struct
        {
            this.value = values;
        }
    }
}
