using System.Configuration;

namespace SolvoRio.SyriTia.Sql
{
	/// <summary>
	/// ContainerCY.LocationSql on the eGateway database (setting DBFeGateway).
	/// </summary>
	public class LocationSql : SolvoRio.SyriTia.ContainerCY.LocationSql
	{
		public LocationSql() : base()
		{
			// The base class's queries then run in the database named by the DBFeGateway setting.
			ChangeDatabaseName(ConfigurationSettings.AppSettings["DBFeGateway"]);
		}
	}
}
