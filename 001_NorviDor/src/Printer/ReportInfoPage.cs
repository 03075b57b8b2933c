/*
 * Holds the content for one report page and draws it through NGraphics, choosing the layout by the
 * report type fixed at construction. Callers add sections with AddSection and then call Print.
 * Print dispatches on the type, casts each section to the matching model (Facility,
 * MedChangeHistory or Patient), and hands it to a per-type routine together with the named layout
 * points and shapes. The routines place items by a running row counter, so sections appear in the
 * order they were added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NorviDor.Printer
{
    internal class ReportInfoPage
    {
        /// <summary>
        /// Fixed for the page's life; it decides both how Print reads the sections and which layout
        /// keys are used.
        /// </summary>
        private REPORT_INFO_TYPE rtype;
        /// <summary>
        /// Stored untyped, so every element must be of the model type Print casts to for rtype:
        /// foreach with a typed loop variable casts each element and throws InvalidCastException on
        /// a mismatch.
        /// </summary>
        private List<object> sections;

        public ReportInfoPage(REPORT_INFO_TYPE _rtype)
        {
            this.rtype = _rtype;
            this.sections = new List<object>();
        }

        public void AddSection(object obj)
        {
            this.sections.Add(obj);
        }

        #region Print Routines

        //Print infor page
        internal void Print(Graphics g, System.Collections.Generic.List<MelriMex.PointObj> points, System.Collections.Generic.List<MelriMex.ShapeObj> shapes)
        {
            // Facility layout: each section gets a separator bar at po.Gapy * rCnt, which is a
            // distance, while printFacility passes the bare row index rCnt to DrawString.
            if (this.rtype == REPORT_INFO_TYPE.FACILITY)
            {
                NGraphics.DrawString(g, points, "title", "Facilities Report", 0, 0);
                // The date uses the current culture's abbreviated month name and is drawn at
                // offsets -5, 5 from the title's layout point.
                NGraphics.DrawString(g, points, "title", string.Format("Printed on {0}", DateTime.Now.ToString("dd-MMM-yyyy")), -5, 5);

                // The f_name point's Gapy serves as the vertical spacing between facility
                // sections.
                MelriMex.PointObj po = NGraphics.GetPoint("f_name", points);

                int rCnt = 0;
                foreach (Facility f in this.sections)
                {
                    NGraphics.DrawLine(g, shapes, "section_bar", 0, po.Gapy * rCnt);
                    this.printFacility(g, points, shapes, f, rCnt++);
                }
            }
            else if (this.rtype == REPORT_INFO_TYPE.PATIENT_HISTORY)
            {
                // An empty section list draws nothing, not even the title. Otherwise the header's
                // patient name and facility address come from the first section alone, which must
                // be a MedChangeHistory.
                if (this.sections.Count > 0)
                {
                    MedChangeHistory hist = this.sections[0] as MedChangeHistory;
                    NGraphics.DrawString(g, points, "title", "Script Change History", 0, 0);
                    NGraphics.DrawString(g, points, "hist_pat_name", hist.Patient.Fullname, 0, 0);
                    NGraphics.DrawString(g, points, "hist_fac_name", hist.Patient.Facility.FullAddress, 0, 0);

                    int rCnt = 0;
                    // Lines are numbered from 01, because rCnt + 1 is formatted with two digits.
                    foreach (MedChangeHistory f in this.sections)
                    {
                        this.printPatientHistory(g, points, shapes, f, rCnt++);
                    }
                }
            }
            else if (this.rtype == REPORT_INFO_TYPE.PATIENT_PROFILE)
            {
                // Each patient is drawn with the same layout keys and header offsets of zero, so
                // patients share positions on the page.
                foreach (Patient pat in this.sections)
                {
                    this.printPatientProfile(g, shapes, points, pat);
                }
            }
            else if (this.rtype == REPORT_INFO_TYPE.PHOTO_CONFIRMATION)
            {
                NGraphics.DrawString(g, points, "title", "Photo Confirmation Sheet", 0, 0); //No padding                

                MelriMex.PointObj po = NGraphics.GetPoint("f_name", points);

                int cnt = 0;
                int rCnt = 0;

                // Two patients share each row: even counts use the slot-1 keys and odd counts the
                // slot-2 keys, and rCnt advances only after the second. E.g. five patients fill
                // rows 0, 0, 1, 1 and 2, leaving the fifth alone in slot 1.
                foreach (Patient pat in this.sections)
                {
                    if (cnt % 2 == 0)
                    {
                        NGraphics.DrawBox(g, shapes, "photo_box1", 0, po.Gapy * rCnt);
                        NGraphics.DrawImage(g, pat.Photo, shapes, "pat_photo1", 0, Convert.ToInt32(po.Gapy) * rCnt);
                        NGraphics.DrawString(g, points, "pat_name1", pat.Fullname, 0, rCnt);
                        NGraphics.DrawString(g, points, "pat_room1", pat.Room, 0, rCnt);
                    }
                    else
                    {
                        NGraphics.DrawBox(g, shapes, "photo_box2", 0, po.Gapy * rCnt);
                        NGraphics.DrawImage(g, pat.Photo, shapes, "pat_photo2", 0, Convert.ToInt32(po.Gapy) * rCnt);
                        NGraphics.DrawString(g, points, "pat_name2", pat.Fullname, 0, rCnt);
                        NGraphics.DrawString(g, points, "pat_room2", pat.Room, 0, rCnt);
                        rCnt++;
                    }

                    cnt++;
                }
            }
        }

        private void printPatientHistory(Graphics g, System.Collections.Generic.List<MelriMex.PointObj> points, System.Collections.Generic.List<MelriMex.ShapeObj> shapes, MedChangeHistory f, int rCnt)
        {
            // Each history line's number, state, drug names, change time and foil label share the
            // row index rCnt; e.g. the third entry is numbered "03.".
            NGraphics.DrawString(g, points, "hist_line_state", string.Format("{0:00}.{1}", rCnt + 1, f.zState), 0, rCnt);
            NGraphics.DrawString(g, points, "hist_line_dname", f.Dname, 0, rCnt);
            NGraphics.DrawString(g, points, "hist_line_altname", f.Altname, 0, rCnt);
            NGraphics.DrawString(g, points, "hist_line_date", f.ModDate.ToString("dd/MM/yy HH:mm"), 0, rCnt);
            NGraphics.DrawString(g, points, "hist_line_label", f.FoilLabel, 0, rCnt);
        }

        private void printPatientProfile(Graphics g, System.Collections.Generic.List<MelriMex.ShapeObj> shapes, System.Collections.Generic.List<MelriMex.PointObj> points, Patient pat)
        {
            // Header items use no row offset; only the foil and prescription rows below use rCnt.
            NGraphics.DrawImage(g, pat.Photo, shapes, "pat_photo", 0, 0);

            NGraphics.DrawString(g, points, "title", "Patient Medication Profile", 0, 0);

            NGraphics.DrawString(g, points, "pat_name", string.Format("Patient Name: {0}", pat.Fullname));
            NGraphics.DrawString(g, points, "pat_room", string.Format("Room: {0}", pat.Room));
            NGraphics.DrawString(g, points, "pat_doctor", string.Format("Doctor: {0}", pat.DoctorFullname));
            NGraphics.DrawString(g, points, "pat_phone", string.Format("Phone: {0}", pat.Telephone));
            NGraphics.DrawString(g, points, "pat_address", string.Format("Address: {0}", pat.Address));
            NGraphics.DrawString(g, points, "pat_allergies", pat.zAllergies);

            NGraphics.DrawString(g, points, "date_printed", DateTime.Now.ToString("dd MMM yyyy"));

            // Pharmacy details come from the application's user settings, not from the patient.
            NGraphics.DrawString(g, points, "pharm_name", fmPPP.userSettings.PharmacyName);
            NGraphics.DrawString(g, points, "pharm_address", fmPPP.userSettings.PharmacyAddress);
            NGraphics.DrawString(g, points, "pharm_phone", fmPPP.userSettings.PharmacyPhone);

            int rCnt = 0;
            int rCnt2 = 0;

            MelriMex.PointObj po = NGraphics.GetPoint("drug_name", points);

            // Only foils with Status true are printed. Each one gets a heading row, one row per
            // prescription that has not expired or ceased, and a photo strip; rCnt += 4 then
            // reserves space. E.g. a foil with three active prescriptions starting at rCnt 0 uses
            // rows 0 to 3, places photos at Gapy * 4, and the next foil starts at row 8.
            foreach (Foil f0 in pat.Foils)
            {
                if (f0.Status)
                {
                    NGraphics.DrawString(g, points, "foil_name", f0.Label, 0, rCnt);  //No padding

                    NGraphics.DrawString(g, points, "heading1", f0.Heading1, 0, rCnt);
                    NGraphics.DrawString(g, points, "heading2", f0.Heading2, 0, rCnt);
                    NGraphics.DrawString(g, points, "heading3", f0.Heading3, 0, rCnt);
                    NGraphics.DrawString(g, points, "heading4", f0.Heading4, 0, rCnt);
                    NGraphics.DrawString(g, points, "heading5", "Additional Information", 0, rCnt);

                    rCnt++;

                    foreach (Prescription f1 in f0.Prescriptions)
                    {
                        if (!f1.hasExpiredOrCeased)
                        {
                            NGraphics.DrawString(g, points, "drug_name", f1.DrugName, 0, rCnt);

                            NGraphics.DrawString(g, points, "drug_type", f1.zPackType, 0, rCnt);
                            NGraphics.DrawString(g, points, "d_colour", f1.Colour, 0, rCnt);
                            NGraphics.DrawString(g, points, "d_shape", f1.Shape, 0, rCnt);
                            NGraphics.DrawString(g, points, "d_marking", f1.Marking, 0, rCnt);
                            NGraphics.DrawString(g, points, "direction", f1.Dir, 0, rCnt);

                            NGraphics.DrawString(g, points, "dose1", f1.Dose1z, 0, rCnt);
                            NGraphics.DrawString(g, points, "dose2", f1.Dose2z, 0, rCnt);
                            NGraphics.DrawString(g, points, "dose3", f1.Dose3z, 0, rCnt);
                            NGraphics.DrawString(g, points, "dose4", f1.Dose4z, 0, rCnt);

                            rCnt++;
                        }
                    }

                    // Unlike the text rows, the photo strip's vertical offset is passed as a
                    // distance: the drug_name point's Gapy times the row count reached so far.
                    rCnt2 = Utils.ToI(po.Gapy) * rCnt;

                    int cnt = 0;
                    int inc = 10;

                    // A second pass over the same prescriptions draws photos 10 apart
                    // horizontally. cnt rises only when Drug.FindByCode returns a match, so
                    // unmatched drugs leave no gap, and only the first match's image is used.
                    foreach (Prescription f1 in f0.Prescriptions)
                    {
                        if (!f1.hasExpiredOrCeased)
                        {
                            Drug[] drugs = Drug.FindByCode(f1.DrugCode);
                            if (drugs.Length > 0)
                            {
                                NGraphics.DrawImage(g, drugs[0].Image, shapes, "drug_photo", cnt * inc, rCnt2);
                                cnt++;
                            }
                        }
                    }

                    rCnt += 4;
                }
            }
        }

        private void printFacility(Graphics g, System.Collections.Generic.List<MelriMex.PointObj> points, System.Collections.Generic.List<MelriMex.ShapeObj> shapes, Facility f, int rCnt)
        {
            // Left-column captions use offset 0, right-column captions use 10, and right-column
            // values use 5; each is passed to DrawString alongside the shared row index rCnt.
            NGraphics.DrawString(g, points, "f_name_cap", "Name:", 0, rCnt);
            NGraphics.DrawString(g, points, "f_contact_cap", "Contact:", 0, rCnt);
            NGraphics.DrawString(g, points, "f_phone_cap", "Phone:", 0, rCnt);
            NGraphics.DrawString(g, points, "f_address_cap", "Address:", 0, rCnt);

            NGraphics.DrawString(g, points, "f_code_cap", "Code:", 10, rCnt);
            NGraphics.DrawString(g, points, "f_beds_cap", "Beds:", 10, rCnt);
            NGraphics.DrawString(g, points, "f_fax_cap", "Fax:", 10, rCnt);

            NGraphics.DrawString(g, points, "f_contact", f.Contact, 0, rCnt);
            NGraphics.DrawString(g, points, "f_phone", f.Telephone, 0, rCnt);
            NGraphics.DrawString(g, points, "f_address", f.FullAddress, 0, rCnt);

            // The name line joins the facility name with its active patient and blister pack
            // counts, e.g. "{Name} - 12 patient(s), 3 pack(s)".
            NGraphics.DrawString(g, points, "f_name", $"{f.Name} - {f.ActivePatientCount} patient(s), {f.BlisterPackCount} pack(s)", 0, rCnt);

            NGraphics.DrawString(g, points, "f_code", f.Code, 5, rCnt);
            NGraphics.DrawString(g, points, "f_beds", f.Beds.ToString(), 5, rCnt);
            NGraphics.DrawString(g, points, "f_fax", f.Fax, 5, rCnt);
        }

        #endregion Print Routines
    }
}
