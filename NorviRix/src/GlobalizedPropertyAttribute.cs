using System;

namespace NorviRix
{
    /// <summary>
    /// Optional resource keys for a property shown through GlobalizedPropertyDescriptor. An empty
    /// key or table means the descriptor's default (the property name, its category, and the
    /// component's "Properties.Resources" table).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        private string name = "";
        private string description = "";
        private string category = "";
        private string table = "";

        public GlobalizedPropertyAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public string Table
        {
            get { return table; }
            set { table = value; }
        }
    }
}
