using System;
using System.Windows;
using ControlLibrary.Controls.BasicControls;

namespace ControlLibrary.Controls.Dialog
{
    /// <summary>
    /// Static facade that builds a fresh DialogBox per call, shows it modally and returns the
    /// button the user pressed. All state is shared static fields, so calls are not reentrant: a
    /// second Show while one is open replaces the dialog the handlers close.
    /// </summary>
    public static class Torritix_MessageBox
    {
        /// <summary>
        /// Replaced on every CreateDialog call; the click handlers always close whichever dialog is
        /// stored here at click time.
        /// </summary>
        private static DialogBox _dialogBox;

        /// <summary>
        /// Reset to None by each CreateDialog call, so closing a dialog without pressing a button
        /// returns None.
        /// </summary>
        private static MessageBoxResult _result = MessageBoxResult.None;
        
        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // With no buttons argument, CreateDialog adds only an OK button.
            CreateDialog(messageBoxText, null, MessageBoxImage.Warning);

            // No caption in this overload, so the header is hidden as well as the footer.
            _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            // NaN leaves Width unset so SizeToContent can measure the dialog from its message.
            _dialogBox.Width = Double.NaN;
            _dialogBox.Height = Double.NaN;
            _dialogBox.SizeToContent = SizeToContent.WidthAndHeight;

            // Blocks until a handler closes the dialog; _result is read only after that.
            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message with a specific size and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="width">A <see cref="T:System.Double"/> that specifies the width of the message box.</param>
        /// <param name="height">A <see cref="T:System.Double"/> that specifies the height of the message box.</param>
        public static MessageBoxResult Show(string messageBoxText, double width, double height,
            SizeToContent sizeToContent)
        {
            // Caller-sized variant; the given SizeToContent decides whether width and height are
            // kept or replaced by the measured size.
            CreateDialog(messageBoxText, null, MessageBoxImage.Warning);

            _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            _dialogBox.Width = width;
            _dialogBox.Height = height;
            _dialogBox.SizeToContent = sizeToContent;

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message and caption and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            CreateDialog(messageBoxText, null, MessageBoxImage.Warning);

            _dialogBox.Title = caption;
            // A caption is always given here, so the header stays visible.
            _dialogBox.Type = DialogTypes.NoFooter;
            _dialogBox.Width = Double.NaN;
            _dialogBox.Height = Double.NaN;
            _dialogBox.SizeToContent = SizeToContent.WidthAndHeight;

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message and title bar caption with a specific size and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="width">A <see cref="T:System.Double"/> that specifies the width of the message box.</param>
        /// <param name="height">A <see cref="T:System.Double"/> that specifies the height of the message box.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption, double width, double height,
            SizeToContent sizeToContent)
        {
            CreateDialog(messageBoxText, null, MessageBoxImage.Warning);

            _dialogBox.Title = caption;
            _dialogBox.Type = DialogTypes.NoFooter;
            _dialogBox.Width = width;
            _dialogBox.Height = height;
            _dialogBox.SizeToContent = sizeToContent;

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, and button, and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="buttons">A <see cref="T:System.Windows.MessageBoxButton"/> value that specifies which button or buttons to display.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons)
        {
            CreateDialog(messageBoxText, buttons, MessageBoxImage.Warning);

            _dialogBox.Title = caption;
            _dialogBox.Width = Double.NaN;
            _dialogBox.Height = Double.NaN;
            _dialogBox.SizeToContent = SizeToContent.WidthAndHeight;

            // Only an exact empty string hides the header; a null caption is not equal to "" and
            // keeps the header shown.
            if (caption == "")
            {
                _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            }
            else
            {
                _dialogBox.Type = DialogTypes.NoFooter;
            }

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, and button with a specific size, 
        /// and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="buttons">A <see cref="T:System.Windows.MessageBoxButton"/> value that specifies which button or buttons to display.</param>
        /// <param name="width">A <see cref="T:System.Double"/> that specifies the width of the message box.</param>
        /// <param name="height">A <see cref="T:System.Double"/> that specifies the height of the message box.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons, double width, double height,
            SizeToContent sizeToContent)
        {
            CreateDialog(messageBoxText, buttons, MessageBoxImage.Warning);

            _dialogBox.Title = caption;
            _dialogBox.Width = width;
            _dialogBox.Height = height;
            _dialogBox.SizeToContent = sizeToContent;

            if (caption == "")
            {
                _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            }
            else
            {
                _dialogBox.Type = DialogTypes.NoFooter;
            }

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, button, and icon, and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="buttons">A <see cref="T:System.Windows.MessageBoxButton"/> value that specifies which button or buttons to display.</param>
        /// <param name="icon">A <see cref="T:System.Windows.MessageBoxImage"/> value that specifies the icon to display.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage Icon)
        {
            // Only this overload and the next pass the caller's icon; the others always show
            // Warning.
            CreateDialog(messageBoxText, buttons, Icon);

            _dialogBox.Title = caption;
            _dialogBox.Width = Double.NaN;
            _dialogBox.Height = Double.NaN;
            _dialogBox.SizeToContent = SizeToContent.WidthAndHeight;

            if (caption == "")
            {
                _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            }
            else
            {
                _dialogBox.Type = DialogTypes.NoFooter;
            }

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, button, and icon with a specific size, 
        /// and that returns a result.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.MessageBoxResult"/> value that specifies which message box button is clicked by the user.
        /// </returns>
        /// <param name="messageBoxText">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="caption">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="buttons">A <see cref="T:System.Windows.MessageBoxButton"/> value that specifies which button or buttons to display.</param>
        /// <param name="icon">A <see cref="T:System.Windows.MessageBoxImage"/> value that specifies the icon to display.</param>
        /// <param name="width">A <see cref="T:System.Double"/> that specifies the width of the message box.</param>
        /// <param name="height">A <see cref="T:System.Double"/> that specifies the height of the message box.</param>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage Icon,
            double width, double height, SizeToContent sizeToContent)
        {
            CreateDialog(messageBoxText, buttons, Icon);

            _dialogBox.Title = caption;
            _dialogBox.Width = width;
            _dialogBox.Height = height;
            _dialogBox.SizeToContent = sizeToContent;

            if (caption == "")
            {
                _dialogBox.Type = DialogTypes.NoHeaderOrFooter;
            }
            else
            {
                _dialogBox.Type = DialogTypes.NoFooter;
            }

            _dialogBox.ShowDialog();

            return _result;
        }

        /// <summary>
        /// Builds the dialog, its footer buttons and icon. Callers set size, title and Type
        /// afterwards, so those settings override the defaults set here.
        /// </summary>
        private static void CreateDialog(string messageBoxText, MessageBoxButton? buttons, MessageBoxImage? icon)
        {
            _dialogBox = new DialogBox();
            _result = MessageBoxResult.None;
            _dialogBox.MainContent = messageBoxText;
            // Default only; every Show overload sets SizeToContent again after this call.
            _dialogBox.SizeToContent = SizeToContent.WidthAndHeight;
            _dialogBox.VerticalContentAlignment = VerticalAlignment.Center;
            _dialogBox.HorizontalAlignment = HorizontalAlignment.Left;
            _dialogBox.EnableDoNotShowThisAgain = false;

            // Add the buttons to the dialog based on the value passed into the buttons parameter
            if (buttons == null || buttons == MessageBoxButton.OK)
            {
                var okButton = new Torritix_Button();

                okButton.Content = Application.Current.TryFindResource("L_OK") as string ?? "OK";
                // Keeps the style's vertical padding and sets only left 16 and right 20.
                okButton.Padding = new Thickness(16, okButton.Padding.Top, 20, okButton.Padding.Bottom);

                // IsDefault makes Enter press the first button (OK or Yes).
                okButton.IsDefault = true;

                okButton.Click += OKButton_Click;

                _dialogBox.FooterContent.Add(okButton);
            }
            else if (buttons == MessageBoxButton.OKCancel)
            {
                var okButton = new Torritix_Button();

                okButton.Content = Application.Current.TryFindResource("L_OK") as string ?? "OK";
                okButton.Padding = new Thickness(16, okButton.Padding.Top, 20, okButton.Padding.Bottom);

                okButton.IsDefault = true;

                okButton.Click += OKButton_Click;

                var cancelButton = new Torritix_Button();

                // Cancel is not marked IsCancel, so Escape does not choose it.
                cancelButton.Content = Application.Current.TryFindResource("L_Cancel") as string ?? "Cancel";

                cancelButton.Click += CancelButton_Click;

                _dialogBox.FooterContent.Add(okButton);
                _dialogBox.FooterContent.Add(cancelButton);
            }
            else if (buttons == MessageBoxButton.YesNo)
            {
                var yesButton = new Torritix_Button();
                yesButton.Content = Application.Current.TryFindResource("L_Yes") as string ?? "Yes";
                yesButton.Padding = new Thickness(16, yesButton.Padding.Top, 20, yesButton.Padding.Bottom);

                yesButton.IsDefault = true;

                yesButton.Click += YesButton_Click;

                var noButton = new Torritix_Button();
                noButton.Content = Application.Current.TryFindResource("L_No") as string ?? "No";
                noButton.Padding = new Thickness(16, noButton.Padding.Top, 20, noButton.Padding.Bottom);

                noButton.Click += NoButton_Click;

                _dialogBox.FooterContent.Add(yesButton);
                _dialogBox.FooterContent.Add(noButton);
            }

            else if (buttons == MessageBoxButton.YesNoCancel)
            {
                var yesButton = new Torritix_Button();
                yesButton.Content = Application.Current.TryFindResource("L_Yes") as string ?? "Yes";
                yesButton.Padding = new Thickness(16, yesButton.Padding.Top, 20, yesButton.Padding.Bottom);

                yesButton.IsDefault = true;

                yesButton.Click += YesButton_Click;

                var noButton = new Torritix_Button();
                noButton.Content = Application.Current.TryFindResource("L_No") as string ?? "No";
                noButton.Padding = new Thickness(16, noButton.Padding.Top, 20, noButton.Padding.Bottom);

                noButton.Click += NoButton_Click;

                var cancelButton = new Torritix_Button();

                cancelButton.Content = Application.Current.TryFindResource("L_Cancel") as string ?? "Cancel";

                cancelButton.Click += CancelButton_Click;

                _dialogBox.FooterContent.Add(yesButton);
                _dialogBox.FooterContent.Add(noButton);
                _dialogBox.FooterContent.Add(cancelButton);
            }

            // Add the icon to the dialog based on the value passed into the icon parameter
            if (icon == MessageBoxImage.Hand || icon == MessageBoxImage.Stop ||
                icon == MessageBoxImage.Error)
            {
                _dialogBox.IconType = IconType.Failure;
            }
            else if (icon == MessageBoxImage.Asterisk)
            {
                _dialogBox.IconType = IconType.Information;
            }
            else if (icon == MessageBoxImage.Exclamation)
            {
                _dialogBox.IconType = IconType.Warning;
            }
            else if (icon == MessageBoxImage.None)
            {
                _dialogBox.IconType = IconType.None;
            }

            // The cast requires every footer item to be a Torritix_Button; any other item type
            // would throw here.
            foreach (Torritix_Button button in _dialogBox.FooterContent)
            {
                // Replaces the style of every footer button; if the resource is missing, the "as"
                // cast gives null and the buttons fall back to the default style.
                button.Style = Application.Current.Resources["CustomButtonStyle"] as Style;
            }
        }

        /// <summary>
        /// Occurs when the OKButton is Clicked
        /// </summary>
        private static void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The result must be set before Close, because Close lets ShowDialog return and the
            // caller reads _result at once.
            _result = MessageBoxResult.OK;
            _dialogBox.Close();
        }

        /// <summary>
        /// Occurs when the YesButton is Clicked
        /// </summary>
        private static void YesButton_Click(object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.Yes;
            _dialogBox.Close();
        }

        /// <summary>
        /// Occurs when the CancelButton is Clicked
        /// </summary>
        private static void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.Cancel;
            _dialogBox.Close();
        }

        /// <summary>
        /// Occurs when the NoButton is Clicked
        /// </summary>
        private static void NoButton_Click(object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.No;
            _dialogBox.Close();
        }
    }
}
