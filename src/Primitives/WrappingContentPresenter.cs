/*
 * A ContentPresenter that shows string content as a wrapping, vertically centered TextBlock and
 * shows any other content through a nested ContentPresenter; ChooseTemplate builds a new
 * DataTemplate in code each time it runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ControlLibrary.Primitives
{
    public class WrappingContentPresenter : ContentPresenter
    {
        static WrappingContentPresenter()
        {
            // A null key means no implicit theme style is looked up for this type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WrappingContentPresenter),
                new FrameworkPropertyMetadata(null));
        }

        protected override DataTemplate ChooseTemplate()
        {
            // Null content is not a string, so it falls through to the nested-presenter branch.
            if (Content is string)
            {
                var template = new DataTemplate { DataType = typeof(WrappingContentPresenter) };
                var textFactory = new FrameworkElementFactory(typeof(TextBlock));
                // The TextBlock binds to this presenter's Content, not to the template's data
                // context, so later string changes update the text.
                textFactory.SetBinding(TextBlock.TextProperty,
                    new Binding("Content") { Source = this });
                textFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
                textFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                template.VisualTree = textFactory;
                return template;
            }
            else
            {
                var template = new DataTemplate { DataType = typeof(WrappingContentPresenter) };
                var presenterFactory = new FrameworkElementFactory(typeof(ContentPresenter));
                // The inner ContentPresenter chooses its own template for non-string content by
                // the usual lookup rules.
                presenterFactory.SetBinding(ContentProperty,
                    new Binding("Content") { Source = this });
                template.VisualTree = presenterFactory;
                return template;
            }
        }
    }
}
