/*
 * Maps Direction rows through Castle ActiveRecord, with the primary key dirId set by the
 * application rather than the database. Static finders wrap the ActiveRecordBase lookups by code,
 * by key or for all rows. SmartSave chooses insert or update by whether the key is still zero, and
 * IsExistingID checks a key with an HQL query.
 */
using System;

using Castle.ActiveRecord;

namespace NorviDor
{
	[ActiveRecord]
	public class Direction : ActiveRecordBase
	{
		private int id;
		private string code;
		private string instruction;
		private string description;
		private long version;

		#region public Properties
		/// <summary>
		/// The key is assigned, so SmartSave takes a new value from Utils.GetNextID before
		/// inserting.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.Assigned, "dirId")]
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		[Property(Length = 32)]
		public string Code
		{
			get { return code; }
			set { code = value; }
		}
		[Property(Length = 250)]
		public string Instruction
		{
			get { return instruction; }
			set { instruction = value; }
		}
		[Property(Length = 250)]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		[Version("updVersion")]
		public long Version
		{
			get { return version; }
			set { version = value; }
		}
		#endregion

		public override string ToString()
		{
			return String.Format("{0}", description);
		}

		/// <summary>
		/// The id parameter is matched against Code, not the key, and every row with that code is
		/// returned.
		/// </summary>
		public static Direction[] FindByCode(string id)
		{
			Type instanceType = typeof(Direction);
			string propertyName = "Code";
			object propertyValue = id;

			Direction[] direction = (Direction[])Direction.FindAllByProperty(instanceType, propertyName, propertyValue);
			return direction;
		}

		public static Direction FindById(int id)
		{
			Direction direction = (Direction)Direction.FindByPrimaryKey(typeof(Direction), id);
			return direction;
		}

		public static Direction[] FindAll()
		{
			Direction[] direction = (Direction[])Direction.FindAll(typeof(Direction));
			return direction;
		}

		public int SmartSave()
		{
			// Zero marks an object that has not been stored yet.
			if (id == 0)
			{
				id = Utils.GetNextID(Consts.KEY_DIRECTION);
				CreateAndFlush();
			}
			else
			{
				UpdateAndFlush();
			}
			return id;
		}

		internal static bool IsExistingID(int id)
		{
			bool result = false;
			string HQLstring = "select p.Id from Direction p where p.Id = ?";
			Castle.ActiveRecord.Queries.SimpleQuery<object[]> q = new Castle.ActiveRecord.Queries.SimpleQuery<object[]>(typeof(Direction), HQLstring, id);
			object[][] r = q.Execute();
			if (r.Length > 0)
			{
				// The query selects only Id, so any matching row gives a one-column row and a true
				// result.
				result = (r[0].Length > 0);
			}

			return result;
		}
	}
}
