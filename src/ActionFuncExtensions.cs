using System;
/// <summary>
/// Wraps an action as a function that runs it and then returns the constant 42, for callers that
/// need a result.
/// </summary>
internal static class ActionFuncExtensions
{
  public static Func<int> AsFunc(this Action action)
  {
        return () => { action(); return 42; };
  }

  public static Func<T,int> AsFunc<T>(this Action<T> action)
  {
        return (value) => { action(value); return 42; };
  }

}
