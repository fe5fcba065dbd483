/*
 * Carries a dropped row's item with its old and new positions as event data, all fixed at
 * construction because the setters are private.
 */
using System;
using System.Windows;

namespace WpfWordsLearner
{
    public class DataGridRowDropEventArgs : EventArgs
    {
        public object Item { get; private set; }
        public int OldIndex { get; private set; }
        public int NewIndex { get; private set; }

        public DataGridRowDropEventArgs(object item, int oldIndex, int newIndex)
        {
            Item = item;
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }
    }
}
