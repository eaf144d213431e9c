using System;
using System.Data;
using SolvoRio.StdRef.InterUtility;

namespace SolvoRio.SyriTia.Utilities
{
	/// <summary>
	/// Lookup of the code and name of the first table of ds.
	/// </summary>
	public class LookUpFrm : frmLookup
	{
		public DataSet ds = null;

		public bool bSelected { get { return bSelect; } }
		public string GetCode { get { return bSelect ? sSelected[0] : ""; } }
		public string GetName { get { return bSelect ? sSelected[1] : ""; } }

		protected override void OnLoad(EventArgs e)
		{
			// Only columns code and name of the first table are listed; with no DataSet or no
			// tables the list stays empty.
			if (ds != null && ds.Tables.Count > 0) FillList("Lookup", ds.Tables[0], "", "code,name", "Code,Name", "100,250", "");
			base.OnLoad(e);
		}
	}
}
