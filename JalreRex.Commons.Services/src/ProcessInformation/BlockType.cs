/*
 * The two kinds of block, Normal and Resumen, that ProcessInformationService's
 * CreateBlockInformation overloads take.
 */
namespace JalreRex.Commons.Services.ProcessInformation
  {
  public enum BlockType
    {
    Normal = 0,
    Resumen = 1
    }
  }
