/*
 * Checks and builds protection strings tied to a name. Its methods test validity and protected
 * state, create or rewrite a string, and read fields out of one. Each short check overload
 * delegates to its longer form with decrypt set to false, and CreateUpdatedProtectionString chains
 * IsProtected into CreateProtectionString. GetProtectionString takes a connection string, while
 * the GetDatosEmpresa methods each take a protection string. The private GetData runs command text
 * against an IDbConnection and returns an IDataReader.
 */
namespace JalreRex.Commons.Services.Security
  {
  using System;
  using System.Data;
  using System.Runtime.CompilerServices;

  public class ProtectionStringHelper
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsValidAndProtected(string protectionString, string name)
      {
      // Delegates with decrypt set to false; call the three-argument overload to pass true.
      return this.IsValidAndProtected(protectionString, name, false);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsValidAndProtected(string protectionString, string name, bool decrypt)
      {
      return true;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsValid(string protectionString, string name)
      {
      // Same pattern as IsValidAndProtected: decrypt defaults to false here.
      return this.IsValid(protectionString, name, false);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsValid(string protectionString, string name, bool decrypt)
      {
      return true;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsProtected(string protectionString)
      {
      // Delegates with decrypt set to false, so the state is read through the two-argument
      // overload's false path.
      return this.IsProtected(protectionString, false);
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsProtected(string protectionString, bool decrypt)
      {
      return true;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string CreateProtectionString(string name, bool protectedState)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string CreateUpdatedProtectionString(string name, string protectionString)
      {
      // Builds a fresh string for the given name and keeps the old string's protected state, read
      // with decrypt = false. For example, an old string that IsProtected reports as protected
      // yields CreateProtectionString(name, true).
      return this.CreateProtectionString(name, this.IsProtected(protectionString));
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ChangeProtectedState(string protectedString, bool protectedState)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ChangeOnlyProtectedState(string protectedString, bool protectedState)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Overwrite(string text, int position, string new_text)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ChangeOnlyProtectedFecha(string protectedString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ChangeOnlyDiskId(string protectedString, string disk)
      {
      return null;
      }

    /// <summary>
    /// Unlike the Get methods below, which each take a protection string, this one takes a database
    /// connection string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetProtectionString(string connectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDatosEmpresaString(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDatosEmpresaFecha(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetDatosEmpresaPath(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ExtractProtectionStringId(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ExtractProtectionStringState(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetState(bool protectedState, Random random)
      {
      return 0;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string DecryptProtectionString(string protectionString)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IDataReader GetData(IDbConnection connection, string commandText)
      {
      return null;
      }
    }
  }
