/*
 * Reads and writes rows of the drug table through a connection supplied by the caller, which the
 * class never opens or closes. IsNewDrug looks a code up and, on a hit, copies code, name, generic
 * name and drugid into the instance. AddDrug and UpdateDrug copy a DataRow into the properties
 * with popData and bind each property as a named parameter. UpdateDrug filters on Id, which
 * popData never sets, so it needs an earlier successful lookup on the same instance. Every method
 * logs an exception's message and reports through its bool result instead of throwing.
 */
using System;
using System.Data;
using Common;
using NorviDor;

namespace PPPUpdate.Models
{
    public class Drug
    {
        /// <summary>
        /// One NLog logger is shared by all instances, and only the exception message is logged,
        /// not the stack trace.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This borrowed connection is used for every command and must already be open when a
        /// method runs.
        /// </summary>
        private IDbConnection conn;
        public string Code { get; set; }
        public string Name { get; set; }
        public string Genname { get; set; }

        public Drug(IDbConnection _conn)
        {
            this.conn = _conn;
        }
        /// <summary>
        /// Returns true when no row has this code and false when one does, filling Code, Name,
        /// Genname and Id from the matching row. Any exception, including one raised while reading
        /// a column, is logged and leaves the result true, so callers treat the code as new;
        /// properties copied before the failure keep their values.
        /// </summary>
        public bool IsNewDrug(string drugcode)
        {
            bool result = true;
            try
            {
                string sql = "select code, dname, genname, drugid from drug where code = @code";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                var p0 = (System.Data.Common.DbParameter)cmd.CreateParameter();
                p0.ParameterName = "@code"; p0.Value = drugcode; cmd.Parameters.Add(p0);
                IDataReader rs = cmd.ExecuteReader();
                try {
                // Only the first row is read; if several rows share the code, the rest are ignored
                // and which one comes first depends on the database.
                if (rs.Read()) {
                    this.Code = rs.GetString(0);
                    this.Name = rs.GetString(1);
                    this.Genname = rs.GetString(2);
                    // Id is the only source of drugid for UpdateDrug.
                    this.Id = rs.GetInt32(3);
                    result = false;
                }
                } finally {
                    // The reader is closed in finally so it is released even when a read throws.
                    rs.Close();
                    rs.Dispose();
                }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        public string Supplier { get; set; }
        public string Type { get; set; }
        public string Colour { get; set; }
        public string Shape { get; set; }
        public string Marking { get; set; }
        public string Presentation { get; set; }
        public string Direction { get; set; }
        public string Mims_filename { get; set; }
        public int Productcode { get; set; }
        public int Mancode { get; set; }
        public int Formcode { get; set; }
        public int Packcode { get; set; }
        public int Itemcode { get; set; }
        public int Acsort { get; set; }
        public string AltBrands { get; set; }
        public string Austr { get; set; }
        public string DrugPhotoName { get; set; }
        public string Warning { get; set; }
        public short DoNotCrush { get; set; }
        public string APNCode { get; set; }
        public string TradeName { get; set; }
        public string Formulation { get; set; }
        public string Strength { get; set; }
        public string GenericCode { get; set; }
        public string Schedule { get; set; }
        public short Cytotoxic { get; set; }
        public string Status { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Copies one imported row into the properties and leaves Id untouched. Columns read with
        /// row[...].ToString() turn DBNull into an empty string; the others go through Utils
        /// helpers. A column missing from the row's table makes the indexer throw, which AddDrug
        /// and UpdateDrug catch and report as false.
        /// </summary>
        private void popData(DataRow row) {
            Code = row["code"].ToString();
            Name = row["dname"].ToString();
            Supplier = row["supplier"].ToString();
            Type = row["dType"].ToString();
            Colour = row["colour"].ToString();
            Shape = row["shape"].ToString();
            Marking = row["marking"].ToString();
            Genname = row["genname"].ToString();
            Direction = row["direction"].ToString();
            Mims_filename = row["mims_filename"].ToString();
            Productcode = Utils.ToI(row, "productcode");
            Mancode = Utils.ToI(row, "mancode");
            Formcode = Utils.ToI(row, "formcode");
            Packcode = Utils.ToI(row, "packcode");
            Itemcode = Utils.ToI(row, "itemcode");
            Acsort = Utils.ToI(row, "acsort");
            AltBrands = Utils.ToZ(row, "altbrands");
            Austr = Utils.ToAustr(row, "austr");
            DrugPhotoName = Utils.ToZ(row, "drugphotoname");
            Warning = Utils.ToZ(row, "WARNING");
            Presentation = Utils.ToZ(row, "PRESENTATION");
            DoNotCrush = Utils.ToSmallInt(row, "DONOTCRUSH");
            APNCode = Utils.ToZ(row, "APNCODE");
            TradeName = Utils.ToZ(row, "TRADENAME");
            Formulation = Utils.ToZ(row, "FORMULATION");
            Strength = Utils.ToZ(row, "STRENGTH");
            GenericCode = Utils.ToZ(row, "GENERICCODE");
            Schedule = Utils.ToZ(row, "SCHEDULE");
            Cytotoxic = Utils.ToSmallInt(row, "CYTOTOXIC");
            Status = row["status"].ToString();
        }
        /// <summary>
        /// Inserts the row as a new drug under an id taken from NextID, with updversion fixed at 1.
        /// Returns true only when ExecuteNonQuery completes without an exception; a failure at any
        /// step, including the id request, is logged and returns false.
        /// </summary>
        public bool AddDrug(DataRow row)
        {
            bool result = false;
            try
            {
                popData(row);
                NextID nextId = new NextID(conn, Consts.KEY_DRUG);
                // Id is overwritten here, so a value left by an earlier IsNewDrug call on this
                // instance does not carry into the insert.
                Id = nextId.GetDrugIDSafe(100);
                // The column list and the VALUES list must stay in step: a column added here needs
                // both a matching @name in VALUES and an AddParameter call below.
                string sql = @"insert into drug (drugid, updversion, code, dname, supplier, dtype, colour,
shape, marking, warning, genname, presentation, direction, mims_filename, status,
productcode, formcode, packcode, itemcode, acsort, altbrands, austr, drugphotoname, 
donotcrush, apncode, tradename, formulation, strength, genericcode, schedule, 
cytotoxic) values (@drugid, 1, @code, @dname, @supplier, @dtype, @colour,
@shape, @marking, @warning, @genname, @presentation, @direction, @mims_filename, @status,
@productcode, @formcode, @packcode, @itemcode, @acsort, @altbrands, @austr, @drugphotoname, 
@donotcrush, @apncode, @tradename, @formulation, @strength, @genericcode, @schedule, 
@cytotoxic)";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@drugid", Id);
                cmd.AddParameter("@code", Code);
                cmd.AddParameter("@dname", Name);
                cmd.AddParameter("@supplier", Supplier);
                cmd.AddParameter("@dtype", Type);
                cmd.AddParameter("@colour", Colour);
                cmd.AddParameter("@shape", Shape);
                cmd.AddParameter("@marking", Marking);
                cmd.AddParameter("@warning", Warning);
                cmd.AddParameter("@genname", Genname);
                cmd.AddParameter("@presentation", Presentation);
                cmd.AddParameter("@direction", Direction);
                cmd.AddParameter("@mims_filename", Mims_filename);
                cmd.AddParameter("@status", Status);
                cmd.AddParameter("@productcode", Productcode);
                cmd.AddParameter("@formcode", Formcode);
                cmd.AddParameter("@packcode", Packcode);
                cmd.AddParameter("@itemcode", Itemcode);
                cmd.AddParameter("@acsort", Acsort);
                cmd.AddParameter("@altbrands", AltBrands);
                cmd.AddParameter("@austr", Austr);
                cmd.AddParameter("@drugphotoname", DrugPhotoName);
                cmd.AddParameter("@donotcrush", DoNotCrush);
                cmd.AddParameter("@apncode", APNCode);
                cmd.AddParameter("@tradename", TradeName);
                cmd.AddParameter("@formulation", Formulation);
                cmd.AddParameter("@strength", Strength);
                cmd.AddParameter("@genericcode", GenericCode);
                cmd.AddParameter("@schedule", Schedule);
                cmd.AddParameter("@cytotoxic", Cytotoxic);
                // Nothing here checks the affected-row count; a duplicate key or other database
                // error surfaces as an exception and the catch turns it into false.
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex) {
                logger.Error(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Deletes every row with this code. The affected-row count is ignored, so a code that
        /// matches nothing still returns true.
        /// </summary>
        public bool DeleteDrug(string drugcode)
        {
            string sql = "delete from drug where code = @code";
            bool result = false;
            try
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@code", drugcode);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Rewrites every imported column of the row whose drugid equals Id; code itself is not
        /// changed. If Id is still 0 from construction, only a row with drugid 0 could match, yet
        /// the method still returns true because the affected count is not checked.
        /// </summary>
        public bool UpdateDrug(DataRow row)
        {
            bool result = false;
            try
            {
                // popData runs before binding and does not touch Id, so the key from the earlier
                // lookup is kept.
                popData(row);
                // The SET list mirrors AddDrug's column list minus drugid, updversion and code, so
                // keep the two in step when adding a column.
                string sql = @"update drug set dname = @dname, supplier = @supplier, dtype = @dtype, 
                    colour = @colour, shape = @shape, marking = @marking, warning = @warning, 
genname = @genname, presentation = @presentation, direction = @direction, 
mims_filename = @mims_filename, status = @status,
productcode = @productcode, formcode = @formcode, packcode = @packcode, 
itemcode = @itemcode, acsort = @acsort, altbrands = @altbrands, austr = @austr, 
drugphotoname = @drugphotoname, 
donotcrush = @donotcrush, apncode = @apncode, tradename = @tradename, 
formulation = @formulation, strength = @strength, genericcode = @genericcode, schedule = @schedule, 
cytotoxic = @cytotoxic where drugid = @drugid";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@dname", Name);
                cmd.AddParameter("@supplier", Supplier);
                cmd.AddParameter("@dtype", Type);
                cmd.AddParameter("@colour", Colour);
                cmd.AddParameter("@shape", Shape);
                cmd.AddParameter("@marking", Marking);
                cmd.AddParameter("@warning", Warning);
                cmd.AddParameter("@genname", Genname);
                cmd.AddParameter("@presentation", Presentation);
                cmd.AddParameter("@direction", Direction);
                cmd.AddParameter("@mims_filename", Mims_filename);
                cmd.AddParameter("@status", Status);
                cmd.AddParameter("@productcode", Productcode);
                cmd.AddParameter("@formcode", Formcode);
                cmd.AddParameter("@packcode", Packcode);
                cmd.AddParameter("@itemcode", Itemcode);
                cmd.AddParameter("@acsort", Acsort);
                cmd.AddParameter("@altbrands", AltBrands);
                cmd.AddParameter("@austr", Austr);
                cmd.AddParameter("@drugphotoname", DrugPhotoName);
                cmd.AddParameter("@donotcrush", DoNotCrush);
                cmd.AddParameter("@apncode", APNCode);
                cmd.AddParameter("@tradename", TradeName);
                cmd.AddParameter("@formulation", Formulation);
                cmd.AddParameter("@strength", Strength);
                cmd.AddParameter("@genericcode", GenericCode);
                cmd.AddParameter("@schedule", Schedule);
                cmd.AddParameter("@cytotoxic", Cytotoxic);
                cmd.AddParameter("@drugid", Id);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
    }
}
