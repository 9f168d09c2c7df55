// Stand-in for the Visual Studio WPF designer's extensibility API (no package registry serves it).
using System;

namespace Microsoft.Windows.Design.Model
{
    public static class ModelFactory
    {
        public static ModelItem CreateItem(EditingContext context, Type itemType)
        {
            return new ModelItem(itemType);
        }
    }
}
