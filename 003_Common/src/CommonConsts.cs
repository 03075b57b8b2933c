/*
 * Holds shared string constants: NHibernate driver, dialect and connection-provider class names
 * for Firebird and for SQL Server, the NHibernate configuration keys those names are set under,
 * and base names and extensions for settings files, an access-list label, UI element ids and a
 * placeholder text. The Firebird and SQL Server provider values are the same class.
 */
namespace Common
{
    /// <summary>
    /// This class provide the constants for NHibernate.
    /// </summary>
    public static class CommonConsts
    {
        public const string FBDriverClass = "NHibernate.Driver.FirebirdClientDriver";

        public const string FBDialect = "NHibernate.Dialect.FirebirdDialect";

        public const string FBProvider = "NHibernate.Connection.DriverConnectionProvider";

        public const string SQLDriverClass = "NHibernate.Driver.SqlClientDriver";

        public const string SQLDialect = "NHibernate.Dialect.MsSql2008Dialect";

        public const string SQLProvider = "NHibernate.Connection.DriverConnectionProvider";

        /// <summary>
        /// The four Config* values are NHibernate configuration property keys, and the FB* or SQL*
        /// values above are the values set under them for the chosen DatabaseType.
        /// </summary>
        public const string ConfigDriverClass = "connection.driver_class";

        public const string ConfigDialect = "dialect";

        public const string ConfigProvider = "connection.provider";

        public const string ConfigConnectString = "connection.connection_string";


        #region Set ACL For Config Files
        /// <summary>
        /// Base names and extensions are kept apart, so a file name is built by joining a name from
        /// here with SettingExt or JsonExt.
        /// </summary>
        public const string SettingFileName = "ppp";
        public const string PharmacyFileName = "pharmacy";
        public const string CybeLixFileName = "cybelix";
        public const string SystemConfigFileName = "ppp-system";

        public const string SettingExt = "settings";
        public const string JsonExt = "json";

        public const string AccessAllUsersACL = "accss-all-users";
        #endregion
        #region Feature Button Id
        public const string CheckPatient = "btnCheckPatient";
        #endregion
        #region Save Confirm Button
        public const string SavePatientData = "btnSaveExit";
        #endregion

        public const string TabPharmacyName = "tabPharmacies";

        public const string PHARMACIST_TO_INSERT = "pharmacist to insert";
    }
}
