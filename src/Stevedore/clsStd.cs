/*
 * Static helpers for Windows Forms screens built on UltraGrid, plus a running-number counter kept
 * in a JobNo table and time arithmetic in clsLCBFunc. LoadCbFilter fills a combo with band-0
 * column captions, and SearchGrid and EvalField later map the chosen caption back to a column key.
 * SearchGrid walks rows through MatchText and Match to find the next cell containing the text,
 * wrapping to the top. GetAutoNo reads the current counter with GetRowObj, builds the next number
 * and writes it back through ExecuteWithTransaction on the SqlBaseLib connection. In clsLCBFunc,
 * ChangeTime turns a 12-hour time text into "HH:MM", GetDelay measures a span as hours plus
 * minutes/100, and the remaining methods build on that result.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using SolvoRio.StdRef.InterUtility;
using SolvoRio.MSSqlConnect;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.SyriTia.Stevedore
{
    public class clsStd
    {
        public clsStd() { }

        #region General Function for Form Controls

        /// <summary>
        /// Only band 0 is read, and captions rather than keys go into the combo, so MatchText and
        /// EvalField must look the key up again by caption.
        /// </summary>
        public static void LoadCbFilter(ref ComboBox cb, UltraGrid myGrid)
        {
            cb.Items.Clear();
            foreach (UltraGridBand band in myGrid.DisplayLayout.Bands)
            {
                if (band.Index == 0)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        // Boolean and hidden columns are left out, so a search can never be
                        // limited to them.
                        if (column.DataType.Equals(typeof(System.Boolean)) == false
                            && column.Hidden == false)
                        {
                            // DataType.ToString() gives the full type name, so only columns whose
                            // type name contains "System" (for example System.String or
                            // System.DateTime) are offered.
                            if (column.DataType.ToString().IndexOf("System") != -1)
                                cb.Items.Add(column.Header.Caption);
                        }
                    }
                    // Preselecting the first entry means a filled combo never has SelectedIndex
                    // -1, which is the case MatchText treats as "search all columns".
                    if (cb.Items.Count > 0) cb.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// The title carries the current date; the body shows message, source and stack trace on
        /// separate lines.
        /// </summary>
        public static void ShowExeptionErr(System.Exception err)
        {
            MessageBox.Show("Error message => " + err.Message + "\n"
                            + "Error source => " + err.Source.ToString() + "\n"
                            + "Error Trace => " + err.StackTrace, "Exeption Err. Date: " + System.DateTime.Now.ToLongDateString());
        }

        /// <summary>
        /// Same box as the other overload, with ErrorNo appended to the title.
        /// </summary>
        public static void ShowExeptionErr(System.Exception err,string ErrorNo)
        {
            MessageBox.Show("Error message => " + err.Message + "\n"
                            + "Error source => " + err.Source.ToString() + "\n"
                            + "Error Trace => " + err.StackTrace, "Exeption Err. Date: " + System.DateTime.Now.ToLongDateString() +
                            " Error No :" + ErrorNo);
        }

        /// <summary>
        /// Hides every band-0 column from index x to the end; an x at or beyond the column count
        /// hides nothing.
        /// </summary>
        public static void HideUGCol(int x, InitializeLayoutEventArgs e)
        {
            for (int i = x; i < e.Layout.Bands[0].Columns.Count; i++) e.Layout.Bands[0].Columns[i].Hidden = true;
        }
        public static void HideUGCol(int x, int BandNo, InitializeLayoutEventArgs e)
        {
            for (int i = x; i < e.Layout.Bands[BandNo].Columns.Count; i++) e.Layout.Bands[BandNo].Columns[i].Hidden = true;
        }
        /// <summary>
        /// Finds the next row after the active row with a cell containing SearchText, wrapping to
        /// the first row if needed; on a match it activates the row and the matched cell and
        /// selects the row, otherwise it shows a not-found box.
        /// </summary>
        public static void SearchGrid( ref UltraGrid ugRef, ComboBox cbField, string SearchText)
        {
            UltraGridRow aRow;
            UltraGridColumn aColumn = null;

            aRow = ugRef.ActiveRow;

            // The previous hit is deselected so only the new match stays selected.
            if (aRow != null && aRow.Selected) aRow.Selected = false;
            // With no active row the search starts from the first row, but because the loop
            // advances before testing, the first row is only checked in the wrap pass.
            if (aRow == null) aRow = ugRef.GetRow(ChildRow.First);

            while (aRow != null)
            {
                // Moving to the next sibling before matching skips the active row itself; with row
                // 3 active, rows 4, 5 and onward are tested. At the end GetSibling returns null,
                // MatchText returns false for it, and the loop stops.
                aRow = aRow.GetSibling(SiblingRow.Next);
                if (MatchText(aRow, cbField, SearchText, ref ugRef, ref aColumn,false))
                {
                    ugRef.ActiveRow = aRow;
                    // aColumn is filled by MatchText through ref with the column that matched.
                    if (aColumn != null)
                    {
                        ugRef.ActiveCell = aRow.Cells[aColumn.Key];
                        aRow.Selected = true;
                    }
                    return;
                }
            }

            // Wrap pass from the top to the last row, which also covers the rows before and
            // including the starting row.
            aRow = ugRef.GetRow(ChildRow.First);
            while (aRow != null )
            {
                if (MatchText(aRow, cbField, SearchText, ref ugRef, ref aColumn,false))
                {
                    ugRef.ActiveRow = aRow;
                    if (aColumn != null)
                    {
                        ugRef.ActiveCell = aRow.Cells[aColumn.Key];
                        aRow.Selected = true;
                    }

                    return;
                }
                aRow = aRow.GetSibling(SiblingRow.Next);
            }

            MessageBox.Show("Already searched all the records. The search item '" + SearchText + "' was not found."
                , "Listing", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
        }

        /// <summary>
        /// Same search as the overload above; lSearchAll set to true makes MatchText test every
        /// column whatever the combo shows.
        /// </summary>
        public static void SearchGrid( ref UltraGrid ugRef, ComboBox cbField, string SearchText, bool lSearchAll)
        {
            UltraGridRow aRow;
            UltraGridColumn aColumn = null;

            aRow = ugRef.ActiveRow;

            if (aRow != null && aRow.Selected) aRow.Selected = false;
            if (aRow == null) aRow = ugRef.GetRow(ChildRow.First);

            while (aRow != null)
            {
                aRow = aRow.GetSibling(SiblingRow.Next);
                if (MatchText(aRow, cbField, SearchText, ref ugRef, ref aColumn, lSearchAll))
                {
                    ugRef.ActiveRow = aRow;
                    if (aColumn != null)
                    {
                        ugRef.ActiveCell = aRow.Cells[aColumn.Key];
                        aRow.Selected = true;
                    }
                    return;
                }
            }

            aRow = ugRef.GetRow(ChildRow.First);
            while (aRow != null )
            {
                if (MatchText(aRow, cbField, SearchText, ref ugRef, ref aColumn, lSearchAll))
                {
                    ugRef.ActiveRow = aRow;
                    if (aColumn != null)
                    {
                        ugRef.ActiveCell = aRow.Cells[aColumn.Key];
                        aRow.Selected = true;
                    }

                    return;
                }
                aRow = aRow.GetSibling(SiblingRow.Next);
            }

            MessageBox.Show("Already searched all the records. The search item '" + SearchText + "' was not found."
                , "Listing", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
        }

        /// <summary>
        /// Substring test: when lMatchCase is false both strings are upper-cased first. For "AB" in
        /// "XABY" the window runs i = 0..2 and matches at i = 1. An empty userString matches any
        /// cellValue, because the empty window at i = 0 equals it, or, for an empty cellValue, the
        /// equal-length branch compares two empty strings.
        /// </summary>
        static bool Match(string userString, string cellValue, bool lMatchCase)
        {
            if (lMatchCase == false)
            {
                userString = userString.ToUpper();
                cellValue = cellValue.ToUpper();
            }
            if (userString.Length > cellValue.Length)
            {
                return false;
            }
            else if (userString.Length == cellValue.Length)
            {
                if (userString == cellValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                for (int i = 0; i <= (cellValue.Length - userString.Length); i++)
                {
                    if (userString == cellValue.Substring(i, userString.Length))
                    {
                        return true;
                    }
                }
                return false;
            }
        } 

        /// <summary>
        /// Resolves which band-0 column(s) to test for one row and reports the matching column back
        /// through m_oColumn; a null row returns false.
        /// </summary>
        private static bool MatchText(UltraGridRow oRow, ComboBox cbField, string SearchText, ref UltraGrid ugRef, ref UltraGridColumn m_oColumn,bool lSearchAll)
        {
            string cFldName;
            int i;

            if (oRow == null) return false;

            // No combo selection yields "*", which normally is no column key and so leads to the
            // all-columns branch below.
            if (cbField.SelectedIndex == -1) cFldName = "*";
            else
            {
                cFldName = cbField.Text;
                // Finds the key whose caption equals the trimmed combo text; if none matches, the
                // raw combo text is kept and used as a key only if such a key exists.
                for (i=0; i < ugRef.DisplayLayout.Bands[0].Columns.Count;i++)
                {
                    if (ugRef.DisplayLayout.Bands[0].Columns[i].Header.Caption == cbField.Text.Trim())
                    {
                        cFldName = ugRef.DisplayLayout.Bands[0].Columns[i].Key;
                        break;
                    }
                }
            }

            // All columns are searched when the resolved name is not a band-0 key, or whenever
            // lSearchAll is true.
            bool lAll = true;
            if (ugRef.DisplayLayout.Bands[0].Columns.Exists(cFldName)) lAll = false;
            if (lSearchAll) lAll = true;

            if (lAll)
            {
                foreach (UltraGridColumn oUltraGridColumn in ugRef.DisplayLayout.Bands[0].Columns)
                {
                    // Null cell values are skipped; other values are compared through their
                    // ToString() text, case-insensitively because both sides are upper-cased.
                    if (oRow.Cells[oUltraGridColumn.Key].Value != null)
                    {
                        if (Match(SearchText.ToUpper(), oRow.Cells[oUltraGridColumn.Key].Value.ToString().ToUpper(), false))
                        {
                            m_oColumn = oUltraGridColumn;
                            return true;
                        }
                    }
                }
            }
            else
            {
                UltraGridColumn oUltraGridColumn = ugRef.DisplayLayout.Bands[0].Columns[cFldName];
                if (oRow.Cells[oUltraGridColumn.Key].Value != null)
                {
                    if (Match(SearchText.ToUpper(), oRow.Cells[oUltraGridColumn.Key].Value.ToString().ToUpper(), false))
                    {
                        m_oColumn = oUltraGridColumn;
                        return true;
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Returns the band-0 key for the caption chosen in cb, "" when nothing is selected, or the
        /// combo text itself when no caption matches.
        /// </summary>
        public static string EvalField(ComboBox cb, UltraGrid ug,ref bool lBool)
        {
            string cFld;

            if (cb.SelectedIndex == -1) cFld = "";
            else
            {
                cFld = cb.Text;
                for (int i = 0;  i < ug.DisplayLayout.Bands[0].Columns.Count; i++)
                {
                    if (ug.DisplayLayout.Bands[0].Columns[i].Header.Caption == cb.Text.Trim())
                    {
                        string tKey = ug.DisplayLayout.Bands[0].Columns[i].Key;
                        // lBool is only ever set to true, when the key contains "DATE" in upper
                        // case, so the caller must start it at false.
                        if (tKey.IndexOf("DATE") != -1) lBool = true;
                        cFld = tKey;
                        break;
                    }
                }
            }
            return cFld;
        }

        /// <summary>
        /// Sets Enabled only on the panel's direct child controls, in collection order.
        /// </summary>
        public static void EnableControl(bool bEnable, ref Panel myPanel)
        {
            for (int i = 0; i < myPanel.Controls.Count; i++)
            {
                myPanel.Controls[i].Enabled = bEnable;
            }
        }

        #endregion

        /// <summary>
        /// Returns the trimmed cFldReturn value only when the filter selects exactly one row; zero
        /// or several matches give "".
        /// </summary>
        public static string DispDesc(DataTable myDt, string cFilter, string cFldReturn)
        {
            string cDesc = "";
            DataRow[] oTran = myDt.Select(cFilter);

            if (oTran.Length == 1) cDesc = oTran[0][cFldReturn].ToString().Trim();
            else cDesc = "";

            return cDesc;
        }

        #region General function for DataBase and SQL Command
        /// <summary>
        /// Shows frmLookup modally and returns the first selected value when bSelect is set,
        /// otherwise "". Any exception is shown in a message box with the fixed prefix and also
        /// yields "".
        /// </summary>
        public static string Lookup( string cTitle, DataTable myDt, string cFilter, string Fld, 
                                    string FldName, string FldWidth, string cFormat )
        {
            string sel = "";
            try
            {
                frmLookup oLookUpForm = new frmLookup();
                oLookUpForm.FillList("Lookup - " + cTitle, myDt, cFilter, Fld, FldName, FldWidth, cFormat);

                oLookUpForm.ShowDialog();

                if (oLookUpForm.bSelect == true)
                {
                    sel = oLookUpForm.sSelected[0];
                }
               
                return sel;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnLookConsignee_Click : " + ex.Message);
                sel = "";
                return sel;
            }
        }
        #endregion

        #region General function about Microsoft Frame Work
        /// <summary>
        /// Forms are matched by Name. If a child of that name is already open it is activated and
        /// the caller's childForm is set to null, so the caller can tell no new form was shown;
        /// otherwise childForm becomes a child of parent and is shown.
        /// </summary>
        public static void OpenMDILayer1(Form parent, ref Form childForm)
        {
            Form existingForm;

            Form[] childForms = parent.MdiChildren;

            for (int i = 0; i < childForms.Length; i++)
            {
                existingForm = childForms[i];
                if (existingForm.Name == childForm.Name)
                {
                    existingForm.Activate();
                    childForm = null;
                    return;
                }
            }
            childForm.MdiParent = parent;
            childForm.Show();
        }
        /// <summary>
        /// Same as OpenMDILayer1, but parent is itself an MDI child, so the search and the new form
        /// use parent.MdiParent, which must not be null.
        /// </summary>
        public static void OpenMDILayer2(Form parent, ref Form childForm)
        {
            Form existingForm;
            Form[] childForms = parent.MdiParent.MdiChildren;

            for (int i = 0; i < childForms.Length; i++)
            {
                existingForm = childForms[i];
                if (existingForm.Name == childForm.Name)
                {
                    existingForm.Activate();
                    childForm = null;
                    return;
                }
            }
            childForm.MdiParent = parent.MdiParent;
            childForm.Show();
        }
        /// <summary>
        /// Two levels up: parent.MdiParent.MdiParent is the container and must exist.
        /// </summary>
        public static void OpenMDILayer3(Form parent, ref Form childForm)
        {
            Form existingForm;
            Form[] childForms = parent.MdiParent.MdiParent.MdiChildren;

            for (int i = 0; i < childForms.Length; i++)
            {
                existingForm = childForms[i];
                if (existingForm.Name == childForm.Name)
                {
                    existingForm.Activate();
                    childForm = null;
                    return;
                }
            }
            childForm.MdiParent = parent.MdiParent.MdiParent;
            childForm.Show();
        }
        #endregion

        #region Auto Number
        /// <summary>
        /// Builds the next number for a prefix and apply date as prefix + date + counter
        /// left-padded to four digits. A stored counter of 41 gives 42 and "…0042"; 9999 gives
        /// 10000 with no padding; no stored row gives cType + applyDate + "0001". With UpdMethod
        /// "1" the new counter is saved, and "" is returned if that save fails. Any other
        /// UpdMethod, "2" included, only computes the number.
        /// </summary>
        public static string GetAutoNo(SqlBaseLib sql, string cType, string applyDate, string UpdMethod, int lengthNo)
        {
          
            object[] myRec = new object[] { };
            string sAutoNo = "";
            bool lFound = false;
            int newAccNo = 0;
            string cRun, cBreakCode;
            
            cRun = "";
            cBreakCode = "";

            SqlConnection conn = sql.GetConnection;

            // The record is read with Select *, so myRec[0], [1] and [2] are used as prefix, date
            // and counter by column position. When no row exists, or the read fails, myRec stays
            // the empty array.
            if (GetRowObj("JobNo", " Where Prefix = '" + QuoteSql(cType) + "' and apply_date = '" + QuoteSql(applyDate) + "' ", conn, ref myRec)) lFound = true;

            if (!lFound)
            {
                if (myRec.Length == 0)
                {
                    newAccNo = 1;
                    sAutoNo = cType + applyDate + "000" + newAccNo.ToString().Trim();
                }
            }
            else if (lFound)
            {
                // A counter text that is not a number makes Convert.ToInt32 throw out of this
                // method.
                if (System.Convert.ToInt32(myRec[2].ToString().Trim()) > 0)
                {
                    newAccNo = System.Convert.ToInt32(myRec[2].ToString().Trim()) + 1;
                    string sMax = System.Convert.ToString(newAccNo);
                    if (sMax.Length == 1) sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "000" + newAccNo.ToString().Trim();
                    else if (sMax.Length == 2) sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "00" + newAccNo.ToString().Trim();
                    else if (sMax.Length == 3) sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "0" + newAccNo.ToString().Trim();
                    else sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + newAccNo.ToString().Trim();
                }
                else
                {
                    // With a stored counter of zero or less the number restarts at 1, so cRun is
                    // always "1" and only the "000" branch applies.
                    newAccNo = 1;
                    cRun = newAccNo.ToString();
                    if (cRun.Length == 1) sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "000" + newAccNo.ToString().Trim();
                    else if (cRun.Length == 2) sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "00" + newAccNo.ToString().Trim();
                    else if (cRun.Length == 3) 
                    {sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + "0" + newAccNo.ToString().Trim(); }
                    else sAutoNo = myRec[0].ToString().Trim() + myRec[1].ToString().Trim() + newAccNo.ToString().Trim();
                }
            }
            string sSQLStatement = "";

            switch (UpdMethod)
            {
                case "1":
                    if (lFound)
                    {
                        // Matching on the old Counter value makes the update affect no row if the
                        // counter changed since it was read. ExecuteWithTransaction treats that as
                        // failure, so no number is handed out twice.
                        sSQLStatement = "Update JobNo Set Counter = '" + newAccNo + "' where Prefix = '" + QuoteSql(cType) + "' and apply_date = '" + QuoteSql(applyDate) + "' and Counter = '" + myRec[2].ToString().Trim() + "'";
                    }
                    else
                    {
                        sSQLStatement = "Insert Into JobNo (Prefix,apply_Date,Counter) " +
                            "Values ('" + QuoteSql(cType) + "','" + QuoteSql(applyDate) + "','" + newAccNo + "')";
                    }

                    // On failure the message kept in sql is read and the number is discarded.
                    if (!ExecuteWithTransaction(sSQLStatement, sql))
                    {
                        cBreakCode = sql.GetErrorMsg;
                        sAutoNo = "";
                    }
                    break;
                case "2":
                    break;
     
            }
            return sAutoNo;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a T-SQL string literal; null becomes
        /// "".
        /// </summary>
        private static string QuoteSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs "Select * from" TableName followed by Condition, which must carry its own WHERE. On
        /// a row it fills myObj with that first row's values in column order and returns true. With
        /// no row it returns false and leaves myObj unchanged. Errors are shown in a box and also
        /// return false.
        /// </summary>
        public static bool GetRowObj(string TableName, string Condition, SqlConnection con, ref object[] myObj)
        {
            SqlDataReader dr = null;

            try
            {
                SqlCommand oCmd = new SqlCommand("Select * from " + TableName + " " + Condition, con);
                dr = oCmd.ExecuteReader();
                if (dr.Read())
                {
                    int iFieldCount = dr.FieldCount;
                    myObj = new object[iFieldCount];
                    int x = dr.GetValues(myObj);
                    // The reader is closed on every path because the same connection is used
                    // afterwards by GetAutoNo's write, which cannot run while a reader is open on
                    // it.
                    dr.Close();
                    return true;
                }

                dr.Close();
                return false;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                ShowExeptionErr(ex);
             }
            finally
            {
                dr = null;
            }
            return false;
        }

        #endregion

        #region General Function for Sql Database Command

        /// <summary>
        /// Runs one statement in its own transaction and returns true only after commit. Zero
        /// affected rows is treated as an error and rolled back, and the error text is stored on
        /// sql. GetConnection is read twice, so both reads must return the same connection for the
        /// transaction to apply.
        /// </summary>
        private static bool ExecuteWithTransaction(string SQLStatement, SqlBaseLib sql)
        {
            Boolean bResult = false;
            SqlTransaction myTransaction = null;
            try
            {
                myTransaction = sql.GetConnection.BeginTransaction();
                SqlCommand xCom = new SqlCommand();
                xCom.CommandText = SQLStatement;
                xCom.Connection = sql.GetConnection;
                xCom.Transaction = myTransaction;
                if (xCom.ExecuteNonQuery() == 0) throw new Exception("no row updated");
                myTransaction.Commit();
                bResult = true;
            }
            catch (System.Exception ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();


               sql.SetErrorMsg = "ExecuteWithTransaction :" + ex.Message;
             }
            finally
            {
                myTransaction = null;
            }
            return bResult;
        }

        #endregion

    }

    /// <summary>
    /// Time arithmetic where spans are held as hours plus minutes/100 (2 h 30 min is 2.30) and
    /// times as "HH:MM" 24-hour text.
    /// </summary>
    public class clsLCBFunc
    {
        public clsLCBFunc() { }

        /// <summary>
        /// Returns the span from SDate/STime to EDate/ETime as hours + minutes/100; any error shows
        /// a message box and returns 0.
        /// </summary>
        public static double GetDelay(string SDate, string STime, string EDate, string ETime)
        {

            double CompHours = 0;
            double CompMinutes = 0;
            double Delay = 0;
            string CompDays = "";
            int CompHoursDays = 0;

            try
            {
                // The day count is cut from the TimeSpan text. A one-day gap prints as
                // "1.00:00:00", its first two characters "1." contain a dot, and "1" remains;
                // same-day dates print "00:00:00" and give 0.
                CompDays = Convert.ToString( Convert.ToDateTime(EDate) - Convert.ToDateTime(SDate));
                CompDays = CompDays.Substring(0, 2);
                if (CompDays.IndexOf(":") > 0 || CompDays.IndexOf(".") > 0 ) CompDays = CompDays.Substring(0, 1);
                CompHoursDays = Convert.ToInt16(CompDays);

                // Times are "HH:MM": hours are characters 0-1 and minutes 3-4, as produced by
                // ChangeTime.
                CompHours = (Convert.ToDouble(ETime.Substring(0, 2)) - Convert.ToDouble(STime.Substring(0, 2)));
                CompMinutes = (Convert.ToDouble(ETime.Substring(3, 2)) - Convert.ToDouble(STime.Substring(3, 2)));

                if (CompHoursDays > 0) CompHours += (CompHoursDays * 24);
                // Minute borrow: 08:45 to 10:15 gives 2 h and -30 min, which becomes 1 h 30 min,
                // returned as 1.30. Across one day, 22:00 to 02:10 gives -20 + 24 = 4 h and 10
                // min, returned as 4.10.
                if (CompMinutes < 0)
                {
                    if (CompMinutes < 0)
                    {
                        CompHours--;
                        CompMinutes = CompMinutes + 60;
                    }
                }

                Delay = CompHours + (CompMinutes / 100);

                return Delay;

            }
            catch (System.Exception ex)
            {

            MessageBox.Show("GetDelay() : " + ex.Message);
            return 0;
            }
        }


        /// <summary>
        /// Plain weight per hour; a zero HoursWork divides doubles and gives infinity or NaN rather
        /// than an exception.
        /// </summary>
        public static double GetTPHGross(double HoursWork, double GrossWeight)
        {
            return (GrossWeight / HoursWork);
        }
        public static double GetTPHGross(string SDate, string STime, string EDate, string ETime, double GrossWeight)
        {
            double HoursWork = GetDelay(SDate, ChangeTime(STime), EDate, ChangeTime(ETime));
            // Converts the hours.minutes form to decimal hours: 4.30 becomes 4 + round(0.30 ×
            // 100)/60 = 4.5. The rounding removes the binary error left after subtracting the
            // whole hours.
            HoursWork = Math.Floor(HoursWork) + Math.Round((HoursWork - Math.Floor(HoursWork)) * 100) / 60;

            // A zero or negative span, including the 0 GetDelay returns on error, yields 0 instead
            // of dividing.
            if (HoursWork <= 0) return 0;
           
            return  (GrossWeight / HoursWork ) +  0;
        }

        /// <summary>
        /// Divides by hours plus delay, returning 0 when that sum is zero or negative.
        /// </summary>
        public static double GetTPHNet(double HoursWork, double GrossWeight, double Delay)
        {
            if ( (HoursWork + Delay) <= 0 ) return 0;
            
            return ( GrossWeight  / (HoursWork + Delay) ) +  0;
            
        }

        /// <summary>
        /// Returns the hours.minutes form from GetDelay unchanged (2.30 means 2 h 30 min, not 2.3
        /// h), or 0 for a non-positive span.
        /// </summary>
        public static double GetWorkHours(string SDate, string STime, string EDate, string ETime)
        {
            double HoursWork = GetDelay(SDate, ChangeTime(STime), EDate, ChangeTime(ETime));

            if (HoursWork <= 0) return 0;

            return HoursWork + 0 ;

        }

        /// <summary>
        /// Reads five characters from index 9 as the time and the last two as AM/PM. When the hour
        /// has one digit the fifth character is a colon, and the first four are left-padded, so
        /// "9:05:" becomes "09:05".
        /// </summary>
        public static string ChangeTime(string myTime)
        {
            string sResult = myTime.Substring(9, 5);
            string sap = myTime.Substring(myTime.Length - 2, 2);

            if (sResult.Substring(4, 1) == ":")
            {
                sResult = sResult.Substring(0, 4).PadLeft(5,'0');
            }
            
            /* if am do nothign*/
            if (sap == "AM" && sResult.Substring(0, 2) == "12") sResult = "00" + sResult.Substring(2, 3);
            // Afternoon hours other than 12 get 12 added, so "03:20" PM becomes "15:20"; 12 AM was
            // already turned into "00" above.
            if (sap == "PM")
            {
                if (sResult.Substring(0, 2) != "12")
                {
                        sResult = System.Convert.ToString(System.Convert.ToInt16(sResult.Substring(0, 2)) + 12) +
                            sResult.Substring(2, 3);
                }
            }
            return sResult;

        }
    }


}
