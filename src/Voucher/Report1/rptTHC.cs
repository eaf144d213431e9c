/*
 * Declares the typed report class for the THC voucher layout, embedded as
 * SolvoRio.SyriTia.Voucher.Report1.rptTHC.rpt. Each override returns a fixed value, and its setter
 * ignores what it is given.
 */
namespace SolvoRio.SyriTia.Voucher.Report1
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;

    public class rptTHC : ReportClass
    {
        public rptTHC()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "rptTHC.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                return "SolvoRio.SyriTia.Voucher.Report1.rptTHC.rpt";
            }
            set
            {
            }
        }
    }
}
