using System;
internal static class HR2080_fensadex
{
  public static Func<int> ett(this Action a)
  {
        return () => { a(); return 42; };
  }

  public static Func<T,int> etu<T>(this Action<T> b)
  {
        return (c) => { b(c); return 42; };
  }

}
