/*
 * Extension helpers that copy a sequence into a queue and search the WPF visual tree: hit-testing
 * the element under the mouse, walking upward to ancestors, and walking lazily downward through
 * descendants with an optional filter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace WpfWordsLearner
{
    public static class Extension
    {
        public static Queue<T> ToQueue<T>(this IEnumerable<T> enumerable) where T : class
        {
            // A null sequence gives null, not an empty queue; items keep their order, so the first
            // enumerated is the first dequeued.
            if (enumerable == null) return null;
            Queue<T> queue = new Queue<T>();
            foreach (T a in enumerable)
            {
                queue.Enqueue(a);
            }
            return queue;
        }

        public static T FindAnchestor<T>(this DependencyObject current)
            where T : DependencyObject
        {
            // Unlike FindVisualParent, the starting object is tested first, so a T passed in is
            // returned as itself.
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            } while (current != null);
            return null;
        }
        public static UIElement GetDragElementFromHitTest(this UIElement dragSourceContainer, MouseEventArgs args)
        {
            HitTestResult result = VisualTreeHelper.HitTest(dragSourceContainer,
                args.GetPosition(dragSourceContainer));

            // The as cast gives null when the visual that was hit is not a UIElement.
            return result.VisualHit as UIElement;
        }

        public static IEnumerable<T> EnumerateVisualTree<T>(this DependencyObject start,
                       Predicate<T> predicate) where T : DependencyObject
        {
            if (start != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(start); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(start, i);

                    T match = child as T;
                    // A matching T is yielded before its own descendants, depth-first in child
                    // order; a T that fails the predicate is skipped along with its whole subtree,
                    // because neither branch descends into it.
                    if (match != null && (predicate == null || predicate(match)))
                    {
                        yield return match;

                        foreach (T matchingChild in EnumerateVisualTree(child, predicate))
                            yield return matchingChild;
                    }
                    else if (match == null)
                    {
                        // Non-T nodes are never yielded but are searched through, so matches
                        // nested under plain containers are still found.
                        foreach (T matchingChild in EnumerateVisualTree<T>(child, predicate))
                            yield return matchingChild;
                    }
                }
            }
            yield break;
        }
        /// <summary>
        /// Yields the T ancestors from the nearest parent upward, excluding start.
        /// </summary>
        public static IEnumerable<T> ReverseEnumerateVisualTree<T>(this DependencyObject start, Predicate<T> predicate)
            where T : DependencyObject
        {
            while (true)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(start);
                if (parent == null) break;

                T match = parent as T;
                // Non-T ancestors are passed over, as in EnumerateVisualTree.
                if (match != null && (predicate == null || predicate(match)))
                    yield return match;

                // Stepping start upward ends the loop at the root, whose parent is null; a T that
                // fails the predicate does not stop the climb, unlike the downward search.
                start = parent;
            }
        }
    }
}
