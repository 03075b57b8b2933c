using System.Collections.Generic;
using Common;
namespace NorviDor
{
  /// <summary>
  /// One foil of prescriptions for one patient. The patient's packs for a day may span several
  /// foils.
  /// </summary>
  public class SpakFoil
  {
    private List<Prescription> prescriptions;
    private Patient patient;
	
    public SpakFoil(Patient pat, int foilId, int counter)
    {
        patient = pat;
	// For example, patient 12, foilId 3 and counter 4 give 120304. foilId and counter must stay
	// below 100 or the IDs of different foils can collide.
	FoilId = (pat.Id*10000) + (foilId*100) + counter;
        prescriptions = new List<Prescription>();
        PackNumber = counter;
    }
    public List<Prescription> Prescriptions
    {
      get { return prescriptions; }
      set { prescriptions = value;}
    }
    /// <summary>
    /// This tells us the maximum number of items in any timeslot (if say we have 2 in the morning but only 1 at lunchtime
    /// then the length of the foil would be comprised of 2 timeslot units
    /// </summary>
    public int MaxItemInAllTimeslot
    {
	get
        {
	    // There are eight dose slots, Dose1 to Dose8. A prescription counts in every slot where
	    // its dose is above zero, and an empty list gives 0.
	    int[] totals = new int[8];
	    foreach(Prescription prs in prescriptions)
            {
		if(prs.Dose1 > 0.0) { totals[0]++; }
		if(prs.Dose2 > 0.0) { totals[1]++; }
		if(prs.Dose3 > 0.0) { totals[2]++; }
		if(prs.Dose4 > 0.0) { totals[3]++; }
		if(prs.Dose5 > 0.0) { totals[4]++; }
		if(prs.Dose6 > 0.0) { totals[5]++; }
		if(prs.Dose7 > 0.0) { totals[6]++; }
		if(prs.Dose8 > 0.0) { totals[7]++; }
	    }
	    return totals.MaxValue();
        }
    }
    public int FoilId { get; set; }
    public Foil Foil { get; set; }
    /// <summary>
    /// a pat could have multiple foils for the 1 set of foils for a day
    /// </summary>
    public int PackNumber { get; set; }
  }
}
