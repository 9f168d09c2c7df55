// Stand-in for the Visual Studio WPF designer's extensibility API (no package registry serves it).
// The designer calls InitializeDefaults when a control is first placed on a design surface.
namespace Microsoft.Windows.Design.Model
{
    public abstract class DefaultInitializer
    {
        public virtual void InitializeDefaults(ModelItem item, EditingContext context)
        {
        }
    }
}
