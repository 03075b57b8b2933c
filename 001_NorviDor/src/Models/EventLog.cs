/*
 * Maps audit events to the EVENT_LOG table through Castle ActiveRecord. NHibernate's HiLo scheme
 * generates the id, and note, category and action are mapped with the column lengths given.
 */
using System;
using Common;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{
	[ActiveRecord(Table="EVENT_LOG")]
	public class EventLog : ActiveRecordBase
	{
		private int id;
		private DateTime date;
		private String note;
		private String category;
		private String action;
		private Patient patient;
		private Facility facility;

		[PrimaryKey(PrimaryKeyType.HiLo, "EVENT_ID")]
		public int Id { 
			get { return this.id; } 
			set { this.id = value; } 
		}

		[Property("EVENT_DATE")]
		public DateTime Date { 
			get { return this.date; }
			set { this.date = value; }
		}

		[Property("EVENT_NOTE", Length=1024 )]
		public String Note { 
			get { return this.note; }
			set { this.note = value; }
		}

		[Property("EVENT_CATEGORY", Length=20)]
		public String Category { 
			get { return this.category; }
			set { this.category = value; }
		}

		[Property("EVENT_ACTION", Length=20)]
		public String Action { 
			get { return this.action; }
			set { this.action = value; }
		}
	    
		/// <summary>
		/// Returns the events whose Date lies between fromDate and toDate, both ends included,
		/// oldest first. The criteria name the mapped property Date, not the column.
		/// </summary>
		public static EventLog[] FindAll(DateTime fromDate, DateTime toDate)
		{
		    Type type = typeof(NorviDor.Models.EventLog);
		    Order[] orderArray = new Order[1]
		    { Order.Asc("Date") };
		    EventLog[] series1 = (EventLog[])ActiveRecordBase.FindAll(type, orderArray, new ICriterion[] { Restrictions.Ge("Date", fromDate), Restrictions.Le("Date", toDate) });
		    return series1;
		}
	}
}
