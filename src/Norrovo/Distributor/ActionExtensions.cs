/*
 * Turns void delegates into int-returning Func delegates. Each one runs the action and then
 * returns the constant 42.
 */
using System;

namespace Norrovo.Distributor
{
    internal static class ActionExtensions
    {
        public static Func<int> ToFunc(this Action action)
        {
            return () =>
            {
                action();
                // An exception thrown by the action propagates, and then no value is returned.
                return 42;
            };
        }

        public static Func<T, int> ToFunc<T>(this Action<T> action)
        {
            return arg =>
            {
                action(arg);
                return 42;
            };
        }
    }
}
