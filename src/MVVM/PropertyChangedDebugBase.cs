/*
 * Checks through TypeDescriptor that a named property exists on an object. The Conditional
 * attribute removes every call to VerifyPropertyName from builds without DEBUG.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

namespace ControlLibrary.MVVM
{
    public class PropertyChangedDebugBase
    {
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName, object instance)
        {
            if (TypeDescriptor.GetProperties(instance)[propertyName] == null)
            {
                string msg = string.Format("The property name {0} is invalid for {1}", propertyName, instance.GetType());

                // The private setter leaves this false unless a subclass overrides the getter, so
                // by default a bad name only builds the message.
                if (ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }
    }
}
