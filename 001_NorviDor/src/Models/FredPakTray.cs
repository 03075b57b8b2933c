/*
 * Builds up to two saved foils for one tray of a patient and splits each added prescription across
 * them. The constructor creates, saves and logs a first foil from headings one to four and a
 * second foil from headings five to eight, each only when that group has a non-empty heading.
 * AddPrescription relies on those foils, cloning the medication onto each one that exists and
 * turning its timeslot text into doses.
 */
using System;

namespace NorviDor.Models
{
    public class FredPakTray
    {
        int trayNo;

        Patient patient;
        FredPatDet foilHeadings;

        Foil firstFoil;
        Foil secondFoil;

        public FredPakTray(int _trayNo, FredPatDet _foilHeadings, Patient _patient)
        {
            trayNo = _trayNo;
            patient = _patient;
            foilHeadings = _foilHeadings;

            if (foilHeadings.HasFirstFoil)
            {
                firstFoil = new Foil();
                // For tray 3 the labels read "Foil 3-1" and "Foil 3-2".
                firstFoil.Label = String.Format("Foil {0}-1", trayNo);
                firstFoil.Patient = patient;
                firstFoil.Heading1 = foilHeadings.Heading1;
                firstFoil.Heading2 = foilHeadings.Heading2;
                firstFoil.Heading3 = foilHeadings.Heading3;
                firstFoil.Heading4 = foilHeadings.Heading4;
                firstFoil.SmartSave();

                // The foil is saved before its add event is logged, and the same order holds for
                // the second foil.
                EventUtils.Add(patient, firstFoil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, firstFoil);
            }

            if (foilHeadings.HasSecondFoil)
            {
                secondFoil = new Foil();
                secondFoil.Label = String.Format("Foil {0}-2", trayNo);
                secondFoil.Patient = patient;
                secondFoil.Heading1 = foilHeadings.Heading5;
                secondFoil.Heading2 = foilHeadings.Heading6;
                secondFoil.Heading3 = foilHeadings.Heading7;
                secondFoil.Heading4 = foilHeadings.Heading8;
                secondFoil.SmartSave();

                EventUtils.Add(patient, secondFoil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, secondFoil);
            }
        }

        internal void AddPrescription(Prescription med)
        {
            if (foilHeadings.HasFirstFoil)
            {
                Prescription presc = med.Clone();
                // Timeslots one to four become the first foil's doses through Utils.toD; this
                // clone is saved without any dosage check.
                presc.Dose1 = Utils.toD(med.Timeslot1);
                presc.Dose2 = Utils.toD(med.Timeslot2);
                presc.Dose3 = Utils.toD(med.Timeslot3);
                presc.Dose4 = Utils.toD(med.Timeslot4);
               
                presc.Patient = patient;
                presc.Foil = firstFoil;
                // ResetAllTimeslots receives the full heading set covering both foils.
                presc.ResetAllTimeslots(foilHeadings);
                presc.SmartSave();

                EventUtils.Add(patient, presc.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, presc);
            }
            if (foilHeadings.HasSecondFoil)
            {
                Prescription presc2 = med.Clone();
                presc2.Dose1 = Utils.toD(med.Timeslot5);
                presc2.Dose2 = Utils.toD(med.Timeslot6); 
                presc2.Dose3 = Utils.toD(med.Timeslot7);
                presc2.Dose4 = Utils.toD(med.Timeslot8);
               
                // The second-foil clone is saved and logged only when its TotalDosage is above
                // zero; otherwise nothing is added to the second foil for this medication.
                if (presc2.TotalDosage > 0.0)
                {
                    presc2.Patient = patient;
                    presc2.Foil = secondFoil;
                    presc2.ResetAllTimeslots(foilHeadings);
                    presc2.SmartSave();

                    EventUtils.Add(patient, presc2.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, presc2);
                }
            }
        }
    }
}
