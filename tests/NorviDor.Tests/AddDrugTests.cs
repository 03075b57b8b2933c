using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NorviDor.Models;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// fmAddDrug's save path and fmImportFromXML's import, driven through the forms' own handlers.
    /// </summary>
    public class AddDrugTests : IClassFixture<TestDatabase>
    {
        public AddDrugTests(TestDatabase db)
        {
            fmPPP.userSettings = db.Settings;
            db.Settings.CurrentUser = User.FindByUserName("admin");
            db.Settings.CybeLixConfigurations.RequireCommentWhenChangeMedication = false;
        }

        private static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(Form form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void SavingANewPrescriptionStoresItOnTheFoil()
        {
            Facility facility = new Facility { Code = "ADT", Name = "Add Drug Home" };
            facility.SmartSave();
            Patient patient = new Patient { Firstname = "Ann", Lastname = "Lee", Facility = facility, DateImported = DateTime.Now };
            patient.SmartSave();
            Foil foil = new Foil { Patient = patient, Label = "foil 1" };
            foil.SmartSave();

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

            Prescription[] saved = Prescription.FoilPrescriptions(foil.Id);
            Assert.Single(saved);
            Assert.Equal("PARA500", saved[0].DrugCode);
            Assert.Equal("Paracetamol 500mg", saved[0].DrugName);
            Assert.Equal(2.0, saved[0].Dose1);
            Assert.Equal(1.0, saved[0].Dose4);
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
            string path = Path.Combine(Path.GetTempPath(), "drugs-" + Guid.NewGuid().ToString("N") + ".xml");
            file.WriteXml(path, XmlWriteMode.WriteSchema);

            using (fmImportFromXML form = new fmImportFromXML())
            {
                // The steps bnLoad_Click takes after its file dialog.
                DataSet set = new DataSet();
                Assert.True(Utils.ConvertToDataSet(NorviDor.Objs.IOObj.GetFileData(path), ref set));
                Assert.True((bool)Call(form, "Import", set, false));
                Call(form, "ImportDrugAPN", set);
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
