/*
 * Estimates how much of one drug a patient will use in a given week of a pack. Forecast walks
 * every prescription in every foil of the patient and picks those whose DrugCode matches. For each
 * match it adds calcUsage over the seven days starting at that week's first day.
 */
using System;
using System.Collections;

namespace NorviDor.Models
{
    public class DrugUsageForecast
    {
        public DrugUsageForecast()
        {
        }

        public double Forecast(Patient Patient, string drugcode, DateTime packStartDate, int weekNum)
        {
            double num2 = 0.0;
            // The non-generic enumerator, with a finally block that disposes it, behaves like a
            // foreach over Foils that casts each item to Foil.
            IEnumerator enumerator = Patient.Foils.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Foil current = (Foil)enumerator.Current;
                    foreach (Prescription rx in current.Prescriptions)
                    {
                        // Uses an exact, case-sensitive match, and the same drug on several
                        // prescriptions or foils is summed.
                        if (rx.DrugCode == drugcode)
                        {
                            // The week starts at packStartDate plus (weekNum - 1) * 7 days, so
                            // weekNum 1 uses packStartDate and weekNum 3 uses the date 14 days
                            // later.
                            num2 += this.calcUsage(packStartDate.AddDays((double)((weekNum - 1) * 7)), rx);
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return num2;
        }

        private double calcUsage(DateTime packStartDate, Prescription p)
        {
            double num = 0.0;
            // PRN prescriptions take Dose1 for each of the 7 days without checking IsOnThisDay, so
            // Dose1 2 gives 14.
            if (p.PackType == Consts.PRN)
            {
                num = p.Dose1 * 7.0;
            }
            else
            {
                for (int i = 1; i <= 7; i++)
                {
                    if (p.IsOnThisDay(packStartDate.AddDays((double)(i - 1))))
                    {
                        // Short-course and Sinemet prescriptions count the filled timeslots and
                        // multiply that count by their own dose, and Shortcourse wins when both
                        // are set. A null slot is not equal to "" and so is counted.
                        if (p.Shortcourse || p.Sinemet)
                        {
                            int num3 = 0;
                            if (p.Timeslot1 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot2 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot3 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot4 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot5 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot6 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot7 != "")
                            {
                                num3++;
                            }
                            if (p.Timeslot8 != "")
                            {
                                num3++;
                            }
                            // For example, ShortCourseDose 2 with three filled slots on all 7 days
                            // gives 2 * 3 * 7 = 42.
                            if (p.Shortcourse)
                            {
                                num += p.ShortCourseDose * num3;
                            }
                            else if (p.Sinemet)
                            {
                                num += p.SinemetDose * num3;
                            }
                        }
                        else
                        {
                            // Otherwise the four doses are summed for each active day, so Dose1 1
                            // and Dose2 0.5 on 5 of the 7 days gives 7.5.
                            num += ((p.Dose1 + p.Dose2) + p.Dose3) + p.Dose4;
                        }
                    }
                }
            }
            return num;
        }
    }
}
