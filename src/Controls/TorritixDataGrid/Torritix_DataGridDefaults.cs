namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Windows.Design.Model;
    using TextBlock = System.Windows.Controls.TextBlock;

    /// <summary>
    /// Runs once, when the grid is added to a design surface, and writes its values into the
    /// markup.
    /// </summary>
    internal class Torritix_DataGridDefaults : DefaultInitializer
    {
        /// <summary>
        /// Implements the InitializeDefaults method to initialize defaults when the 
        /// DataGrid control is added.
        /// </summary>
        /// <param name="item">The item to add metadata.</param>
        public override void InitializeDefaults(ModelItem item, Microsoft.Windows.Design.EditingContext context)
        {
            // Set default property values
            item.Properties["Width"].SetValue(double.NaN);
            // NaN here means auto size, which lets the grid stretch horizontally.
            item.Properties["Height"].SetValue(double.NaN);
            item.Properties["HorizontalAlignment"].SetValue(HorizontalAlignment.Stretch);
            item.Properties["VerticalAlignment"].SetValue(VerticalAlignment.Top);

            // Create some columns to get the user started
            ModelItem col1 = ModelFactory.CreateItem(context, typeof(DataGridCheckBoxColumn));
            // The three sample columns are a checkbox column and two text columns.
            ModelItem col2 = ModelFactory.CreateItem(context, typeof(DataGridTextColumn));
            ModelItem col3 = ModelFactory.CreateItem(context, typeof(DataGridTextColumn));

            // Set some values for those columns
            col1.Properties["Header"].SetValue("ID");
            col2.Properties["Header"].SetValue("Name");
            col3.Properties["Header"].SetValue("Slot");

            // Add a binding
            col1.Properties["Binding"].SetValue("{Binding XPath=ID}");
            // These XPath bindings assume XML data with ID, Name and Slot elements. For other data
            // they bind to nothing until they are replaced.
            col2.Properties["Binding"].SetValue("{Binding XPath=Name}");
            col3.Properties["Binding"].SetValue("{Binding XPath=Slot}");

            // Add it to the Columns Collection
            item.Properties["Columns"].Collection.Add(col1);
            item.Properties["Columns"].Collection.Add(col2);
            item.Properties["Columns"].Collection.Add(col3);

            // Add a DataTemplate for the RowDetails area of the DataGrid
            ModelItem dataTemplate = ModelFactory.CreateItem(context, typeof(DataTemplate));

            // Add a TextBlock to the DataTemplate
            ModelItem textblock = ModelFactory.CreateItem(context, typeof(TextBlock));
            textblock.Properties["Text"].SetValue("{Binding XPath=Name}");

            // Assign the DataTemplate to the DataGrid
            dataTemplate.Properties["VisualTree"].SetValue(textblock);
            // The row details show only the bound Name of each row.
            item.Properties["RowDetailsTemplate"].SetValue(dataTemplate);
        }
    }
}
