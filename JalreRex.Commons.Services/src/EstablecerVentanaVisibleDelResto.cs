/*
 * Declares a P/Invoke binding to the Win32 SetWindowPos function in user32.dll, with handles,
 * position, size and flags all passed as int, next to two static methods that each take a window
 * handle as int.
 */
namespace JalreRex.Commons.Services
  {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  public class EstablecerVentanaVisibleDelResto
    {
    [DllImport("user32.DLL", EntryPoint = "SetWindowPos")]
    private static extern void SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int wFlags);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SiempreEncima(int handle)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NoSiempreEncima(int handle)
      {
      }
    }
  }
