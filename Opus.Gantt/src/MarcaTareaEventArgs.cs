/*
 * Event data for marking a task: a flag telling whether to mark and the row it applies to.
 */
using System;

namespace Opus.Gantt
{
    public class MarcaTareaEventArgs : EventArgs
    {
        private bool marcar;

        public bool Marcar
        {
            get { return marcar; }
            set { marcar = value; }
        }

        private int rowIndex;

        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        
        /// <summary>
        /// Leaves Marcar false and RowIndex 0 until they are set.
        /// </summary>
        public MarcaTareaEventArgs()
        {
        }

        public MarcaTareaEventArgs(bool marcar, int rowIndex)
        {
            this.marcar = marcar;
            this.rowIndex = rowIndex;
        }
    }
}
