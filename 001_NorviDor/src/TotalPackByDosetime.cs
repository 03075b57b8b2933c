/*
 * Counts packed items in eight dose-time slots; Increment ignores indices outside 0 to 7, and
 * Total returns 0 for them.
 */
namespace NorviDor
{
  public class TotalPackByDosetime
  {
	public int NumerOfTimeslots { get { return totalPack.Length; } }
    private int[] totalPack = new int[8];

	public TotalPackByDosetime()
	{
		for(int i = 0; i < totalPack.Length; i++)
			totalPack[i] = 0;
	}
	
	public void Increment(int dosetime)
	{
		if(dosetime >= 0 && dosetime < totalPack.Length)
			totalPack[dosetime]++;
	}
	
	public int Total(int dosetime)
	{
		if(dosetime >= 0 && dosetime < totalPack.Length)
			return totalPack[dosetime];
		return 0;
	}
  }
}
