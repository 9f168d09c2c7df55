/*
 * A DataGrid text column that shows its bound value in a wrapping TextBlock, in both display and
 * editing modes; each override builds a fresh TextBlock and attaches the column's Binding when one
 * is set.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls.TorritixDataGrid
{
    public class Torritix_WrappingTextColumn : DataGridTextColumn
    {
        /// <summary>
        /// Editing mode also gets a TextBlock, not a TextBox, so the cell text cannot be typed into
        /// here.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var wrappingTextControl = new TextBlock();
            // With no Binding the TextBlock stays empty and no error is raised.
            if (this.Binding != null)
                wrappingTextControl.SetBinding(TextBlock.TextProperty, this.Binding);
            wrappingTextControl.TextWrapping = TextWrapping.Wrap;
            return wrappingTextControl;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var wrappingTextControl = new TextBlock();
            if (this.Binding != null)
                wrappingTextControl.SetBinding(TextBlock.TextProperty, this.Binding);
            wrappingTextControl.TextWrapping = TextWrapping.Wrap;
            return wrappingTextControl;
        }
    }
}
