/*
 * Reports whether code runs inside a visual designer by reading the default value of the
 * design-mode property's metadata.
 */
using System.ComponentModel;
using System.Windows;

namespace WpfWordsLearner
{
    public static class Designer
    {
        public static bool InDesignMode
        {
            get
            {
                return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }
    }
}
