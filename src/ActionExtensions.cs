/*
 * Wraps an Action in a Func that runs it and then returns the fixed value 42, so it can go through
 * call paths that accept only a Func.
 */
using System;

internal static class ActionExtensions {
    public static Func<int> ToFunc(this Action action) {
        return () => {
            action();
            return 42;
        };
    }
    
    public static Func<T, int> ToFunc<T>(this Action<T> action) {
        return argument => {
            action(argument);
            return 42;
        };
    }
}
