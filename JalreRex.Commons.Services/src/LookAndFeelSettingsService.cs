/*
 * A serializable holder of look-and-feel settings: a DevExpress skin name, a LookAndFeelStyle and
 * a Windows XP theme flag, with static Save and Load methods that each take a file name.
 */
namespace JalreRex.Commons.Services
  {
  using System;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;
  using DevExpress.LookAndFeel;

  [Serializable]
  public class LookAndFeelSettingsService
    {
    public string SkinName;
    public LookAndFeelStyle Style;
    public bool UseWindowsXpTheme;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Save(string fileName)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Load(string fileName)
      {
      }
    }
  }
