/*
 * Maps two ActiveRecord tables. One is a product record keyed by a caller-supplied Id that keeps a
 * print count and the last print time. The other holds usage rows, each pointing back to one
 * product with a quantity and creation time. The product's HasMany list and each usage's BelongsTo
 * reference describe the same link from the two sides, and saving and finding come from
 * ActiveRecordBase.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;

namespace NorviDor
{
    [ActiveRecord()]
    public class ItemMaster : ActiveRecordBase<ItemMaster>
    {
        private Int32 _id;
        private String _prodCode;
        private String _prodName;
        private Int32 _qtyPrinted;
        private DateTime _dateLastPrint;
        private IList<ItemUsage> _itemUsages;

        /// <summary>
        /// Assigned key: the database does not generate it, so Id has to be set before the record
        /// is first saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, ColumnType = "Int32")]
        public virtual Int32 Id { get { return _id; } set { _id = value; } }

        [Property(ColumnType = "String", Length = 32)]
        public virtual String ProdCode { get { return _prodCode; } set { _prodCode = value; } }

        [Property(ColumnType = "String", Length = 200)]
        public virtual String ProdName { get { return _prodName; } set { _prodName = value; } }

        [Property(ColumnType = "Int32")]
        public virtual Int32 QtyPrinted { get { return _qtyPrinted; } set { _qtyPrinted = value; } }

        [Property(ColumnType = "DateTime")]
        public virtual DateTime DateLastPrint { get { return _dateLastPrint; } set { _dateLastPrint = value; } }

        /// <summary>
        /// Loaded from the ItemUsage rows whose BelongsTo reference points at this product.
        /// </summary>
        [HasMany(typeof(ItemUsage))]
        public virtual IList<ItemUsage> ItemUsages { get { return _itemUsages; } set { _itemUsages = value; } }
    }

    [ActiveRecord()]
    public class ItemUsage : ActiveRecordBase<ItemUsage>
    {
        private Int32 _id;
        private Int16 _qtyUsed;
        private DateTime _dateCreate;
        private ItemMaster _itemMaster;

        /// <summary>
        /// Native key: the database generates Id when the row is inserted, unlike ItemMaster's
        /// assigned key.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native, ColumnType = "Int32")]
        public virtual Int32 Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Int16 limits a single usage quantity to 32767.
        /// </summary>
        [Property(ColumnType = "Int16")]
        public virtual Int16 QtyUsed { get { return _qtyUsed; } set { _qtyUsed = value; } }

        [Property(ColumnType = "DateTime")]
        public virtual DateTime DateCreate { get { return _dateCreate; } set { _dateCreate = value; } }

        [BelongsTo()]
        public virtual ItemMaster ItemMaster { get { return _itemMaster; } set { _itemMaster = value; } }
    }
}
