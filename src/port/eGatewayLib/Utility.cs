using System;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// Conversions used by the SQL classes.
    /// </summary>
    public class Utility
    {
        public static DateTime ConvertStrToDateTime(string sDate)
        {
            // Parses with the current culture; null gives DateTime.MinValue, and other unreadable
            // text throws.
            return Convert.ToDateTime(sDate);
        }
    }
}
