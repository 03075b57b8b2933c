/*
 * Defines the DINTGRP table with two 50-character text columns; CreateTable builds it and
 * TruncateTable deletes all its rows through the inherited command.
 */
namespace Agent.DL
{
    public class AllergyStore : ObjectStore
    {
        public AllergyStore(string connectionString) : base(connectionString)
        {

        }

        public override DLResponse CreateTable()
        {
            string sql = @"CREATE TABLE DINTGRP (DINTCODE C(50), DINTNAME C(50) )";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "DELETE FROM DINTGRP";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

    }
}
