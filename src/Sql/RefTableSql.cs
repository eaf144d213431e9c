/*
 * Reads reference lists from the database named by RefDatabase and issues THC voucher running
 * numbers. The constructor points the connection at that database, and every query also qualifies
 * its tables with that database name. Callers must pass a non-null DataSet, because a DataSet that
 * OpenTable creates stays local to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Sql
{
	/// <summary>
	/// Reference tables (setting RefDatabase): THC voucher running number, document ids, container status and agents.
	/// </summary>
	public class RefTableSql : SqlBaseLib
	{
		public static string pub_Userid = ConfigurationSettings.AppSettings["UserId"];
		private string sRefTbl = ConfigurationSettings.AppSettings["RefDatabase"];

		/// <summary>
		/// The name is only stored until GetConnection opens, and it then becomes the Initial
		/// Catalog.
		/// </summary>
		public RefTableSql() : base()
		{
			ChangeDatabaseName(sRefTbl);
		}

		/// <summary>
		/// The increment and the read run in one transaction, so the new number is returned; for
		/// example, 1041 becomes 1042 and "1042" comes back. On failure sRunno is unchanged.
		/// </summary>
		public bool GetServRunno(ref string sRunno)
		{
			try
			{
				SqlCommand cmd = new SqlCommand("BEGIN TRAN; UPDATE " + sRefTbl + ".dbo.RunningNo SET voucherNo = voucherNo + 1; " +
					"SELECT voucherNo FROM " + sRefTbl + ".dbo.RunningNo; COMMIT", GetConnection);
				sRunno = cmd.ExecuteScalar().ToString();
				return true;
			}
			catch (Exception e)
			{
				SetErrorMsg = e.Message;
				return false;
			}
		}

		public bool OpenDocId(DataSet ds)
		{
			return OpenTable("DocId", "SELECT DocId, Description FROM " + sRefTbl + ".dbo.DocId", ref ds);
		}

		public bool OpenContainerSts(DataSet ds)
		{
			return OpenTable("ContStatus", "SELECT Code FROM " + sRefTbl + ".dbo.ContainerStatus", ref ds);
		}

		public bool OpenContAgent(DataSet ds)
		{
			return OpenTable("ContAgent", "SELECT trader_code AS code, trader_name AS name FROM " + sRefTbl +
				".dbo.REF_TRADER_PROFILE WHERE container_agent = '1'", ref ds);
		}
	}
}
