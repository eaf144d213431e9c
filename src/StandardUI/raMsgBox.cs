/*
 * Gives the program's standard information, error, delete-confirmation and update-success dialogs
 * as static calls over MessageBox.
 */
using System;
using System.Windows.Forms;

namespace ra.StandardUI
{
	public class raMsgBox
	{
		public static void GeneralInformation(string sMsg, string sCaption)
		{
			MessageBox.Show(sMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void GeneralError(string sMsg, string sCaption)
		{
			MessageBox.Show(sMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// No is the default button, so pressing Enter alone does not delete; the result is true
		/// only for Yes.
		/// </summary>
		public static bool DeleteConfirm()
		{
			return MessageBox.Show("Delete this record?", "Delete Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
		}

		public static void UpdateSuccessful()
		{
			MessageBox.Show("Record updated successfully.", "Update Record", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
