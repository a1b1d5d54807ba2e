// Stand-in for the maker's protected-call runtime, which is not available. It decodes nothing:
// ExecuteMethod finds the body marked [PermutedMethod("<method id>")] in the loaded assemblies and
// invokes it on the instance (static for a null instance) with the arguments.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Jalvavel.Agent.Core.Execution
{
  /// <summary>
  /// Marks the body of a hollow method; the id is the method id that the hollow method names.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = false)]
  public sealed class PermutedMethodAttribute : Attribute
  {
    public PermutedMethodAttribute(string methodId)
    {
      MethodId = methodId;
    }

    public string MethodId { get; }
  }

  public static class PermutedExecutionServices
  {
    private static readonly ConcurrentDictionary<string, MethodInfo> Bodies = new ConcurrentDictionary<string, MethodInfo>();
    private static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();

    public static object ExecuteMethod(object instance, string methodId, string permutationId, object[] arguments)
    {
      return ExecuteMethod(instance, methodId, permutationId, arguments, null, null);
    }

    public static object ExecuteMethod(object instance, string methodId, string permutationId, object[] arguments, Type[] typeArguments, Type[] methodTypeArguments)
    {
      MethodInfo body = Find(methodId);
      if (body == null)
      {
        throw new MissingMethodException("No body is registered for method id " + methodId + " (permutation " + permutationId + ").");
      }

      body = Close(body, instance, typeArguments);
      if (body.IsGenericMethodDefinition)
      {
        body = body.MakeGenericMethod(methodTypeArguments);
      }

      try
      {
        return body.Invoke(body.IsStatic ? null : instance, arguments);
      }
      catch (TargetInvocationException e)
      {
        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        throw;
      }
    }

    private static MethodInfo Close(MethodInfo body, object instance, Type[] typeArguments)
    {
      Type open = body.DeclaringType;
      if (!open.IsGenericTypeDefinition)
      {
        return body;
      }

      Type closed = null;
      for (Type type = instance?.GetType(); type != null && closed == null; type = type.BaseType)
      {
        if (type.IsGenericType && type.GetGenericTypeDefinition() == open)
        {
          closed = type;
        }
      }

      closed = closed ?? open.MakeGenericType(typeArguments);
      return (MethodInfo)MethodBase.GetMethodFromHandle(body.MethodHandle, closed.TypeHandle);
    }

    private static MethodInfo Find(string methodId)
    {
      MethodInfo body;
      if (Bodies.TryGetValue(methodId, out body))
      {
        return body;
      }

      lock (Scanned)
      {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !Scanned.Contains(a)))
        {
          Scanned.Add(assembly);
          if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(r => r.Name == typeof(PermutedMethodAttribute).Assembly.GetName().Name))
          {
            continue;
          }

          foreach (MethodInfo method in Types(assembly).SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)))
          {
            PermutedMethodAttribute mark = method.GetCustomAttribute<PermutedMethodAttribute>();
            if (mark != null)
            {
              Bodies[mark.MethodId] = method;
            }
          }
        }
      }

      Bodies.TryGetValue(methodId, out body);
      return body;
    }

    private static IEnumerable<Type> Types(Assembly assembly)
    {
      try
      {
        return assembly.GetTypes();
      }
      catch (ReflectionTypeLoadException e)
      {
        return e.Types.Where(t => t != null);
      }
    }
  }
}
