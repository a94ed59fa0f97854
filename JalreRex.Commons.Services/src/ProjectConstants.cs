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
        // The program's folder, where the default presentations are shipped (as 029's copy says).
        return System.AppDomain.CurrentDomain.BaseDirectory;
        }
      }
    }
  }
