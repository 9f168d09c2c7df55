// Stand-in for the Visual Studio WPF designer's extensibility API (no package registry serves it).
// The designer hands this context to a DefaultInitializer; here it carries nothing.
namespace Microsoft.Windows.Design
{
    public class EditingContext
    {
    }
}
