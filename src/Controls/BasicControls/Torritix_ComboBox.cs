/*
 * Extends ComboBox with four dependency properties that describe an attached label: its content,
 * width, position and horizontal alignment. The static constructor registers them with their
 * defaults and points the default style key at this type, so a theme style keyed to this class
 * supplies the look. The CLR properties are thin wrappers over GetValue and SetValue, so any
 * layout effect depends on what the style binds to them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls.BasicControls
{
    public class Torritix_ComboBox : ComboBox
    {
        public static readonly DependencyProperty LabelProperty;
        public static readonly DependencyProperty LabelWidthProperty;
        public static readonly DependencyProperty LabelPositionProperty;
        public static readonly DependencyProperty LabelAlignmentProperty;

        
        /// <summary>
        /// Values for LabelPosition; the default registered below is Left.
        /// </summary>
        public enum LabelPositions { Left, Top };

        static Torritix_ComboBox()
        {
            // Typed as object so the label can hold a string or any other content; the default is
            // the text "Label:".
            Torritix_ComboBox.LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(Torritix_ComboBox), new FrameworkPropertyMetadata("Label:"));
            // The default is NaN, which WPF layout treats as Auto when the value is bound to a
            // Width.
            Torritix_ComboBox.LabelWidthProperty = DependencyProperty.Register("LabelWidth", typeof(double), typeof(Torritix_ComboBox), new FrameworkPropertyMetadata(Double.NaN));
            Torritix_ComboBox.LabelPositionProperty = DependencyProperty.Register("LabelPosition", typeof(Torritix_ComboBox.LabelPositions), typeof(Torritix_ComboBox), new FrameworkPropertyMetadata(LabelPositions.Left));
            Torritix_ComboBox.LabelAlignmentProperty = DependencyProperty.Register("LabelAlignment", typeof(HorizontalAlignment), typeof(Torritix_ComboBox), new FrameworkPropertyMetadata(HorizontalAlignment.Right));

            // Without this override the control keeps ComboBox's style key, and a theme style
            // written for this type would never be applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ComboBox), new FrameworkPropertyMetadata(typeof(Torritix_ComboBox)));

        }

        [Category("Common Properties")]
        public object Label
        {
            // XAML and bindings set the dependency property directly and skip this setter, so
            // logic added here would not run for them.
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        [Category("Common Properties")]
        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        [Category("Common Properties")]
        public LabelPositions LabelPosition
        {
            get { return (LabelPositions)GetValue(LabelPositionProperty); }
            set { SetValue(LabelPositionProperty, value); }
        }

        [Category("Common Properties")]
        public HorizontalAlignment LabelAlignment
        {
            get { return (HorizontalAlignment)GetValue(LabelAlignmentProperty); }
            set { SetValue(LabelAlignmentProperty, value); }
        }
    }
}
