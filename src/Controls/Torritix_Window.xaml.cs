/*
 * A Window base that routes the library's close, minimize and maximize commands to its own
 * handlers. Once the native handle exists, it adds WinMaximizingNativeCode.WindowProc as a message
 * hook. On Loaded it extends the DWM frame into the client area over a transparent composition
 * background. When the window is maximized it switches to NoResize, a white background and a
 * 4-unit content margin; restoring undoes all three. DragIt lets a caller move the window,
 * restoring it first when maximized.
 */
using ControlLibrary.Commands;
using ControlLibrary.Utils;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace ControlLibrary.Controls
{
    public class Torritix_Window : Window
    {
        /// <summary>
        /// P/Invoke into the DWM library; a missing DLL surfaces as DllNotFoundException at call
        /// time, which MakeGlassWindow catches.
        /// </summary>
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(
          IntPtr hwnd, ref MARGINS pMarInset);

        public Torritix_Window()
        {
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);

            // Each CanExecute handler below always returns true, so controls bound to these
            // commands stay enabled.
            this.CommandBindings.Add(new CommandBinding(WindowCommands.CloseCommand, new ExecutedRoutedEventHandler(Close_Executed), new CanExecuteRoutedEventHandler(Close_CanExecute)));
            this.CommandBindings.Add(new CommandBinding(WindowCommands.MinimizeCommand, new ExecutedRoutedEventHandler(Min_Executed), new CanExecuteRoutedEventHandler(Min_CanExecute)));
            this.CommandBindings.Add(new CommandBinding(WindowCommands.MaximizeCommand, new ExecutedRoutedEventHandler(Max_Executed), new CanExecuteRoutedEventHandler(Max_CanExecute)));

            // The hook has to wait for SourceInitialized because the window handle is zero before
            // then.
            this.SourceInitialized += SourceIsInitialized;
        }

        private void SourceIsInitialized(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            // The hook stays installed for the life of the HwndSource.
            HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WinMaximizingNativeCode.WindowProc));
        }
        protected override void OnStateChanged(EventArgs e)
        {
            // Both branches cast Content to FrameworkElement, so Content must be a
            // FrameworkElement; other content would throw InvalidCastException.
            if (WindowState == WindowState.Maximized)
            {
                this.ResizeMode = ResizeMode.NoResize;
                this.Background = new SolidColorBrush(Colors.White);
                ((FrameworkElement)(this.Content)).Margin = new Thickness(4);
            }
            else
            {
                this.ResizeMode = ResizeMode.CanResize;
                // Clearing Background lets the transparent composition background set in
                // MakeGlassWindow show through again.
                this.Background = null;
                ((FrameworkElement)(this.Content)).Margin = new Thickness(0);
            }
            base.OnStateChanged(e);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            MakeGlassWindow();
        }

        /// <summary>
        /// DragMove throws InvalidOperationException unless the left mouse button is down, so call
        /// this from a mouse-down handler.
        /// </summary>
        public void DragIt()
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
                // Puts the restored window at the top of the screen before the drag starts.
                this.Top = 0;
            }
            this.DragMove();
        }

        private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {

            this.Close();
            e.Handled = true;
        }

        private void Close_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Min_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            e.Handled = true;
        }

        private void Min_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Max_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles the state: Maximized goes to Normal, and any other state, including
            // Minimized, goes to Maximized.
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else
                this.WindowState = WindowState.Maximized;
            e.Handled = true;
        }

        private void Max_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Field order and types must match the native MARGINS layout of four ints, because the
        /// struct is passed by reference to DwmExtendFrameIntoClientArea.
        /// </summary>
        public struct MARGINS
        {
            public int cxLeftWidth;      // width of left border that retains its size
            public int cxRightWidth;     // width of right border that retains its size
            public int cyTopHeight;      // height of top border that retains its size
            public int cyBottomHeight;   // height of bottom border that retains its size
        }

        private void MakeGlassWindow()
        {
            try
            {
                IntPtr handle = (new WindowInteropHelper(this)).Handle;
                HwndSource mainWindowSrc = HwndSource.FromHwnd(handle);
                // Alpha 0 makes the composition background fully transparent, so the extended
                // frame can show through.
                mainWindowSrc.CompositionTarget.BackgroundColor = System.Windows.Media.Color.FromArgb(0, 0, 0, 0);

                // GDI+ reads the device DPI so the margins can be converted from WPF units to
                // pixels.
                Graphics g = Graphics.FromHwnd(handle);
                float dpiX = g.DpiX;
                g.Dispose();

                // Every margin is half of ActualWidth, scaled by DPI; for example, 800 wide at 144
                // DPI gives 800 / 2 × 1.5 = 600 pixels per side. The height is not used.
                MARGINS margins = new MARGINS
                {
                    cxLeftWidth = Convert.ToInt32(this.ActualWidth / 2 * (dpiX / 96)),
                    cxRightWidth = Convert.ToInt32(this.ActualWidth / 2 * (dpiX / 96)),
                    cyTopHeight = Convert.ToInt32(this.ActualWidth / 2 * (dpiX / 96)),
                    cyBottomHeight = Convert.ToInt32(this.ActualWidth / 2 * (dpiX / 96))
                };

                DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);
            }
            catch (DllNotFoundException)
            {
                // Only a missing DwmApi.dll is caught; the fallback paints this window.
                this.Background = System.Windows.Media.Brushes.White;
            }
        }
    }
}
