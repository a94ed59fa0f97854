using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalrerex.Common.Services.ProcessInformation
{
    /// <summary>
    /// Keeps messages in blocks keyed by Guid and exposes one block at a time for display.
    /// </summary>
    public class ProcessInformationService
    {
        /// <summary>
        /// The keys are the same Guid that CreateBlockInformation returns and the other methods
        /// take as idBlock.
        /// </summary>
        private Dictionary<Guid, InfoBlock> blocks;

        private Guid currentBlock;

        /// <summary>
        /// BindingList raises ListChanged on add and remove, so controls bound to
        /// CurrentBlockInformation refresh without rebinding.
        /// </summary>
        private BindingList<Information> currentBlockInformation;

        /// <summary>
        /// Gets current block information.
        /// </summary>
        public BindingList<Information> CurrentBlockInformation => this.currentBlockInformation;

        /// <summary>
        /// Add information presentation to the current Block.
        /// </summary>
        public void AddInformationToBlock(Guid idBlock, InformationType type, string message, string urlHelp)
        {
        }

        /// <summary>
        /// Creates a block of information
        /// </summary>
        /// <param name="type">Block type.</param>
        public Guid CreateBlockInformation(BlockType type)
        {
            return default;
        }

        /// <summary>
        /// Deletes the block
        /// </summary>
        /// <param name="idBlock">Id block.</param>
        public void DeleteBlockInformation(Guid idBlock)
        {
        }

        /// <summary>
        /// Sets the block of information.
        /// </summary>
        /// <param name="idBlock">Id block.</param>
        public void SetCurrentBlockInformation(Guid idBlock)
        {
        }

        #region Private classes.

        private class InfoBlock
        {
            /// <summary>
            /// BlockInformation returns this list itself, not a copy.
            /// </summary>
            private List<Information> blockInformation;

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="InfoBlock" /> class.
            /// </summary>
            /// <param name="type">Block type.</param>
            public InfoBlock(BlockType type)
            {
            }
            #endregion

            #region Public properties.

            /// <summary>
            /// Gets block type.
            /// </summary>
            public BlockType Type { get; private set; }

            /// <summary>
            /// Gets block information.
            /// </summary>
            public List<Information> BlockInformation => this.blockInformation;

            #endregion

        }
        #endregion
    }
}
