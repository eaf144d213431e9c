/*
 * Looks the user id up once, in the constructor, through LocationSql's StvStaff query and keeps
 * only whether a row came back. Access_cm answers from that flag for every action, and
 * InsertUserLogWithAction_cm adds a UserLog row over the same LocationSql connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.AccessRight.Access;
using SolvoRio.SyriTia.ContainerCY;

namespace SolvoRio.AccessRight
{
	/// <summary>
	/// The signed-in user (the UserPass row of the user id), the rights and the user log.
	/// </summary>
	public class Security
	{
		public UserDetails UserDetails_cv = new UserDetails();
		private LocationSql sql = new LocationSql();
		private bool bUserFound = false;

		public Security(string sUserId)
		{
			UserDetails_cv.userid = sUserId;
			// Doubling each apostrophe keeps the id inside the quoted literal, so ab'c becomes
			// 'ab''c'. A null id throws at Replace before any query runs.
			if (sql.OpenStvStaff("userid = '" + sUserId.Replace("'", "''") + "'"))
				bUserFound = sql.dsUser.Tables["StvStaff"].Rows.Count > 0;
		}

		public bool Access_cm(AuthorisedUserAction_Enum action)
		{
			return bUserFound;
		}

		public void InsertUserLogWithAction_cm(string formText, string detail)
		{
			SqlCommand cmd = new SqlCommand("INSERT INTO UserLog (userid, date, module, activity) VALUES (@userid, @date, @module, @activity)", sql.GetConnection);
			cmd.Parameters.Add("@userid", SqlDbType.NVarChar).Value = UserDetails_cv.userid;
			cmd.Parameters.Add("@date", SqlDbType.DateTime).Value = DateTime.Now;
			cmd.Parameters.Add("@module", SqlDbType.NVarChar).Value = formText;
			cmd.Parameters.Add("@activity", SqlDbType.NVarChar).Value = detail;
			cmd.ExecuteNonQuery();
		}
	}
}
