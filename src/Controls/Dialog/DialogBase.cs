/*
 * A lookless dialog control whose title, header, main content and footer elements are supplied
 * through dependency properties for its theme template to show. Two flags are derived rather than
 * set by callers: IsContentAString is recomputed whenever MainContent changes, and
 * HasFooterContent follows the footer collection's count through a CollectionChanged handler that
 * OnFooterContentChanged moves from the old collection to the new one. Once the template is
 * applied, a border named uiDragBorder inside it drags the window two levels up the logical parent
 * chain while the left button is held.
 */
namespace ControlLibrary.Controls.Dialog
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion Using Directives

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DialogBase : Control
    {
        #region Fields

        /// <summary>
        /// Type defaults to DialogTypes.Normal and IconType to IconType.Warning until a caller or
        /// style sets them.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(DialogTypes), typeof(DialogBase),
            new FrameworkPropertyMetadata(DialogTypes.Normal));

        public static readonly DependencyProperty IconTypeProperty =
            DependencyProperty.Register("IconType", typeof(IconType), typeof(DialogBase),
            new FrameworkPropertyMetadata(IconType.Warning));

        public static readonly DependencyProperty HeaderContentProperty =
            DependencyProperty.Register("HeaderContent", typeof(object), typeof(DialogBase));

        public static readonly DependencyProperty MainContentProperty =
            DependencyProperty.Register("MainContent", typeof(object), typeof(DialogBase), new PropertyMetadata(OnMainContentChanged));

        /// <summary>
        /// The metadata default is a single collection object created once at registration and
        /// shared by every DialogBase that keeps the default; the instance constructor replaces it
        /// so each dialog gets its own list.
        /// </summary>
        public static readonly DependencyProperty FooterContentProperty =
            DependencyProperty.Register("FooterContent", typeof(ObservableCollection<UIElement>), typeof(DialogBase),
            new FrameworkPropertyMetadata(new ObservableCollection<UIElement>(), OnFooterContentChanged));

        /// <summary>
        /// Mirrors whether FooterContent holds at least one element; it is written by
        /// OnFooterContentChanged, by the collection handler and by OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty HasFooterContentProperty =
            DependencyProperty.Register("HasFooterContent", typeof(bool), typeof(DialogBase),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DialogBase));

        public static readonly DependencyProperty EnableDoNotShowThisAgainProperty =
            DependencyProperty.Register("EnableDoNotShowThisAgain", typeof(bool), typeof(DialogBase),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// True only while MainContent is a string, as set by OnMainContentChanged.
        /// </summary>
        public static readonly DependencyProperty IsContentAStringProperty =
            DependencyProperty.Register("IsContentAString", typeof(bool), typeof(DialogBase),
            new FrameworkPropertyMetadata(false));

        // Make style key be DialogBase style.
        static DialogBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogBase), new FrameworkPropertyMetadata(typeof(DialogBase)));
        }
        #endregion Fields

        #region Constructor

        public DialogBase()
        {
            // OnFooterContentChanged attaches the CollectionChanged handler to this collection, so
            // it must exist before anything is added to it.
            this.FooterContent = new ObservableCollection<UIElement>();
        }
        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Moves the CollectionChanged handler to the collection that FooterContent now holds, and
        /// sets HasFooterContent from it.
        /// </summary>
        private static void OnFooterContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialogBase = d as DialogBase;
            // Unhooking the old collection stops a list this dialog no longer holds from changing
            // its HasFooterContent.
            if (e.OldValue != null)
                ((ObservableCollection<UIElement>)e.OldValue).CollectionChanged -= dialogBase.FooterContent_CollectionChanged;
            if (e.NewValue != null)
            {
                ((ObservableCollection<UIElement>)e.NewValue).CollectionChanged += new NotifyCollectionChangedEventHandler(dialogBase.FooterContent_CollectionChanged);
                // FooterContent already returns e.NewValue here, so a collection that arrives
                // holding, say, two buttons sets the flag to true at once, before any
                // CollectionChanged fires.
                dialogBase.HasFooterContent = dialogBase.FooterContent.Count > 0;
            }
        }

        private void FooterContent_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset recomputes the flag; removing the last element sets it back
            // to false.
            this.HasFooterContent = this.FooterContent.Count > 0;
        }

        #endregion Private Methods

        #region Public Properties

        public DialogTypes Type
        {
            get { return (DialogTypes)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public IconType IconType
        {
            get { return (IconType)GetValue(IconTypeProperty); }
            set { SetValue(IconTypeProperty, value); }
        }

        public object HeaderContent
        {
            get { return GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        private static void OnMainContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialogBase = d as DialogBase;
            // The is test is false for null, so clearing MainContent sets IsContentAString to
            // false.
            dialogBase.IsContentAString = dialogBase.MainContent is string;
        }

        public object MainContent
        {
            get { return GetValue(MainContentProperty); }
            set { SetValue(MainContentProperty, value); }
        }

        /// <summary>
        /// Replacing the collection through this setter goes through OnFooterContentChanged, so the
        /// flag keeps tracking the new list.
        /// </summary>
        public ObservableCollection<UIElement> FooterContent
        {
            get { return (ObservableCollection<UIElement>)GetValue(FooterContentProperty); }
            set { SetValue(FooterContentProperty, value); }
        }

        public bool HasFooterContent
        {
            get { return (bool)GetValue(HasFooterContentProperty); }
            set { SetValue(HasFooterContentProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public bool EnableDoNotShowThisAgain
        {
            get { return (bool)GetValue(EnableDoNotShowThisAgainProperty); }
            set { SetValue(EnableDoNotShowThisAgainProperty, value); }
        }

        public bool IsContentAString
        {
            get { return (bool)GetValue(IsContentAStringProperty); }
            set { SetValue(IsContentAStringProperty, value); }
        }

        #endregion Public Properties

        #region Protected methods

        /// <summary>
        /// The template must contain a Border named uiDragBorder; FindName returns null otherwise
        /// and the event subscription below throws a NullReferenceException.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var border = this.Template.FindName("uiDragBorder", this) as Border;
            border.MouseMove += new MouseEventHandler(border_MouseMove);

            // Recomputes the flag once the template exists, so it matches the elements added
            // before the template was applied.
            this.HasFooterContent = this.FooterContent.Count > 0;
        }

        private void border_MouseMove(object sender, MouseEventArgs e)
        {
            // Window.DragMove only works while the left button is down, so plain mouse moves over
            // the border are ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ((Window)((FrameworkElement)this.Parent).Parent).DragMove();
            }
        }

        #endregion Protected methods
    }
}
