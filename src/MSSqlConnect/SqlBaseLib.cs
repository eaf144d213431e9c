using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SolvoRio.MSSqlConnect
{
	/// <summary>
	/// Base of the SQL classes: one SqlConnection from the settings, tables filled into DataSets, the last error.
	/// </summary>
	public class SqlBaseLib
	{
		private SqlConnection conn = null;
		/// <summary>
		/// Read once per instance. ChangeDatabaseName overrides it for a connection created
		/// afterwards.
		/// </summary>
		private string sDatabase = ConfigurationSettings.AppSettings["SqlDatabase"];
		private string sErrorMsg = "";

		public SqlBaseLib()
		{
		}

		public SqlConnection GetConnection
		{
			get
			{
				// Created on first use and reopened whenever it is not open, so callers always get
				// an open connection. A connection handed in through SetConnection is reused and
				// opened the same way.
				if (conn == null)
					conn = new SqlConnection("Data Source=" + ConfigurationSettings.AppSettings["SqlServer"] +
						";Initial Catalog=" + sDatabase +
						";User ID=" + ConfigurationSettings.AppSettings["SqlUser"] +
						";Password=" + ConfigurationSettings.AppSettings["SqlPassword"]);
				if (conn.State != ConnectionState.Open)
					conn.Open();
				return conn;
			}
		}

		public SqlConnection SetConnection
		{
			set { conn = value; }
		}

		public void ChangeDatabaseName(string dbName)
		{
			sDatabase = dbName;
			// An open connection switches catalog now. One that exists but is closed keeps the
			// catalog of its connection string.
			if (conn != null && conn.State == ConnectionState.Open)
				conn.ChangeDatabase(dbName);
		}

		public string GetErrorMsg
		{
			get { return sErrorMsg; }
		}

		public string SetErrorMsg
		{
			set { sErrorMsg = value; }
		}

		// Fills every result set of sql (with its parameters args) as tableName, tableName1, tableName2 ...; an existing table of that name gets fresh rows.
		public bool OpenTable(string tableName, string sql, ref DataSet ds, params SqlParameter[] args)
		{
			try
			{
				if (ds == null) ds = new DataSet();
				// Counts the run of existing tables tableName, tableName1, tableName2 ... and
				// clears each one, so Fill replaces rows instead of appending. The run stops at
				// the first missing name: with "T" and "T2" but no "T1", only "T" is cleared.
				int n = 0;
				while (ds.Tables.Contains(n == 0 ? tableName : tableName + n)) n++;
				for (int i = n - 1; i >= 0; i--)
					ds.Tables[i == 0 ? tableName : tableName + i].Clear();
				SqlDataAdapter ad = new SqlDataAdapter(sql, GetConnection);
				// With no args the array is empty and nothing is added.
				ad.SelectCommand.Parameters.AddRange(args);
				ad.Fill(ds, tableName);
				return true;
			}
			catch (Exception e)
			{
				// Errors come back as false. sErrorMsg is not reset on success, so read
				// GetErrorMsg only after a false.
				sErrorMsg = e.Message;
				return false;
			}
		}

		// Applies the changes of ds.Tables[tableName] with the adapter's commands; ds is null when nothing changed.
		public bool UpdateTable(string tableName, ref SqlDataAdapter ad, ref DataSet ds)
		{
			try
			{
				if (ds != null) ad.Update(ds, tableName);
				return true;
			}
			catch (Exception e)
			{
				sErrorMsg = e.Message;
				return false;
			}
		}

		public bool ExecuteScalarNumRec(string sql, ref int nResult)
		{
			try
			{
				SqlCommand cmd = new SqlCommand(sql, GetConnection);
				// A query that returns no row gives null, which converts to 0. A NULL value
				// throws, so the method returns false.
				nResult = Convert.ToInt32(cmd.ExecuteScalar());
				return true;
			}
			catch (Exception e)
			{
				sErrorMsg = e.Message;
				return false;
			}
		}
	}
}
