/*
 * ActiveRecord entity with a HiLo-generated integer Id and a persisted Name. It also has static
 * lookups that fetch every row or one row by key.
 */
using Castle.ActiveRecord;


namespace NorviDor
{
    [ActiveRecord]
    public class Generic : ActiveRecordBase
    {
        private int id;
        private string name;

        [PrimaryKey(PrimaryKeyType.HiLo, "genId")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [Property]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// Returns Name, so the object shows as its name wherever it is turned into text.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }

        public static Generic[] FindAll()
        {
            return (Generic[])Generic.FindAll(typeof(Generic));
        }

        /// <summary>
        /// Any exception from the key lookup is swallowed and null is returned, so callers get null
        /// rather than an exception.
        /// </summary>
        public static Generic FindById(int id)
        {
            Generic c = null;
            try
            {
                c = (Generic)Generic.FindByPrimaryKey(typeof(Generic), id);
            }
            catch
            { }

            return c;
        }
    }
}
