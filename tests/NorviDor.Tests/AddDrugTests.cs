/*
 * Drives fmAddDrug, the patient list's prescription editing and fmImportFromXML against the shared
 * TestDatabase fixture, then checks what reached the database through the model finders. Private
 * controls and handlers are reached by reflection through Control and Call, so the tests fill
 * boxes and press buttons the way the forms' own code expects. Each test seeds its own facility,
 * patient and foil under distinct codes and names, so rows left by other tests of the fixture do
 * not change its counts.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// fmAddDrug's save path and fmImportFromXML's import, driven through the forms' own handlers.
    /// </summary>
    public class AddDrugTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every one;
        /// fmPPP.userSettings is static, so any form built afterwards reads the fixture's settings
        /// and its admin user.
        /// </summary>
        public AddDrugTests(TestDatabase db)
        {
            fmPPP.userSettings = db.Settings;
            db.Settings.CurrentUser = User.FindByUserName("admin");
            db.Settings.CybeLixConfigurations.RequireCommentWhenChangeMedication = false;
        }

        /// <summary>
        /// GetField with NonPublic and Instance finds private fields of the form's own runtime
        /// type, not of its base classes; an unknown name gives null and the call throws
        /// NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// A throw inside the handler comes out wrapped in TargetInvocationException; the result is
        /// boxed, or null for a void method, which is why the Import checks cast it to bool.
        /// </summary>
        private static object Call(Form form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>A foil of a new patient in a new facility.</summary>
        private static Foil seedFoil(string facilityCode, string first, string last)
        {
            Facility facility = new Facility { Code = facilityCode, Name = last + " Home" };
            facility.SmartSave();
            Patient patient = new Patient { Firstname = first, Lastname = last, Facility = facility, DateImported = DateTime.Now };
            patient.SmartSave();
            Foil foil = new Foil { Patient = patient, Label = "foil 1" };
            foil.SmartSave();
            return foil;
        }

        [Fact]
        public void SavingANewPrescriptionStoresItOnTheFoil()
        {
            Foil foil = seedFoil("ADT", "Ann", "Lee");

            using (fmAddDrug form = new fmAddDrug())
            {
                form.LoadData(foil, null);
                Control<TextBox>(form, "pCode").Text = "PARA500";
                Control<TextBox>(form, "pDrug").Text = "Paracetamol 500mg";
                Control<TextBox>(form, "pDose1").Text = "2";
                Control<TextBox>(form, "pDose4").Text = "1";
                Call(form, "bnSave_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // FoilPrescriptions reads by this foil's Id, and the foil is new, so exactly one
            // prescription is expected.
            Prescription[] saved = Prescription.FoilPrescriptions(foil.Id);
            Assert.Single(saved);
            Assert.Equal("PARA500", saved[0].DrugCode);
            Assert.Equal("Paracetamol 500mg", saved[0].DrugName);
            Assert.Equal(2.0, saved[0].Dose1);
            Assert.Equal(1.0, saved[0].Dose4);
        }

        [Fact]
        public void ADrugMadeInTheDrugListIsFoundByNewDrugsSearch()
        {
            // The drug is created through the drug list screen from column and value pairs, then
            // searched by a key that is only a prefix of its name: ZEDOL matches ZEDOLOL 5MG,
            // which is listed as the name followed by its code in brackets.
            ListScreen.AddRow(new uListDrug(), "CODE", "ZED5", "NAME", "ZEDOLOL 5MG", "GENNAME", "zedolol", "SUPPLIER", "Acme");

            Foil foil = seedFoil("SRC", "Sam", "Search");
            using (fmAddDrug form = new fmAddDrug())
            {
                form.LoadData(foil, null);
                Control<TextBox>(form, "pKey").Text = "ZEDOL";
                Call(form, "doSearchDrug");
                Assert.Contains(Control<ListView>(form, "lvDrugs").Items.Cast<ListViewItem>(), i => i.Text == "ZEDOLOL 5MG (ZED5)");
            }
        }

        [Fact]
        public void CancelAfterSaveAndAddEndsTheDialog()
        {
            Foil foil = seedFoil("CAN", "Cal", "Cancel");

            // Worked case: the first time the dialog is found up, shown becomes 1 and Cancel is
            // clicked; if it comes up again, shown 2 clicks once more and shown 3 sets Cancel
            // directly, so the call returns instead of hanging and the assert fails with a count
            // above 1.
            int shown = 0;
            fmPPP.fmAddDrug = new fmAddDrug();
            fmPPP.fmAddDrug.DialogResult = DialogResult.Retry; // as Save & Add leaves it
            EventHandler cancel = (s, e) =>
            {
                if (!fmPPP.fmAddDrug.Visible) return;
                // Cancel as the user clicks it; a dialog shown three times is ended by hand.
                if (++shown == 3) fmPPP.fmAddDrug.DialogResult = DialogResult.Cancel;
                else Call(fmPPP.fmAddDrug, "bnCancel_Click", null, EventArgs.Empty);
            };
            // Idle fires on the UI thread whenever a message loop runs out of input, including the
            // modal loop that editPrescription waits in, which is how the handler reaches the open
            // dialog.
            Application.Idle += cancel;
            using (var patients = new uListPatient(null))
            {
                patients.editPrescription(foil.Id, 0);
            }
            // Idle is a static event, so the handler has to be removed or it would keep running
            // during later tests.
            Application.Idle -= cancel;
            Assert.Equal(1, shown);
        }

        [Fact]
        public void ImportingADrugFileStoresTheDrugsAndTheirBarcodes()
        {
            DataSet file = new DataSet("drugs");
            DataTable drug = file.Tables.Add("drug");
            foreach (string c in new[] { "code", "dname", "supplier", "dType", "colour", "shape", "marking", "genname", "presentation", "direction", "mims_filename", "status", "STRENGTH" })
            {
                drug.Columns.Add(c, typeof(string));
            }
            drug.Columns.Add("image", typeof(byte[]));
            DataRow row = drug.NewRow();
            row["code"] = "XMLD1"; row["dname"] = "Xmlol 10mg"; row["supplier"] = "Acme"; row["dType"] = "Tablets";
            row["colour"] = "White"; row["shape"] = "Round"; row["marking"] = "X10"; row["genname"] = "xmlol";
            row["presentation"] = ""; row["direction"] = ""; row["mims_filename"] = ""; row["status"] = "A"; row["STRENGTH"] = "10mg";
            drug.Rows.Add(row);
            DataTable apn = file.Tables.Add("drugapn");
            apn.Columns.Add("DRUGCODE", typeof(string));
            apn.Columns.Add("DRUGAPN", typeof(string));
            apn.Rows.Add("XMLD1", "9300000000017");
            // A Guid in N format, 32 hex digits, gives each run its own file; WriteSchema stores
            // the column types with the data, so the byte[] image column keeps its type when the
            // file is read back.
            string path = Path.Combine(Path.GetTempPath(), "drugs-" + Guid.NewGuid().ToString("N") + ".xml");
            file.WriteXml(path, XmlWriteMode.WriteSchema);

            using (fmImportFromXML form = new fmImportFromXML())
            {
                // The steps bnLoad_Click takes after its file dialog.
                DataSet set = new DataSet();
                Assert.True(Utils.ConvertToDataSet(NorviDor.Objs.IOObj.GetFileData(path), ref set));
                Assert.True((bool)Call(form, "Import", set, false));
                Call(form, "ImportDrugAPN", set);

                // A file the import fails on is reported as failed (after its error message), so
                // the caller keeps it for another try.
                DataSet broken = new DataSet();
                // This set has a drug table with nothing but a code column, so the import meets a
                // row that lacks every other drug field.
                broken.Tables.Add("drug").Columns.Add("code", typeof(string));
                broken.Tables["drug"].Rows.Add("XMLD2");
                // A WinForms Timer ticks on the UI thread, so it still runs while the modal error
                // message pumps messages; every 200 ms it closes any open form whose type is named
                // MessageBoxForm by giving it DialogResult OK.
                var answer = new Timer { Interval = 200 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        f.DialogResult = DialogResult.OK;
                };
                answer.Start();
                Assert.False((bool)Call(form, "Import", broken, false));
                answer.Dispose();
            }
            File.Delete(path);

            Drug imported = Drug.FindByCode2("XMLD1");
            Assert.NotNull(imported);
            Assert.Equal("Xmlol 10mg", imported.Name);
            Assert.Equal("10mg", imported.Strength);
            Assert.NotNull(DrugAPN.FindByCodeAndAPN("XMLD1", "9300000000017"));
        }
    }
}
