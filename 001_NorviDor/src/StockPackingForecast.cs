/*
 * Accumulates stock figures for one drug across transaction histories. Each AddHistory call adds
 * the history's quantity to a running balance and counts packing transactions into packed-to-date
 * and packed-on-the-transaction-day totals. Once per patient number, it also adds that patient's
 * forecast usage for weeks one to four from DrugUsageForecast. The RunningTotal properties sum
 * those weekly forecasts cumulatively.
 */
using System;
using System.Collections.Generic;
using NorviDor.Models;

namespace NorviDor
{
  public class StockPackingForecast
  {
      List<VPB_History> histories;

    public string DrugCode { get; set; }
    public string DrugName { get; set; }
    public string GenericName { get; set; }
    public string cuiDrugName { get; set; }
    public double Week1 { get; set; }
    public double Week2 { get; set; }
    public double Week3 { get; set; }
    public double Week4 { get; set; }
    public double Balance;
    public double PackedTotal { get; set; }
    public double PackedToday { get; set; }
    public int PatientID{get;set;}
    DateTime transDate;

    /// <summary>
    /// usedPatient keeps track of whether we have already done a forecast on this patient, because we are iterating
    /// through the customers den this patient might have used 2 different dispenser/supplier drugs the same
    /// and we should not label them twice
    /// </summary>
    List<int> usedPatient;

    DrugUsageForecast forecast = new DrugUsageForecast();
    
    public StockPackingForecast(VPB_History hist, DateTime _transDate)
    {
	PatientID = hist.PatientNumber;
	DrugCode = hist.DrugCode;
	DrugName = hist.DrugName;
	GenericName = hist.GenericName;
	cuiDrugName = hist.cuiDrugName;
	
	transDate = _transDate;
	Week1 = 0;
	Week2 = 0;
	Week3 = 0;
	Week4 = 0;
	PackedTotal = 0;
	PackedToday = 0;
	Balance = 0;
	histories = new List<VPB_History>();
	usedPatient = new List<int>();
    }
    
      /// <summary>
      /// Repeated patient numbers still add to the balance and packed totals, but their forecasts
      /// are added only for the first history with that number. Packed quantities count as positive
      /// whatever their sign.
      /// </summary>
      internal void AddHistory(Patient patient, VPB_History hist)
      {
	  histories.Add(hist);
          Balance += hist.Qty;
	  if (hist.TransType == Consts.VPB_PACKING)
          {
              PackedTotal += Math.Abs(hist.Qty);
              if (hist.TransactionDate.Date == transDate.Date)
                  PackedToday += Math.Abs(hist.Qty);
          }
	  if(usedPatient.Contains(hist.PatientNumber) == false)
          {
	      usedPatient.Add(hist.PatientNumber);
	      Week1 += forecast.Forecast(patient, hist.DrugCode, transDate, 1);
	      Week2 += forecast.Forecast(patient, hist.DrugCode, transDate, 2);
	      Week3 += forecast.Forecast(patient, hist.DrugCode, transDate, 3);
	      Week4 += forecast.Forecast(patient, hist.DrugCode, transDate, 4);
          }
      }
      /// <summary>
      /// Cumulative forecasts: weekly values 10, 5, 0 and 2 give running totals 10, 15, 15 and 17.
      /// </summary>
      public double RunningTotal1
      {
        get { return Week1; }
      }
      public double RunningTotal2
      {
        get { return Week1 + Week2; }
      }
      public double RunningTotal3
      {
        get { return Week1 + Week2 + Week3; }
      }
      public double RunningTotal4
      {
        get { return Week1 + Week2 + Week3 + Week4; }
      }
  }
}
