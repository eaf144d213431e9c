/*
 * Wraps one report layout, kept as an embedded resource, in a typed report class, and adds a
 * component that hands that report to a report cache. The report class names its resource and
 * exposes each layout section by a fixed position in the loaded definition. The cache component
 * sets the caching policy and builds a fresh report on each CreateReport call, passing on its own
 * Site. Neither class stores anything that is assigned to its properties, so the getters alone fix
 * every setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace SolvoRio.SyriTia.Voucher.Report1
{
    /// <summary>
    /// Summary description for rptStorageVoucher.
    /// </summary>
    public class rptStorageVoucher : ReportClass
    {
        public rptStorageVoucher () {}
        /// <summary>
        /// The file name the layout is loaded from; the setter discards any value, so callers
        /// cannot point this class at another layout.
        /// </summary>
        public override string ResourceName
        {
            get { return "rptStorageVoucher.rpt"; }
            set {} 
        }
        
        public override bool NewGenerator { get { return true; } set { } }

        /// <summary>
        /// Namespace-qualified form of ResourceName; both getters have to change together if the
        /// layout file or namespace is renamed.
        /// </summary>
        public override string FullResourceName { get { return "SolvoRio.SyriTia.Voucher.Report1.rptStorageVoucher.rpt"; } set { } }

        
        #region Auto-generated code to show Sections
        /// <summary>
        /// Each section property reads a fixed index, and the names do not follow index order:
        /// Section10 is index 2 and Section4 is index 11. The layout must hold at least 13
        /// sections, since Section5 reads index 12. The attributes hide these properties from the
        /// property grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get{return this.ReportDefinition.Sections[0];}
        }

      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get{return this.ReportDefinition.Sections[1];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section10
        {
            get{return this.ReportDefinition.Sections[2];}
        }
        
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section12
        {
            get{return this.ReportDefinition.Sections[3];}
        }
        
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section11
        {
            get{return this.ReportDefinition.Sections[4];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section8
        {
            get{return this.ReportDefinition.Sections[5];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get{return this.ReportDefinition.Sections[6];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section9
        {
            get{return this.ReportDefinition.Sections[7];}
        }
        
      
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section14
        {
            get{return this.ReportDefinition.Sections[8];}
        }
        
       
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section13
        {
            get{return this.ReportDefinition.Sections[9];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section15
        {
            get{return this.ReportDefinition.Sections[10];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get{return this.ReportDefinition.Sections[11];}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get{return this.ReportDefinition.Sections[12];}
        }
        #endregion
        
    }
    
    /// <summary>
    /// Gives the cache a fixed policy and a factory for rptStorageVoucher; the toolbox image is
    /// read as a resource named report.bmp from the assembly of the ExportOptions type.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    
    public class CachedrptStorageVoucher : Component, ICachedReport
    {
        public CachedrptStorageVoucher ()
        {}
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Caching is always allowed, whatever is assigned.
            get{return true;}
            set{}
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get{return false;}
            set{}
        }
        
        
           
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        { 
            // Uses the library's default timeout constant rather than a value of its own.
            get{ return CachedReportConstants.DEFAULT_TIMEOUT;}
            set{}
        }
        
        public virtual ReportDocument CreateReport()
        {
            // A new report object is built on every call, so cached copies never share one
            // instance; copying Site lets the report reach the services of whatever container
            // hosts this component.
            rptStorageVoucher rpt = new rptStorageVoucher();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            
            // The default key is the rpt filename.
            
            return key;
        }
    }
}
