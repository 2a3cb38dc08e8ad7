// Stand-in for LINQ to SQL's System.Data.Linq.Mapping attributes that the model names.
using System;

namespace System.Data.Linq.Mapping
{
    /// <summary>
    /// No Name property, unlike LINQ to SQL's TableAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }

        public bool IsDbGenerated { get; set; }

        public bool IsVersion { get; set; }

        public bool CanBeNull { get; set; }

        public string DbType { get; set; }

        public AutoSync AutoSync { get; set; }
    }

    public enum AutoSync
    {
        Default,
        OnInsert
    }
}
