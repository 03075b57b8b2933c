// Stands in for Castle ActiveRecord's mapping attributes (ActiveRecord, PrimaryKey, Property,
// BelongsTo, HasMany, Version) with the arguments the NorviDor entities use. ActiveRecordStarter
// turns them into NHibernate mappings.
using System;

namespace Castle.ActiveRecord
{
    public enum PrimaryKeyType
    {
        Assigned,
        HiLo,
        Identity,
        Native
    }

    public enum ManyRelationCascadeEnum
    {
        None,
        SaveUpdate
    }

    /// <summary>Marks a mapped class; the table is the class name unless given.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ActiveRecordAttribute : Attribute
    {
        public ActiveRecordAttribute() { }
        public ActiveRecordAttribute(string table) { Table = table; }
        public string Table { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute() { }
        public PrimaryKeyAttribute(PrimaryKeyType generator) { Generator = generator; }
        public PrimaryKeyAttribute(PrimaryKeyType generator, string column) { Generator = generator; Column = column; }
        public PrimaryKeyType Generator { get; set; }
        public string Column { get; set; }
        public string ColumnType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute
    {
        public PropertyAttribute() { }
        public PropertyAttribute(string column) { Column = column; }
        public string Column { get; set; }
        public string ColumnType { get; set; }
        public int Length { get; set; }
    }

    /// <summary>A many-to-one reference; the column is the property name unless given.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BelongsToAttribute : Attribute
    {
        public BelongsToAttribute() { }
        public BelongsToAttribute(string column) { Column = column; }
        public string Column { get; set; }
    }

    /// <summary>A one-to-many bag of MapType rows whose ColumnKey points back at the owner.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HasManyAttribute : Attribute
    {
        public HasManyAttribute(Type mapType) { MapType = mapType; }
        public Type MapType { get; private set; }
        public string Table { get; set; }
        public string ColumnKey { get; set; }
        public bool Lazy { get; set; }
        public bool Inverse { get; set; }
        public ManyRelationCascadeEnum Cascade { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class VersionAttribute : Attribute
    {
        public VersionAttribute(string column) { Column = column; }
        public string Column { get; private set; }
    }
}
