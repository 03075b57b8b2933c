/*
 * Persists warnings, each a short code and a description, through Castle ActiveRecord, with static
 * finders that query by code, by key or for every row.
 */
using System;

namespace NorviDor {
    using Castle.ActiveRecord;

    [ActiveRecord]
    public class Warning : ActiveRecordBase {
    
        private int id;
        
        private string code;
        
        private string description;
        
        private long version;

        /// <summary>
        /// The hi/lo generator assigns the key on save, so callers don't set it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.HiLo, "warnId")]
        public int Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        [Property(Length=32)]
        public string Code {
            get {
                return this.code;
            }
            set {
                this.code = value;
            }
        }

        [Property(Length=250)]
        public string Description {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }

        /// <summary>
        /// NHibernate raises updVersion on each update and rejects a save whose version no longer
        /// matches the stored row.
        /// </summary>
        [Version("updVersion")]
        public long Version {
            get {
            return this.version;
            }
            set {
            this.version = value;
            }
        }
        
        /// <summary>
        /// Code carries no uniqueness constraint, so matches come back as an array.
        /// </summary>
        static public Warning[] FindByCode(string id) {
            return (Warning[]) FindAllByProperty(typeof(Warning), "Code", id);
        }

        static public Warning FindById(int id) {
            return (Warning) FindByPrimaryKey(typeof(Warning), id);
        }

        static public Warning[] FindAll() {
            return (Warning[]) FindAll(typeof(Warning));
        }


    }
}
