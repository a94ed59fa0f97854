/*
 * Keeps a task's predecessor links as a BindingList, so bound views see adds, removals and,
 * because Predecessor raises PropertyChanged, edits to single links. Links are keyed by task
 * index. The shorter Add overloads fill in defaults (black pen, zero lag, FinishStart) and all
 * lead to the four-argument Add, which updates an existing link with that index in place. Find,
 * Contains and Remove search the list in order by index. A sorted index-to-type dictionary is
 * built in the constructor and set to null on every ListChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Opus.Gantt
{
    public class PredecessorCollection : BindingList<Predecessor>
    {
        public PredecessorCollection()
            : base()
        {
            this.ListChanged += new ListChangedEventHandler(PredecessorCollection_ListChanged);
            // The list is still empty here, so this holds an empty dictionary until the first
            // change clears it.
            this.cachedDictionary = this.ToDictionary();
        }

        void PredecessorCollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.cachedDictionary = null;
        }

        /// <summary>
        /// Adding an existing task number updates that link in place instead of adding a duplicate;
        /// each property it sets on the link raises an ItemChanged ListChanged.
        /// </summary>
        public virtual void Add(int index, DependencyType dependencyType, double lag, Pen pen)
        {
            // Contains and Find each scan the whole list, so an update walks it twice.
            if (this.Contains(index))
            {
                Predecessor predecessor = this.Find(index);
                predecessor.DependencyType = dependencyType;
                predecessor.Lag = lag;
                predecessor.Pen = pen;
            }
            else
            {
                base.Add(new Predecessor(index, dependencyType, lag, pen));
            }
        }

        public virtual void Add(int index, DependencyType dependencyType, double lag)
        {
            // Each call creates a new black Pen, so links added this way do not share one.
            this.Add(index, dependencyType, lag, new System.Drawing.Pen(Color.Black));
        }

        public virtual void Add(int index, DependencyType dependencyType, Pen pen)
        {
            this.Add(index, dependencyType, 0, pen);
        }

        public virtual void Add(int index, DependencyType dependencyType)
        {
            this.Add(index, dependencyType, 0);
        }

        public virtual void Add(int index)
        {
            this.Add(index, DependencyType.FinishStart);
        }

        public virtual Predecessor Find(int index)
        {
            // The first match wins, and null comes back when no link has the index.
            foreach (Predecessor predecessor in this)
            {
                if (predecessor.Index == index)
                {
                    return predecessor;
                }
            }

            return null;
        }

        public bool Contains(int index)
        {
            return this.Find(index) != null ? true : false;
        }

        public virtual void Remove(int index)
        {
            Predecessor predecessor = this.Find(index);
            // With no match, Find gives null and the inherited Remove finds nothing to remove.
            base.Remove(predecessor);
        }

        public virtual SortedDictionary<int, DependencyType> ToDictionary()
        {
            SortedDictionary<int, DependencyType> dictionary = new SortedDictionary<int, DependencyType>();

            foreach (Predecessor predecessor in this)
            {
                // SortedDictionary.Add throws ArgumentException if two links share an Index; keys
                // come out in ascending task order.
                dictionary.Add(predecessor.Index, predecessor.DependencyType);
            }

            return dictionary;
        }

        private SortedDictionary<int, DependencyType> cachedDictionary;
    }
}
