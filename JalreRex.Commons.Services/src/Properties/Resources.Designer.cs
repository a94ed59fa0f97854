namespace JalreRex.Commons.Services.Properties
  {
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Globalization;
  using System.Resources;
  using System.Runtime.CompilerServices;

  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal class Resources
    {
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources()
      {
      }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        return null;
        }
      }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        return null;
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        }
      }

    internal static Bitmap ayuda16
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        return null;
        }
      }
    }
  }
