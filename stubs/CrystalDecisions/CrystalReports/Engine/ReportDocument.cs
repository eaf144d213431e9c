// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument: no .rpt layout is read.
// The document keeps its data source and formula field texts; PrintToPrinter writes them as one plain-text page
// into the folder named by the environment variable SYRITIA_REPORTS, else the folder "reports" beside the program.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private DataDefinition dataDefinition = new DataDefinition();
        private string sFileName = "Report";
        internal DataSet dsData = new DataSet();

        public DataDefinition DataDefinition
        {
            get { return dataDefinition; }
        }

        internal virtual string ReportName
        {
            get { return sFileName; }
        }

        public void Load(string filename, OpenReportMethod openMethod)
        {
            sFileName = Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
        }

        public void SetDataSource(DataSet dataSet)
        {
            dsData = dataSet;
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string sFolder = Environment.GetEnvironmentVariable("SYRITIA_REPORTS");
            if (string.IsNullOrEmpty(sFolder)) sFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports");
            Directory.CreateDirectory(sFolder);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ReportName);
            foreach (KeyValuePair<string, FormulaField> kv in dataDefinition.FormulaFields.fields)
                sb.AppendLine(kv.Key + " = " + kv.Value.Text);
            foreach (DataTable dt in dsData.Tables)
            {
                sb.AppendLine();
                sb.AppendLine("[" + dt.TableName + "]");
                List<string> cells = new List<string>();
                foreach (DataColumn dc in dt.Columns) cells.Add(dc.ColumnName);
                sb.AppendLine(string.Join("\t", cells.ToArray()));
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted) continue;
                    cells.Clear();
                    foreach (object o in dr.ItemArray) cells.Add(Convert.ToString(o));
                    sb.AppendLine(string.Join("\t", cells.ToArray()));
                }
            }
            string sFile = ReportName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".txt";
            File.WriteAllText(Path.Combine(sFolder, sFile), sb.ToString());
        }
    }

    // The report's data definition: its formula fields.
    public class DataDefinition
    {
        private FormulaFields formulaFields = new FormulaFields();

        public FormulaFields FormulaFields
        {
            get { return formulaFields; }
        }
    }

    // Formula fields by name; with no layout to list them, a field is made the first time it is named.
    public class FormulaFields
    {
        internal SortedDictionary<string, FormulaField> fields = new SortedDictionary<string, FormulaField>();

        public FormulaField this[string name]
        {
            get
            {
                if (!fields.ContainsKey(name)) fields[name] = new FormulaField();
                return fields[name];
            }
        }
    }

    public class FormulaField
    {
        private string sText = "";

        public string Text
        {
            get { return sText; }
            set { sText = value; }
        }
    }
}
