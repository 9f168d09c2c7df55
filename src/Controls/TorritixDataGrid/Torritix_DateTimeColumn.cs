/*
 * Shows a date column as plain text. Each time the column's binding changes, its StringFormat is
 * set to the M/d/yyyy pattern. That same binding object is then used for both the display element
 * and the editing element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ControlLibrary.Controls.TorritixDataGrid
{
    public class Torritix_DateTimeColumn : DataGridTextColumn
    {
        private string _stringFormat = "{0:M/d/yyyy}";
        private BindingBase _binding;
        
        protected override void OnBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            this._binding = this.Binding;
            this._binding.StringFormat = _stringFormat;
            base.OnBindingChanged(oldBinding, newBinding);
        }

        /// <summary>
        /// Returns a TextBlock rather than a TextBox, so a cell in edit mode still only shows the
        /// formatted date and offers nothing to type into.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, Object dataItem)
        {
            TextBlock tb = new TextBlock();          
            tb.SetBinding(TextBlock.TextProperty, _binding);
            return tb;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, Object dataItem)
        {
            TextBlock tb = new TextBlock();
            tb.SetBinding(TextBlock.TextProperty, _binding);
            return tb;
        }
    }
}
