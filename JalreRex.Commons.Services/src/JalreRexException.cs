/*
 * An exception type whose two constructors hand a message, and optionally an inner exception,
 * straight to the matching base Exception constructors.
 */
namespace JalreRex.Commons.Services
  {
  using System;
  using System.Runtime.CompilerServices;

  public class JalreRexException : Exception
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public JalreRexException(string message, Exception innerExcepton)
      : base(message, innerExcepton)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public JalreRexException(string message)
      : base(message)
      {
      }
    }
  }
