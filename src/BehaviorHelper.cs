/*
 * Walks up the WPF visual tree from an element to find its nearest ancestor of a given type, as an
 * extension on UIElement.
 */
using System;
using System.Windows;

namespace WpfWordsLearner
{
    static class BehaviorHelper
    {
        internal static T FindVisualParent<T>(this UIElement element) where T : DependencyObject
        {
            if (element == null) throw new ArgumentNullException("element");
            // The search starts at the parent, so the element never matches itself, and null comes
            // back once the root is passed without a match.
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(element);
            while (parent != null)
            {
                if (parent is T)
                {
                    return (T)parent;
                }
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
    }
}
