/*
 * Extends HeaderedContentControl with five dependency properties: an editable flag, an edit-mode
 * flag, edit-button content, and tooltip header and text. The static constructor redirects the
 * default style key to this type so its own theme style is used. None of the properties has a
 * change callback, so this class does nothing when they change; their effect comes from whatever
 * binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls
{
    public class Torritix_HeaderedContentControl : HeaderedContentControl
    {
        /// <summary>
        /// Defaults to false, so the control starts out not editable.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty 
            = DependencyProperty.Register("IsEditable", typeof(bool)
                , typeof(Torritix_HeaderedContentControl),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Independent of IsEditable; nothing here keeps it false while IsEditable is false.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty 
            = DependencyProperty.Register("IsInEditMode", typeof(bool),
                typeof(Torritix_HeaderedContentControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Typed as object, so the edit button can show a string or other content; the default is
        /// null.
        /// </summary>
        public static readonly DependencyProperty EditButtonTextProperty = 
            DependencyProperty.Register("EditButtonText", 
            typeof(object), typeof(Torritix_HeaderedContentControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to null, as does ButtonToolTipText below.
        /// </summary>
        public static readonly DependencyProperty ButtonToolTipHeaderProperty
            = DependencyProperty.Register("ButtonToolTipHeader", typeof(object),
            typeof(Torritix_HeaderedContentControl), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ButtonToolTipTextProperty
            = DependencyProperty.Register("ButtonToolTipText", typeof(object),
            typeof(Torritix_HeaderedContentControl), new FrameworkPropertyMetadata(null));

        static Torritix_HeaderedContentControl()
        {
            // Needed so a style keyed to this type replaces the one inherited from
            // HeaderedContentControl.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_HeaderedContentControl), new FrameworkPropertyMetadata(typeof(Torritix_HeaderedContentControl)));
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public bool IsInEditMode
        {
            // Bindings and XAML write the dependency property directly, bypassing this setter.
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }

        public object EditButtonText
        {
            get { return GetValue(EditButtonTextProperty); }
            set { SetValue(EditButtonTextProperty, value); }
        }

        public object ButtonToolTipHeader
        {
            get { return GetValue(ButtonToolTipHeaderProperty); }
            set { SetValue(ButtonToolTipHeaderProperty, value); }
        }

        public object ButtonToolTipText
        {
            get { return GetValue(ButtonToolTipTextProperty); }
            set { SetValue(ButtonToolTipTextProperty, value); }
        }

    }
}
