/*
 * Holds three separate process-wide StorageSql instances, created once on first use and shared by
 * every caller.
 */
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.SqlClass
{
    public class StorageSqlObj
    {
        public static StorageSql MainSQLObj = new StorageSql();
        public static StorageSql RefSQLObj = new StorageSql();
        public static StorageSql GatewaySQLObj = new StorageSql();
    }
}
