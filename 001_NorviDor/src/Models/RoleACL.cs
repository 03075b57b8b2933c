/*
 * Maps each row of ROLE_ACL to an access setting through Castle ActiveRecord, tied to a role, a
 * form name and a control name. Static helpers look rows up or delete them by role or by control
 * name. SmartSave inserts or updates one instance.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{
    [ActiveRecord(Table = "ROLE_ACL")]
    public class RoleACL : ActiveRecordBase
    {
        public const int ENABLE = 1;
        public const int DISABLE = 0;

        [PrimaryKey(PrimaryKeyType.Assigned, "ACL_ID")]
        public int ID { get; set; }

        [BelongsTo("ROLE_ID")]
        public UserRole Role { get; set; }

        [Property("FORM_NAME", Length = 50)]
        public string FormName { get; set; }

        [Property("CONTROL_NAME", Length = 50)]
        public string ControlName { get; set; }

        [Property("ACL_LEVEL")]
        public short AccessLevel { get; set; }

        [BelongsTo("UPDATED_BY")]
        public User UpdatedBy { get; set; }

        [Property("DATE_UPDATED")]
        public DateTime DateUpdate { get; set; }

        /// <summary>
        /// Returns every ACL row whose Role has the given ID as an array, which is empty when the
        /// role has none.
        /// </summary>
        public static RoleACL[] AccessControls(int roleID)
        {
            RoleACL[] res = (RoleACL[])RoleACL.FindAll(typeof(RoleACL), Expression.Eq("Role.ID", roleID));

            return res;
        }

        /// <summary>
        /// Returns the first row with exactly this control name, or null when none matches. Rows
        /// for other forms or roles that share the control name are not told apart.
        /// </summary>
        public static RoleACL FindByControlName(string controlName)
        {
            return (RoleACL)FindFirst(typeof(RoleACL),
                                      Expression.Eq("ControlName", controlName));
        }

        public static void DeleteAllByRoleID(int roleID)
        {
            DeleteAll(typeof(RoleACL), String.Format(" ROLE_ID = {0}", roleID));
        }

        /// <summary>
        /// An ID of 0 marks an unsaved row: it takes the next key from Utils.GetNextID under
        /// KEY_USER_ACL and is inserted. Any other ID is updated. Both paths flush at once, and the
        /// ID is returned.
        /// </summary>
        public int SmartSave()
        {
            if (ID == 0)
            {
                ID = Utils.GetNextID(Consts.KEY_USER_ACL);

                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }

    }
}
