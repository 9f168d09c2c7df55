/*
 * A bare Control holding two dependency properties: Header for caption content and ItemsSource for
 * a collection. Neither has a change callback or a non-null default, and the class overrides no
 * style key, so how they appear depends entirely on the template the control is given.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls.TorritixDataGrid
{
    public class Torritix_FilterHeader : Control
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(Torritix_FilterHeader));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Torritix_FilterHeader));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }
}
