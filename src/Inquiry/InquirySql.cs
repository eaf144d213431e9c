/*
 * Counts one SCN's container moves by size and status, one grouped query per public method, each
 * into a named table of dsUser. Each public method picks a table name and a move condition.
 * OpenWicTranship, OpenWicMoveVessel and OpenWicRestowVessel build SUM columns with SizeCount and
 * pass them to OpenWicCount. OpenWicCount joins WIC to wicdishdr and fills the table through
 * OpenTable. Calling a method again with the same table name clears that table and refills it.
 */
using System;
using System.Data;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Inquiry
{
	/// <summary>
	/// Container counts of an SCN from the work instructions (WIC, one row a container move;
	/// wicdishdr, the crane of each work instruction). Berth counts are moves by the terminal's
	/// cranes, the Vessel counts moves by the ship's crane (craneno 'SC').
	/// </summary>
	public class InquirySql : SqlBaseLib
	{
		/// <summary>
		/// All queries fill this one DataSet, so earlier tables stay beside new ones and callers
		/// read them by name, e.g. dsUser.Tables["WICDISCHVESSEL"].
		/// </summary>
		public DataSet dsUser = new DataSet();

		public InquirySql()
		{
		}

		/// <summary>
		/// Gives three comma-led columns for sizes 20, 40 and 45, e.g. sName "mt" gives mt20, mt40,
		/// mt45; a move of any other size is counted in none.
		/// </summary>
		private string SizeCount(string sCond, string sName)
		{
			return ", SUM(CASE WHEN " + sCond + " AND w.size='20' THEN 1 ELSE 0 END) AS " + sName + "20" +
				", SUM(CASE WHEN " + sCond + " AND w.size='40' THEN 1 ELSE 0 END) AS " + sName + "40" +
				", SUM(CASE WHEN " + sCond + " AND w.size='45' THEN 1 ELSE 0 END) AS " + sName + "45";
		}

		/// <summary>
		/// sFilter follows sCond with no separator, so a non-empty filter must start with its own
		/// operator, such as " AND ...". Grouping by scn gives at most one row, and none when no
		/// move matches. On failure it returns false and the message is in GetErrorMsg.
		/// </summary>
		private bool OpenWicCount(string sTable, string sCols, string scn, string sCond, string sFilter)
		{
			string sql = "SELECT w.scn" + sCols + " FROM WIC w INNER JOIN wicdishdr wh ON w.scn=wh.scn AND w.refno=wh.refno " +
				"WHERE w.scn='" + scn.Replace("'", "''") + "' AND " + sCond + sFilter + " GROUP BY w.scn";
			return base.OpenTable(sTable, sql, ref dsUser);
		}

		/// <summary>
		/// Every status other than MT falls in the fcl columns here, LCL included.
		/// </summary>
		private bool OpenWicTranship(string sTable, string scn, string sCrane, string sFilter)
		{
			string sCols = SizeCount("w.status='MT'", "mt") + SizeCount("w.status<>'MT'", "fcl");
			return OpenWicCount(sTable, sCols, scn, "w.transhipment='1' AND " + sCrane, sFilter);
		}

		/// <summary>
		/// Only non-transhipment moves by the ship's crane; a status other than MT, FCL or LCL is
		/// counted nowhere.
		/// </summary>
		private bool OpenWicMoveVessel(string sTable, string scn, string sFilter)
		{
			string sCols = SizeCount("w.status='MT'", "mt") + SizeCount("w.status='FCL'", "fcl") + SizeCount("w.status='LCL'", "lcl");
			return OpenWicCount(sTable, sCols, scn, "(w.transhipment IS NULL OR w.transhipment='0') AND wh.craneno='SC'", sFilter);
		}

		/// <summary>
		/// Export and import pass the same condition and differ only in table name, so any split
		/// between them has to come from sFilter; a NULL craneno counts as a terminal crane.
		/// </summary>
		public bool OpenWicTranshipExpNoSplit(string scn, string sFilter)
		{
			return OpenWicTranship("WICTRANSHIPEXP", scn, "(wh.craneno IS NULL OR wh.craneno<>'SC')", sFilter);
		}

		public bool OpenWicTranshipImpNoSplit(string scn, string sFilter)
		{
			return OpenWicTranship("WICTRANSHIPIMP", scn, "(wh.craneno IS NULL OR wh.craneno<>'SC')", sFilter);
		}

		public bool OpenWicTranshipExpVesselNoSplit(string scn, string sFilter)
		{
			return OpenWicTranship("WICTRANSHIPEXPVESSEL", scn, "wh.craneno='SC'", sFilter);
		}

		public bool OpenWicTranshipImpVesselNoSplit(string scn, string sFilter)
		{
			return OpenWicTranship("WICTRANSHIPIMPVESSEL", scn, "wh.craneno='SC'", sFilter);
		}

		/// <summary>
		/// As with transhipment, discharge and loading differ only in table name.
		/// </summary>
		public bool OpenWicDischargeVesselNoSplit(string scn, string sFilter)
		{
			return OpenWicMoveVessel("WICDISCHVESSEL", scn, sFilter);
		}

		public bool OpenWicLoadingVesselNoSplit(string scn, string sFilter)
		{
			return OpenWicMoveVessel("WICLOADINGVESSEL", scn, sFilter);
		}

		/// <summary>
		/// A move flagged in more than one restow column is counted in each; there is no
		/// transhipment condition.
		/// </summary>
		public bool OpenWicRestowVessel(string scn, string sFilter)
		{
			string sCols = SizeCount("w.restowV='1'", "k") + SizeCount("w.restowB='1'", "d") + SizeCount("w.restowY='1'", "y");
			return OpenWicCount("WICRESTOREVESSEL", sCols, scn, "wh.craneno='SC'", sFilter);
		}
	}
}
