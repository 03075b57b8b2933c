/*
 * Checks data layer rules on the shared TestDatabase: key numbering through Utils.GetNextID and
 * the KeyKeeper row, event logging and the connections it holds, reading and updating drug groups,
 * a facility's packing range, and saving a drug with no generic name. One database serves the
 * whole class, so each test uses its own keys, codes and ids and does not assume empty tables.
 */
using System;
using System.Data;
using Common;
using NorviDor.Models;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The data rules the jobs rest on, through the program's own classes on a fresh database.
    /// </summary>
    public class DataLayerTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// The fixture is taken only so that xUnit builds the database before these tests run. No
        /// reference to it is kept.
        /// </summary>
        public DataLayerTests(TestDatabase db)
        {
        }

        [Fact]
        public void NextIdsComeFromTheKeyKeeperAndATakenPatientIdIsRefused()
        {
            // A key that has never been used gives 1, and each later call moves it on by one.
            Assert.Equal(1, Utils.GetNextID("test_key"));
            Assert.Equal(2, Utils.GetNextID("test_key"));
            Assert.Equal(2, Utils.GetNextID(Consts.KEY_USER)); // the seeded admin holds user 1

            var fac = new Facility { Name = "Key House", Code = "K1" };
            fac.SmartSave();
            var pat = new Patient { Firstname = "Kim", Lastname = "Keeper", Facility = fac };
            pat.SmartSave();
            // Setting the patient counter just below the saved patient's id makes the next id
            // collide with that patient. GetNextID must refuse this by throwing, and Assert.Throws
            // passes only on a plain Exception, not a subclass.
            KeyKeeper kk = KeyKeeper.FindByCode(Consts.KEY_PATIENT);
            kk.NextID = pat.Id - 1;
            kk.UpdateAndFlush();
            Assert.Throws<Exception>(() => Utils.GetNextID(Consts.KEY_PATIENT));
        }

        [Fact]
        public void EventsAreWrittenToTheEventLog()
        {
            var fac = new Facility { Name = "Event House", Code = "E1" };
            fac.SmartSave();
            EventUtils.Add(fac, "Facility checked", "FACILITY", "CHECK");

            EventLog[] events = EventLog.FindAll(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            Assert.Contains(events, e => e.Note == "Facility checked" && e.Action == "CHECK");

            // Logging gives its connection back, so logging again attaches no more.
            User admin = User.FindByUserName("admin");
            // The user is logged once before counting, so anything the first call sets up is
            // already in the baseline.
            EventUtils.Add(admin, "User checked", "USER", "CHECK");
            int attachments = Attachments();
            EventUtils.Add(admin, "User checked", "USER", "CHECK");
            EventUtils.Add(fac, "Facility checked", "FACILITY", "CHECK");
            Assert.Equal(attachments, Attachments());
        }

        /// <summary>
        /// Counts the server's attachments from Firebird's mon$attachments table. Pooling is off so
        /// this probe's own connection really closes on dispose, which keeps each count at exactly
        /// one probe plus the rest.
        /// </summary>
        private static int Attachments()
        {
            using (var conn = new FirebirdSql.Data.FirebirdClient.FbConnection(UpdateDB.GetFBConnectionString() + ";Pooling=false"))
            {
                conn.Open();
                return Convert.ToInt32(new FirebirdSql.Data.FirebirdClient.FbCommand("select count(*) from mon$attachments", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void DrugGroupsCarryTheirNameAndCodes()
        {
            // Rows are inserted with plain SQL, so DrugGroup is only read here. Both statements
            // bind group id 7 to @p1. @p2 gets "AB12" for the drug_group_code insert, the only
            // text containing "code", and "Psychotropic" otherwise.
            IDbConnection conn = Utils.GetConnection();
            foreach (string sql in new[] { "insert into drug_group (group_id, group_name) values (@p1, @p2)", "insert into drug_group_code (group_id, drug_code) values (@p1, @p2)" })
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p1", 7));
                cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@p2", sql.Contains("code") ? "AB12" : "Psychotropic"));
                cmd.ExecuteNonQuery();
            }

            var group = new DrugGroup(conn, 7);
            Assert.Equal("Psychotropic", group.GroupName);
            Assert.True(group.HasDrugCode("AB12"));
            // Codes are matched case-sensitively.
            Assert.False(group.HasDrugCode("ab12"));
            // A group id with no row reads back an empty name, not null.
            Assert.Equal("", new DrugGroup(conn, 8).GroupName);

            // A newer header from a drug group file renames the group; an older one is ignored.
            Assert.True(DrugGroup.UpdateDrugGroupHeader(conn, 9, "Sedatives", 1));
            Assert.True(DrugGroup.UpdateDrugGroupHeader(conn, 9, "Hypnotics", 2));
            // Traced through: version 1 sets "Sedatives", version 2 replaces it with "Hypnotics",
            // and a later version-1 header returns false and changes nothing.
            Assert.False(DrugGroup.UpdateDrugGroupHeader(conn, 9, "Sleep aids", 1));
            Assert.Equal("Hypnotics", new DrugGroup(conn, 9).GroupName);
        }

        [Fact]
        public void APackingStartDateStillToComeIsTheNextPackingDate()
        {
            DateTime today = DateTime.Today;
            var fac = new Facility { PackingStartDate = today.AddDays(3) };
            // With a start date 3 days ahead, a 7-day range runs from today+3 to today+9, counting
            // both ends.
            PackingDateRange range = fac.CalculateDateRange(today, 7);
            Assert.Equal(today.AddDays(3), range.FromDate);
            Assert.Equal(today.AddDays(9), range.ToDate);
        }

        [Fact]
        public void ADrugWithoutAGenericNameIsSavedAndReadBack()
        {
            // Genname is never set, so it must read back as null and not as an empty string.
            new Drug { Code = "NOGEN", Name = "Nogenol 5mg" }.SmartSave();
            Drug drug = Drug.FindByCode2("NOGEN");
            Assert.Equal("Nogenol 5mg", drug.Name);
            Assert.Null(drug.Genname);
        }
    }
}
