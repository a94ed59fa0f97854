/*
 * A single message entry with a severity type, a message text and a help URL. Each is exposed as a
 * get/set property next to private fields named type, message and urlHelp.
 * ProcessInformationService stores these entries in its blocks and hands them out as List and
 * BindingList collections.
 */
namespace JalreRex.Commons.Services.ProcessInformation
  {
  using System.Runtime.CompilerServices;

  public class Information
    {
    private InformationType type;
    private string message;
    private string urlHelp;

    public InformationType Type
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        return default(InformationType);
        }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
        {
        }
      }

    public string Message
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

    public string UrlHelp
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
    }
  }
