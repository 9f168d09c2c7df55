// Stand-in for the Visual Studio WPF designer's extensibility API (no package registry serves it).
// Names the designer feature (such as a DefaultInitializer) that belongs to a control.
using System;

namespace Microsoft.Windows.Design.Features
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(Type featureType)
        {
            FeatureType = featureType;
        }

        public Type FeatureType { get; private set; }
    }
}
