/*
 * A DataGrid column whose cells each show an Image, with the template built in code rather than
 * XAML. The Image's Source uses the column's Binding, which is resolved against each row's item.
 * Its Width, Height, Stretch and StretchDirection are bound back to this column's dependency
 * properties, so changing one of them on the column updates every cell. Assigning a different
 * Binding re-coerces IsReadOnly and SortMemberPath, then calls OnBindingChanged, which raises a
 * change notification and rebuilds CellTemplate. A column whose Binding is never assigned gets no
 * template from this class.
 */
namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    
    public class Torritix_ImageColumn : System.Windows.Controls.DataGridTemplateColumn
    {
        /// <summary>
        /// Backing store for Binding, kept as a plain field; the BindingBase is applied to each
        /// cell's Image.Source, not to the column.
        /// </summary>
        private System.Windows.Data.BindingBase _binding;
        
        /// <summary>
        /// The NaN default leaves the bound Image.Width unset in effect (auto), so the image's size
        /// comes from its source and from Stretch; the same holds for ImageHeight.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(Torritix_ImageColumn), new FrameworkPropertyMetadata(double.NaN));

        public static readonly System.Windows.DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(Torritix_ImageColumn), new FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// Uniform by default, so the image keeps its aspect ratio inside whatever width and height
        /// it gets.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(System.Windows.Media.Stretch), typeof(Torritix_ImageColumn), new FrameworkPropertyMetadata(System.Windows.Media.Stretch.Uniform));

        public static readonly System.Windows.DependencyProperty StretchDirectionProperty = DependencyProperty.Register("StretchDirection", typeof(System.Windows.Controls.StretchDirection), typeof(Torritix_ImageColumn), new FrameworkPropertyMetadata(System.Windows.Controls.StretchDirection.Both));

        #region Dependency Properties

        /// <summary>
        /// Image to be displayed in the image column
        /// </summary>
        public virtual System.Windows.Data.BindingBase Binding
        {
            get
            {
                return _binding;
            }
            set
            {
                // This is a reference comparison, so assigning the same instance again, or null
                // over null, neither coerces nor rebuilds the template.
                if (this.Binding != value)
                {
                    System.Windows.Data.BindingBase oldBinding = _binding;
                    _binding = value;
                    // The coercions run after _binding is updated, so any coercion logic sees the
                    // new binding before OnBindingChanged rebuilds the cells.
                    this.CoerceValue(IsReadOnlyProperty);
                    this.CoerceValue(SortMemberPathProperty);
                    this.OnBindingChanged(oldBinding, _binding);
                }
            }
        }

        /// <summary>
        /// The width of the image
        /// </summary>
        [System.ComponentModel.Category("Common Properties")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Always)]
        public double ImageWidth
        {
            get
            {
                return (double)GetValue(ImageWidthProperty);
            }
            set
            {
                this.SetValue(ImageWidthProperty, value);
            }
        }

        /// <summary>
        /// The height of the image
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [System.ComponentModel.Category("Common Properties")]
        public double ImageHeight
        {
            get
            {
                return (double)GetValue(ImageHeightProperty);
            }
            set
            {
                this.SetValue(ImageHeightProperty, value);
            }
        }

        /// <summary>
        /// Controls how the image stretches
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [System.ComponentModel.Category("Common Properties")]
        public System.Windows.Media.Stretch Stretch
        {
            get
            {
                return (System.Windows.Media.Stretch)GetValue(StretchProperty);
            }
            set
            {
                this.SetValue(StretchProperty, value);
            }
        }

        /// <summary>
        /// Flags whether the image is only stretches upwards, downwards, or both ways
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Always)]
        [System.ComponentModel.Category("Common Properties")]
        public System.Windows.Controls.StretchDirection StretchDirection
        {
            get
            {
                return (System.Windows.Controls.StretchDirection)GetValue(StretchDirectionProperty);
            }
            set
            {
                this.SetValue(StretchDirectionProperty, value);
            }
        }

        #endregion // Dependency Properties


        /// <summary>
        /// Replaces CellTemplate with a new DataTemplate on each call, so cells generated
        /// afterwards use the current Binding; with a null Binding the Image gets no Source and its
        /// cell is blank.
        /// </summary>
        private void CreateCellTemplate()
        {
            FrameworkElementFactory imageFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            BindingBase imageBinding = this.Binding;
            if (imageBinding != null)
            {
                imageFactory.SetBinding(System.Windows.Controls.Image.SourceProperty, imageBinding);
            }
            // Source = this points these bindings at the column itself rather than at the row's
            // DataContext, which is what cells would otherwise bind against.
            imageFactory.SetBinding(System.Windows.Controls.Image.WidthProperty, new Binding("ImageWidth") { Source = this });
            imageFactory.SetBinding(System.Windows.Controls.Image.HeightProperty, new Binding("ImageHeight") { Source = this });
            imageFactory.SetBinding(System.Windows.Controls.Image.StretchProperty, new Binding("Stretch") { Source = this });
            imageFactory.SetBinding(System.Windows.Controls.Image.StretchDirectionProperty, new Binding("StretchDirection") { Source = this });
            // When a row is taller than the image, the image stays pinned to the top of the cell.
            imageFactory.SetValue(System.Windows.Controls.Image.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Top);
            CellTemplate = new System.Windows.DataTemplate() { VisualTree = imageFactory };
        }
        
        #region Overrides

        /// <summary>
        /// Handles changes to the image binding
        /// </summary>
        protected virtual void OnBindingChanged(System.Windows.Data.BindingBase oldBinding, System.Windows.Data.BindingBase newBinding)
        {
            // The notification is raised before the template is rebuilt, so listeners are told
            // about the change first.
            this.NotifyPropertyChanged("Binding");
            CreateCellTemplate();
        }
        #endregion // Overrides
    }
}
