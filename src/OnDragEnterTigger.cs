/*
 * Runs as a trigger action on a TreeView with the drag event's DragEventArgs as its parameter and
 * sets the drop effect. File drops are accepted as copies. A dragged WordsModel over a directory
 * item shows no drop, and that item opens its subtree when the pointer is over a Path shape.
 */
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;
using WpfWordsLearner.Model;
using System.Windows.Media.Animation;
using System.Diagnostics;

namespace WpfWordsLearner
{
    public class OnDragEnterTigger : TriggerAction<TreeView>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

        protected override void Invoke(object parameter)
        {
            // Setting Handled marks the event so later handlers skip it and keep this Effects
            // value.
            if (parameter != null && (parameter as DragEventArgs).Data != null
                && ((parameter as DragEventArgs).Data as DataObject).ContainsFileDropList())
            {
                (parameter as DragEventArgs).Handled = true;
                (parameter as DragEventArgs).Effects = DragDropEffects.Copy;
            }
            else if (parameter != null && (parameter as DragEventArgs).Data.GetDataPresent(typeof(WordsModel)))
            {
                TreeViewItem item = ((parameter as DragEventArgs).OriginalSource as DependencyObject).FindAnchestor<TreeViewItem>();
                if (item != null && item.Header is DirectoryModel)
                {
                    (parameter as DragEventArgs).Handled = true;
                    // The expand step runs only while the item is closed, so repeated drag events
                    // over the same shape do nothing further.
                    if ((parameter as DragEventArgs).OriginalSource is System.Windows.Shapes.Path && !item.IsExpanded)
                        item.ExpandSubtree();
                    (parameter as DragEventArgs).Effects = DragDropEffects.None;
                }
            }
        }

        private void RunStoryboard(string name)
        {
            // FindResource searches this tree view and its ancestors and throws if the key is
            // missing.
            Storyboard 
                storyboard=(AssociatedObject.FindResource(name) as Storyboard);
            Debug.Assert(storyboard != null);

            storyboard.Begin();
        }
    }
}
