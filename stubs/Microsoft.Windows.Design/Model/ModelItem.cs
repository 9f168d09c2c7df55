// Stand-in for the Visual Studio WPF designer's extensibility API (no package registry serves it).
// A model item only keeps in memory the property values and child items it is given.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Windows.Design.Model
{
    public class ModelItem
    {
        public ModelItem(Type itemType)
        {
            ItemType = itemType;
            Properties = new ModelPropertyCollection();
        }

        public Type ItemType { get; private set; }

        public ModelPropertyCollection Properties { get; private set; }
    }

    public class ModelPropertyCollection
    {
        private readonly Dictionary<string, ModelProperty> _properties = new Dictionary<string, ModelProperty>();

        public ModelProperty this[string name]
        {
            get
            {
                ModelProperty property;
                if (!_properties.TryGetValue(name, out property))
                {
                    property = new ModelProperty();
                    _properties.Add(name, property);
                }
                return property;
            }
        }
    }

    public class ModelProperty
    {
        private readonly Collection<ModelItem> _collection = new Collection<ModelItem>();

        public object Value { get; private set; }

        public Collection<ModelItem> Collection
        {
            get { return _collection; }
        }

        public void SetValue(object value)
        {
            Value = value;
        }
    }
}
