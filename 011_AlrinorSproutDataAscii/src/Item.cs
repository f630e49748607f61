/*
 * Wraps a value in a change-notifying object so a UI can bind to it and show the value's text.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Data.Ascii
{
    public class Item<T> : PropertyChangedBase
    {
        private string _name;
        private T _value;
        private T _Item2;

        public Item(T value)
        {
            Value = value;
        }

        public string Name { get { return _name; } }
        public T Type2 { get { return _Item2; } private set { _Item2 = value; } }
        public T Value { get { return _value; } private set { _value = value; } }

        public override string ToString()
        {
            // Throws NullReferenceException when the value is a null reference.
            return Value.ToString();
        }
    }
}
