/*
 * Reads typed column values from an open SqlDataReader by column name, returning a fixed default
 * when the column holds DB null: 0 for doubles, false for booleans, an empty string for text and
 * DateTime(1,1,1) for dates.
 */
using System;
using System.Data;
using SolvoRio.MSSqlConnect;
using System.Data.SqlClient;

namespace SolvoRio.SyriTia.SqlClass
{
	/// <summary>
	/// Summary description for SqlUtil.
	/// </summary>
	public class SqlUtil
	{
		public SqlUtil()
		{
		}

		public double GetTBDouble(ref SqlDataReader dr,string fieldname)
		{
			int idx = dr.GetOrdinal(fieldname);
			double Val = 0;

			if (!dr.IsDBNull(idx))
			{
				Val = dr.GetDouble(idx);
			}

			return Val;
		}

		public bool GetTBBool(ref SqlDataReader dr,string fieldname)
		{
			int idx = dr.GetOrdinal(fieldname);
			bool Val = false;

			if (!dr.IsDBNull(idx))
			{
				Val = dr.GetBoolean(idx);
			}

			return Val;
		}

		public string GetTBString(ref SqlDataReader dr,string fieldname)
		{
			int idx = dr.GetOrdinal(fieldname);
			string Val = "";

			if (!dr.IsDBNull(idx))
			{
				// Text is trimmed, so values from padded char columns come back without trailing
				// spaces.
				Val = dr.GetString(idx).Trim();
			}

			return Val;
		}


		public DateTime GetTBDate(ref SqlDataReader dr,string fieldname)
		{
			int idx = dr.GetOrdinal(fieldname);
			// DateTime(1,1,1) equals DateTime.MinValue, so callers can compare against it to
			// detect a null date.
			DateTime Val = new DateTime(1,1,1);

			if (!dr.IsDBNull(idx))
			{
				Val = dr.GetDateTime(idx);
			}

			return Val;
		}
	}
}
