namespace Agent.DL
{
    /// <summary>
    /// Table methods of the DRUG store, with the columns the main program reads from the export's DRUG table.
    /// </summary>
    public partial class DrugStore
    {
        public override DLResponse CreateTable()
        {
            string sql = @"CREATE TABLE DRUG (DCODE C(12), DNAME C(50), DGENNAME C(50), DSTRENGTH C(30), 
                DFORMABB C(10), DSCHEDULE C(5), DAUSREGNO C(20), DGLCODE C(12))";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "DELETE FROM DRUG";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }
    }
}
