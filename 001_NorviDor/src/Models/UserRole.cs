/*
 * Maps a row of the Roles table to a role with an assigned integer ID and a name. Static lookups
 * find roles by name, by ID or by name prefix, and SmartSave inserts or updates. PossibleAdmin
 * derives an admin hint from the name alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using Castle.ActiveRecord.Queries;

namespace NorviDor.Models
{
    [ActiveRecord("Roles")]
    public class UserRole : ActiveRecordBase
    {
        /// <summary>
        /// Starts RoleName as empty so that ToString and PossibleAdmin work on a freshly created
        /// instance.
        /// </summary>
        public UserRole()
        {
            RoleName = "";
        }

        [PrimaryKey(PrimaryKeyType.Assigned, "ROLE_ID")]
        public int ID { get; set; }

        [Property("ROLE_NAME", Length = 120)]
        public string RoleName { get; set; }

        public static UserRole[] Roles()
        {
            UserRole[] roles = (UserRole[])FindAll(typeof(UserRole));
            return roles;
        }

        /// <summary>
        /// Exact name match; when several rows share the name, only the first is returned, and null
        /// when none exists.
        /// </summary>
        public static UserRole FindByRoleName(string userrolename)
        {
            UserRole r = (UserRole)FindFirst(typeof(UserRole), Expression.Eq("RoleName", userrolename));
            return r;
        }

        /// <summary>
        /// Matches case-insensitively by upper-casing both sides: "adm" becomes "ADM%" and matches
        /// "Admin" and "administrators". Results come sorted by name, as new UserRole objects
        /// filled with ID and RoleName only.
        /// </summary>
        public static UserRole[] FindRoleNameStartWith(string rolename)
        {
            SimpleQuery<Object[]> q2 = new SimpleQuery<Object[]>(
                    typeof(Drug), "select f.ID,f.RoleName from UserRole f where upper(f.RoleName) like ?  order by f.RoleName", rolename.ToUpper() + "%"
            );

            object[][] results = q2.Execute();
            List<UserRole> list = new List<UserRole>();

            foreach (object[] result in results)
            {
                UserRole item = new UserRole();
                item.ID = (int)result[0];
                item.RoleName = result[1].ToString();
                list.Add(item);
            }

            return list.ToArray();
        }

        public static UserRole FindByRoleID(int roleID)
        {
            UserRole r = (UserRole)FindFirst(typeof(UserRole), Expression.Eq("ID", roleID));
            return r;
        }

        /// <summary>
        /// ID 0 means unsaved: a new key is taken from Utils.GetNextID under KEY_USER_ROLE and the
        /// row is inserted, otherwise it is updated. Both paths flush immediately.
        /// </summary>
        public int SmartSave()
        {
            if (ID == 0)
            {
                ID = Utils.GetNextID(Consts.KEY_USER_ROLE);

                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

        public override string ToString()
        {
            return RoleName;
        }

        /// <summary>
        /// True when the lower-cased name begins with "admin": "Administrators" gives true,
        /// "SysAdmin" gives false.
        /// </summary>
        public bool PossibleAdmin
        {
            get
            {
                return RoleName.ToLower().StartsWith("admin");
            }
        }
    }
}
