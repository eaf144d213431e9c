using System;
using System.Configuration;

namespace SolvoRio.SyriTia.Report.Voucher_Management
{
    /// <summary>
    /// Chargeable storage days of a container, the rule of the storage voucher listing:
    /// nothing within the free days (MT, LadenImport, LadenExport); past them an empty or an export
    /// container pays every day, an import container (or one of no ship type) the days past its free days.
    /// </summary>
    public class AutoAssignChargesDay
    {
        private string sStatus = "";
        private string sShipType = "";
        private int iCountDay = 0;

        public AutoAssignChargesDay(string strscn, string size, string status, int icountDay, string cyno, string strtype)
        {
            // Status is trimmed and upper-cased, so " mt" counts as MT. The ship type is compared
            // as given, and only "E" means export.
            sStatus = status.Trim().ToUpper();
            sShipType = strtype;
            iCountDay = icountDay;
        }

        public int AssignDays()
        {
            int iFree;

            // A missing setting converts to 0 free days; a non-numeric one throws FormatException.
            if (sStatus == "MT") iFree = Convert.ToInt16(ConfigurationSettings.AppSettings["MT"]);
            else if (sShipType == "E") iFree = Convert.ToInt16(ConfigurationSettings.AppSettings["LadenExport"]);
            else iFree = Convert.ToInt16(ConfigurationSettings.AppSettings["LadenImport"]);

            // Example with 3 free days: 3 counted days give 0. 10 days give 10 for MT or export,
            // and 7 otherwise.
            if (iCountDay - iFree <= 0) return 0;
            if (sStatus == "MT" || sShipType == "E") return iCountDay;
            return iCountDay - iFree;
        }
    }
}
