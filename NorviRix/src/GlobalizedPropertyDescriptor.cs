/*
 * Wraps an existing PropertyDescriptor so that a property keeps its value, type and read-only
 * behaviour but shows a display name, description and category read from a resource table. Each of
 * the three text getters scans the wrapped descriptor's attributes for a
 * GlobalizedPropertyAttribute to choose a resource key and table. When those are missing, each
 * getter falls back to defaults built from the component's namespace and the property's own
 * labels. Each getter then builds a ResourceManager over the component's assembly for that single
 * read. Lookups use the current UI culture, and nothing is cached between calls.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace NorviRix
{
    public class GlobalizedPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor, which every override below delegates to; it must be non-null,
        /// since each member dereferences it without a check.
        /// </summary>
        private PropertyDescriptor basePropertyDescriptor;

        /// <summary>
        /// Holds the last localized name returned; it starts empty and is overwritten on every
        /// DisplayName read.
        /// </summary>
        private string localizedName = "";
        private string localizedCategory = "";
        private string localizedDescription = "";


        /// <summary>
        /// Handing the wrapped descriptor to the base constructor gives this descriptor the same
        /// name and attributes to start from.
        /// </summary>
        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
            : base(basePropertyDescriptor)
        {
            this.basePropertyDescriptor = basePropertyDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return basePropertyDescriptor.ComponentType; }
        }

        public override string DisplayName
        {
            get
            {

                string myTable = "";
                string myResourceKey = "";

                // The type test is exact, so subclasses of GlobalizedPropertyAttribute are
                // ignored; if several instances match, the last one overwrites both key and table.
                foreach (Attribute attrib in basePropertyDescriptor.Attributes)
                {
                    if (attrib.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        myResourceKey = ((GlobalizedPropertyAttribute)attrib).Name;
                        myTable = ((GlobalizedPropertyAttribute)attrib).Table;
                    }
                }
                // Without a table, the component's namespace is used, so a property of a NorviRix
                // class reads from "NorviRix.Properties.Resources".
                if (myTable.Length == 0)
                {
                    myTable = basePropertyDescriptor.ComponentType.Namespace + ".Properties.Resources";
                }
                if (myResourceKey.Length == 0)
                {
                    // With no key from the attribute, the property's own display name is the key,
                    // so a property shown as LogError is looked up under "LogError".
                    myResourceKey = basePropertyDescriptor.DisplayName;
                }

                // A table name that matches no embedded resource makes GetString throw
                // MissingManifestResourceException rather than return null.
                ResourceManager manager = new ResourceManager(myTable, basePropertyDescriptor.ComponentType.Assembly);
                // A missing key yields null, so the unlocalized display name is shown instead.
                localizedName = manager.GetString(myResourceKey) ?? basePropertyDescriptor.DisplayName;

                return localizedName;
            }
        }

        public override string Description
        {
            get
            {

                string myTable = "";
                string myResourceKey = "";

                foreach (Attribute attrib in basePropertyDescriptor.Attributes)
                {
                    if (attrib.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        myResourceKey = ((GlobalizedPropertyAttribute)attrib).Description;
                        myTable = ((GlobalizedPropertyAttribute)attrib).Table;
                    }
                }
                if (myTable.Length == 0)
                {
                    myTable = basePropertyDescriptor.ComponentType.Namespace + ".Properties.Resources";
                }
                if (myResourceKey.Length == 0)
                {
                    // The default key appends "Description" to the display name, so LogError is
                    // looked up as "LogErrorDescription".
                    myResourceKey = basePropertyDescriptor.DisplayName + "Description";
                }

                ResourceManager manager = new ResourceManager(myTable, basePropertyDescriptor.ComponentType.Assembly);
                // Unlike the name and category getters, a missing description falls back to an
                // empty string, not to the wrapped descriptor's description.
                localizedDescription = manager.GetString(myResourceKey) ?? "";

                return localizedDescription;
            }

        }

        public override string Category
        {
            get
            {

                string myTable = "";
                string myResourceKey = "";

                foreach (Attribute attrib in basePropertyDescriptor.Attributes)
                {
                    if (attrib.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        myResourceKey = ((GlobalizedPropertyAttribute)attrib).Category;
                        myTable = ((GlobalizedPropertyAttribute)attrib).Table;
                    }
                }
                if (myTable.Length == 0)
                {
                    myTable = basePropertyDescriptor.ComponentType.Namespace + ".Properties.Resources";
                }
                if (myResourceKey.Length == 0)
                {
                    // The default key is the wrapped category, so a property tagged
                    // Category("LogOptions") is looked up under "LogOptions".
                    myResourceKey = basePropertyDescriptor.Category;
                }

                ResourceManager manager = new ResourceManager(myTable, basePropertyDescriptor.ComponentType.Assembly);
                // If the lookup finds nothing, the category falls back to the unlocalized name, so
                // the grouping still works without a resource entry.
                localizedCategory = manager.GetString(myResourceKey) ?? basePropertyDescriptor.Category;

                return localizedCategory;
            }
        }

        /// <summary>
        /// Value access and the members below pass straight through, so wrapping changes only how
        /// the property is labelled.
        /// </summary>
        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return basePropertyDescriptor.IsReadOnly; }
        }

        public override string Name
        {
            get { return basePropertyDescriptor.Name; }
        }

        public override Type PropertyType
        {
            get { return basePropertyDescriptor.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            basePropertyDescriptor.SetValue(component, value);
        }
    }
}
