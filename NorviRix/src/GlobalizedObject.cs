/*
 * Lets a PropertyGrid show an object's properties with localized text. Every ICustomTypeDescriptor
 * member returns the default TypeDescriptor answer for this instance; each passes true so the
 * runtime ignores this interface and the call does not loop back here. GetProperties alone changes
 * the answer, wrapping each default property descriptor in a GlobalizedPropertyDescriptor.
 * GetPropertyOwner points the grid back at this instance for reading and writing values.
 */
using System;
using System.ComponentModel;

namespace NorviRix
{
    /// <summary>
    /// Base class whose properties a PropertyGrid shows with localized names, descriptions and
    /// categories: each property is wrapped in a GlobalizedPropertyDescriptor.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The true argument skips this class's own descriptor. Without it this call would come
            // back into GetProperties and recurse without end.
            PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(this, attributes, true);
            // Built anew on every call. A null array gives an empty collection that can still be
            // added to.
            PropertyDescriptorCollection globalizedProps = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor oProp in baseProps)
            {
                globalizedProps.Add(new GlobalizedPropertyDescriptor(oProp));
            }
            return globalizedProps;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // An empty filter returns every property the default lookup yields.
            return GetProperties(new Attribute[0]);
        }

        /// <summary>
        /// The grid reads and writes property values on this same instance.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }
}
