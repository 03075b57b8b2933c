// Stand-in for the Crystal Reports runtime (CrystalDecisions.ReportSource): the interface the
// generated Cached* report components implement. Nothing here caches reports.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.ReportSource {
    public interface ICachedReport {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants {
        /// <summary>The stand-in's default cache lifetime (nothing reads it).</summary>
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
    }
}
