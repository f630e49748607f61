/*
 * Turns an Action<T> and one argument into a parameterless Action that calls it with that
 * argument; Bind1 stores both and exposes the delegate.
 */
using System;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    internal static class Binder
    {
        private class Bind1<T>
        {
            private readonly T arg;
            private Action<T> f;
            private readonly Action binder;

            public Action Binder => binder;
            public Bind1(Action<T> f,T arg)
            {
                this.arg = arg;
                this.f = f;
                // Built once here, so every read of Binder returns the same delegate instance.
                binder = new Action(Call);
            }
            private void Call()
            { f(arg); }
        }
        public static Action Create<T>(Action<T> f,T arg)
        { return new Bind1<T>(f,arg).Binder; }
    }
}
