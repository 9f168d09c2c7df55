namespace ControlLibrary.Controls.Dialog
{
    #region Using Directives

    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    #endregion Using Directives

    /// <summary>
    /// A window with no chrome of its own around one DialogBase, which draws the header, the
    /// message and the footer buttons. The window's Title shows as the dialog's Title.
    /// </summary>
    public class DialogBox : Window
    {
        #region Fields

        private readonly DialogBase _dialogBase = new DialogBase();

        #endregion Fields

        #region Constructor

        public DialogBox()
        {
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // DialogBase drags the window through its parent's parent, so it sits in a panel that
            // is this window's content.
            var panel = new Grid();
            panel.Children.Add(this._dialogBase);
            this.Content = panel;

            this._dialogBase.SetBinding(DialogBase.TitleProperty, new Binding("Title") { Source = this });
        }

        #endregion Constructor

        #region Public Properties

        public object MainContent
        {
            get { return this._dialogBase.MainContent; }
            set { this._dialogBase.MainContent = value; }
        }

        public DialogTypes Type
        {
            get { return this._dialogBase.Type; }
            set { this._dialogBase.Type = value; }
        }

        public IconType IconType
        {
            get { return this._dialogBase.IconType; }
            set { this._dialogBase.IconType = value; }
        }

        public bool EnableDoNotShowThisAgain
        {
            get { return this._dialogBase.EnableDoNotShowThisAgain; }
            set { this._dialogBase.EnableDoNotShowThisAgain = value; }
        }

        public ObservableCollection<UIElement> FooterContent
        {
            get { return this._dialogBase.FooterContent; }
        }

        #endregion Public Properties
    }
}
