/*
 * Sums a drug's quantities per date key and averages them over the days whose total is not zero.
 */
using System.Collections.Generic;

namespace NorviDor.Models
{
	public class DailyDrugUsage
	{
		public string DrugCode { get; set; }
		Dictionary<string, double> usages = new Dictionary<string, double>();

		public DailyDrugUsage(string drugCode)
		{
			DrugCode = drugCode;
			usages = new Dictionary<string, double>();
		}

		public void Add(string date, double qty)
		{
			if (usages.ContainsKey(date))
			{
				usages[date] += qty;
			}
			else
			{
				usages.Add(date, qty);
			}
		}

		public double DailyUsage
		{
			get
			{
				double total = 0;
				double count = 0;
				foreach (string k in usages.Keys)
				{
					total += usages[k];
					if (usages[k] != 0) count++;
				}
				// Days of 2, 0 and 4 give 6 / 2 = 3; with no days, 0 / 0 yields NaN.
				return total / count;
			}
		}
	}
}
