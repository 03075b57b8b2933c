/*
 * A Castle ActiveRecord entity with an integer primary key, Id, and a stored Name. Saving and
 * finding come from ActiveRecordBase.
 */
using System;
using Castle.ActiveRecord;

namespace NorviDor
{
    [ActiveRecord()]
    public class TestDummy : ActiveRecordBase
    {
        private int id;
        private String name;

        [Property()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [PrimaryKey()]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
