/*
 * Wraps the rptTHC Crystal Reports report so a report source can cache it. Each call to
 * CreateReport builds a new report instance and passes on this component's Site.
 */
namespace SolvoRio.SyriTia.Voucher.Report1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedrptTHC : Component, ICachedReport
    {
        public CachedrptTHC()
        {
        }

        /// <summary>
        /// Fixed at true. Like the other two setters here, this setter discards any value assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false, so the cached report does not share database logon information.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the library's default cache timeout; assigning a different value has no effect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            ReportDocument document = new rptTHC();
            document.Site = this.Site;
            return document;
        }

        /// <summary>
        /// Returning null supplies no custom key for this request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
