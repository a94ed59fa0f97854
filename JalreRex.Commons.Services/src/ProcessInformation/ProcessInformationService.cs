/*
 * Groups Information entries into blocks keyed by Guid and keeps a separate BindingList for
 * whichever block is current, so a data-bound view can show it. Blocks are created with a
 * BlockType, either under a Guid the service returns or under one the caller supplies. Entries are
 * added to a block by its Guid and read back as a List or a BindingList.
 * SetCurrentBlockInformation takes a block Guid and reports success as a bool.
 */
namespace JalreRex.Commons.Services.ProcessInformation
  {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;

  public class ProcessInformationService
    {
    /// <summary>
    /// All blocks keyed by Guid; the nested InfoBlock pairs each block's BlockType with its list of
    /// entries.
    /// </summary>
    private Dictionary<Guid, InfoBlock> blocks;
    /// <summary>
    /// The Guid of the current block; its entries are held for binding in currentBlockInformation.
    /// </summary>
    private Guid currentBlock;
    private BindingList<Information> currentBlockInformation;

    public BindingList<Information> CurrentBlockInformation
      {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
        {
        return null;
        }
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddInformationToBlock(Guid idBlock, InformationType type, string message, string urlHelp)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Information> GetBlockInformation(Guid idBlock)
      {
      return null;
      }

    /// <summary>
    /// One overload returns a Guid for the new block, the other takes the Guid from the caller;
    /// both take the block's BlockType.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Guid CreateBlockInformation(BlockType type)
      {
      return Guid.Empty;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateBlockInformation(Guid guid, BlockType type)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeleteBlockInformation(Guid idBlock)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetCurrentBlockInformation(Guid idBlock)
      {
      return true;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BindingList<Information> GetBindingListInformation(Guid idBlock)
      {
      return null;
      }

    /// <summary>
    /// Per-block state: the BlockType passed to the constructor and the block's entry list. Type
    /// has a private setter, so only code inside InfoBlock can change it.
    /// </summary>
    private class InfoBlock
      {
      private BlockType type;
      private List<Information> blockInformation;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public InfoBlock(BlockType type)
        {
        }

      public BlockType Type
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
          {
          return BlockType.Normal;
          }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
          {
          }
        }

      public List<Information> BlockInformation
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
          {
          return null;
          }
        }
      }
    }
  }
