/*
 * Collects medication rows for patients into an in-memory DataTable and renders them to PDF
 * through a Syncfusion DocIO mail merge on a Word template. The constructor defines the table
 * columns, and AddRow is called once for each line to be printed. Run then merges the rows and the
 * facility name into the template, converts the result to PDF in the user's sachet export folder
 * and returns the path of that file.
 */
using NLog;
using Syncfusion.DocIO.DLS;
using System;
using System.Data;
using System.IO;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;

namespace NorviDor.WordReport
{
    public class QuickDispenseReport
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        UserSettings _userSettings;

        /// <summary>
        /// The table name "qd" is what ExecuteGroup uses to find the repeating group in the
        /// template, so the template's group region has to use the same name.
        /// </summary>
        System.Data.DataTable data;
        string _facilityName;

        public QuickDispenseReport(UserSettings userSettings, string facilityName)
        {
            _userSettings = userSettings;
            _facilityName = facilityName;

            data = new System.Data.DataTable();
            data.TableName = "qd";
            data.Columns.Add("FirstName");
            data.Columns.Add("LastName");
            data.Columns.Add("Balance");
            data.Columns.Add("RepeatsLeft");
            data.Columns.Add("DrugCode");
            data.Columns.Add("Medication");
            data.Columns.Add("ScriptMedication");
            data.Columns.Add("Done");
        }

        /// <summary>
        /// Every column is untyped, so balance is stored as a value in a plain column, and Done is
        /// always left blank; patient is dereferenced, so it must not be null.
        /// </summary>
        public void AddRow(Patient patient, string drugCode, string drugName, double balance, string repeatsLeft, string scriptDrugName)
        {
            var row = data.NewRow();

            row["FirstName"] = patient.Firstname;
            row["LastName"] = patient.Lastname;
            row["DrugCode"] = drugCode;
            row["Medication"] = drugName;
            row["ScriptMedication"] = scriptDrugName;
            row["Balance"] = balance;
            row["RepeatsLeft"] = repeatsLeft;

            row["Done"] = "";

            data.Rows.Add(row);

        }

        public string Run()
        {
            /* PURPOSE:
             * Run report through Word
             * Save to PDF
             * return PDF path
             */

            string inputFile = ".\\templates\\QuickDispenseReport.docx";
            // When the template is missing, the error is logged and an empty string is returned
            // instead of a path, so callers need to check for "".
            if (!File.Exists(inputFile))
            {
                logger.Error("missing {0}", inputFile);
                return "";
            }

            WordDocument doc = new WordDocument();
            doc.Open(inputFile);

            // The grouped rows are merged first, and then a separate plain merge fills the single
            // FacilityName field.
            doc.MailMerge.ExecuteGroup(data);
            String[] fields = new String[] { "FacilityName" };
            String[] val = new String[] { _facilityName };
            doc.MailMerge.Execute(fields, val);

            doc.UpdateDocumentFields();

            // DateTime.Now.Ticks makes each file name differ between runs, for example
            // QuickDispenseReport_638000000000000000.PDF, so earlier reports are not overwritten.
            string savePath = string.Format("{0}\\QuickDispenseReport_{1}.PDF", _userSettings.SachetDATFileExportFolder, DateTime.Now.Ticks);

            DocToPDFConverter converter = new DocToPDFConverter();
            PdfDocument pdfDocument = converter.ConvertToPDF(doc);
            pdfDocument.Save(savePath);
            // Close(true) closes the PDF document after it has been saved; the Word document is
            // closed separately afterwards.
            pdfDocument.Close(true);

            doc.Close();

            return savePath;
        }

    }
}
