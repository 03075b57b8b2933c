/*
 * Produces a PDF dispatch record for a sachet order. It fills a dataset with the DAT file's header
 * and its distinct patients, mail-merges that into a Word template with Syncfusion DocIO, and
 * converts the result to PDF. The PDF is saved in the sachet DAT export folder. The saved path is
 * returned, or an empty string when the template is missing or any later step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Windows.Forms;
using Syncfusion.Pdf;
using NLog;

namespace NorviDor.Models
{
    public class OrderPDFFile
    {
        public static string GenerateReport(UserSettings userSettings, SmartmedDATFile datfile, SachetOrder order)
        {
            // The relative path resolves against the process's current directory, not the
            // executable's folder.
            string templatefile = @".\templates\CheckDispatchRecord.docx";
            if (!File.Exists(templatefile))
            {
                logger.Error("missing {0}", templatefile);
                return "";
            }
            WordDocument document = new WordDocument();
            document.Open(templatefile);
            // The export folder is joined with the order file name with .DAT removed, plus .PDF,
            // so ORD1.DAT becomes ORD1.PDF in that folder. Replace is case-sensitive, so a
            // lower-case .dat stays in the name.
            string filename = String.Format(@"{0}\{1}.PDF", userSettings.SachetDATFileExportFolder, order.FileName.Replace(".DAT", ""));

            try
            {
                dsPackingDispensed ds = new dsPackingDispensed();
                DataRow newRow = ds.DATFile.NewDATFileRow();
                newRow["BatchNumber"] = datfile.BatchNumber;
                newRow["PharmacyName"] = datfile.PharmacyName;
                newRow["FacilityName"] = datfile.Facility.Name;
                newRow["Ward"] = datfile.Ward;
                newRow["TrayNum"] = datfile.TrayNo;
                newRow["PurchaseOrder"] = order.FileName.Replace(".DAT", "");
                if (userSettings.ForCybeLix)
                {
                    newRow["BrandName"] = "CybeLix";
                }
                // When both flags are set, this second assignment runs last and its name is the
                // one used.
                if (userSettings.ForBelveNix)
                {
                    newRow["BrandName"] = "BelveNix";
                }
                ds.DATFile.Rows.Add(newRow);
                List<int> patIDs = new List<int>();

                foreach (SmartmedDATLine line in datfile.Lines)
                {
                    // Only the first line for each patient Id adds a row, so a patient with
                    // several lines appears once under the names on that first line.
                    if (!patIDs.Contains(line.patient.Id))
                    {
                        patIDs.Add(line.patient.Id);
                        DataRow newPatient = ds.DATLines.NewDATLinesRow();

                        newPatient["BatchNumber"] = datfile.BatchNumber;
                        newPatient["FirstName"] = line.patient.Firstname;
                        newPatient["LastName"] = line.patient.Lastname;
                        ds.DATLines.Rows.Add(newPatient);
                    }
                }
                // Rows are sorted by last name, then first name. CopyToDataTable throws when there
                // are no rows, so a DAT file without lines ends in the catch and yields an empty
                // string.
                DataRow[] sorted = ds.DATLines.Select("", "LastName ASC, FirstName ASC");
                DataTable sortedTable = sorted.CopyToDataTable<DataRow>();
                // The sorted copy takes the DATLines name so that it merges as that group in place
                // of the unsorted table.
                sortedTable.TableName = "DATLines";

                document.MailMerge.ExecuteGroup(ds.DATFile);
                document.MailMerge.ExecuteGroup(sortedTable);

                string[] fieldNames = { "PatientCount" };
                // PatientCount is the number of distinct patients, not the number of DAT lines.
                string[] fieldValues = { ds.DATLines.Rows.Count.ToString() };
                document.MailMerge.Execute(fieldNames, fieldValues);
                document.UpdateDocumentFields();

                DocToPDFConverter converter = new DocToPDFConverter();


                //Converts Word document into PDF document
                PdfDocument pdfDocument = converter.ConvertToPDF(document);

                pdfDocument.Save(filename);
                pdfDocument.Close(true);
                document.Close();
            }
            catch (Exception ex)
            {
                // Any failure clears the filename, so callers get an empty string and only the
                // exception message is logged.
                filename = "";
                logger.Error(ex.Message);
            }
            return filename;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
