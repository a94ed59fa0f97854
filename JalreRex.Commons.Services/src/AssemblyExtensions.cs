/*
 * Extension methods on Assembly: a public one that returns a list of AssemblyName values, and a
 * private overload of the same name that takes a string-keyed dictionary of AssemblyName values
 * and returns one.
 */
namespace JalreRex.Commons.Services
  {
  using System.Collections.Generic;
  using System.Reflection;
  using System.Runtime.CompilerServices;

  public static class AssemblyExtensions
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<AssemblyName> GetRecursiveReferencedAssemblyNames(this Assembly assembly)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Dictionary<string, AssemblyName> GetRecursiveReferencedAssemblyNames(this Assembly assembly, Dictionary<string, AssemblyName> assemblyList)
      {
      return null;
      }
    }
  }
