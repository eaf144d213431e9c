// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportClass and Section: the base of a report class compiled into
// the program (the resource names say which report it is; no layout is read), with its sections by index.
using System.Collections.Generic;
using System.IO;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass : ReportDocument
    {
        private ReportDefinition reportDefinition = new ReportDefinition();

        public virtual string ResourceName { get { return ""; } set { } }

        public virtual bool NewGenerator { get { return true; } set { } }

        public virtual string FullResourceName { get { return ""; } set { } }

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        internal override string ReportName
        {
            get { return Path.GetFileNameWithoutExtension(ResourceName); }
        }
    }

    // The report's layout: only its sections, made as they are asked for.
    public class ReportDefinition
    {
        private Sections sections = new Sections();

        public Sections Sections
        {
            get { return sections; }
        }
    }

    public class Sections
    {
        private List<Section> list = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (list.Count <= index) list.Add(new Section());
                return list[index];
            }
        }
    }

    public class Section
    {
    }
}
