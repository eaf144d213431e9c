// Stand-in for CrystalDecisions.Shared: RequestContext (a cache key request), ExportOptions (named only as a toolbox
// bitmap type) and OpenReportMethod (how ReportDocument.Load opens a file).
namespace CrystalDecisions.Shared
{
    public class RequestContext
    {
    }

    public class ExportOptions
    {
    }

    public enum OpenReportMethod
    {
        OpenReportByTempCopy
    }
}
