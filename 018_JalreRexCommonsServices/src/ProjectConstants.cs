namespace JalreRex.Commons.Services
  {
  using System.Runtime.CompilerServices;

  public static class ProjectConstants
    {
    public static string PresentationDefaultPath
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        // Returns null, so any path combined with it must handle null.
        return null;
        }
      }
    }
  }
