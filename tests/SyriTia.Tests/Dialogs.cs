using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolvoRio.StdRef.InterUtility;
using SolvoRio.SyriTia;

namespace SyriTia.Tests
{
	// Answers, as a user would, the modal dialogs that one action opens, only while it runs: each message box with the
	// button named by the next of answers (else its first button), each lookup with the row whose first cell is the next
	// of picks (else Cancel), any other dialog with other and then Close. Gives the message boxes' texts (captions into captions).
	public static class Dialogs
	{
		public static List<string> Run(Action act, string[] answers = null, string[] picks = null, Action<Form> other = null, List<string> captions = null)
		{
			List<string> said = new List<string>();
			// Forms already open before act are counted as done, so they are never clicked.
			HashSet<Form> done = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			int picked = 0;
			bool busy = false;
			// This timer ticks on the UI thread, which a modal dialog's own message loop keeps
			// pumping while act waits inside it.
			Timer t = new Timer { Interval = 50 };
			t.Tick += delegate
			{
				// A click can open the next modal dialog, whose loop would tick again inside this
				// handler.
				if (busy) return;
				busy = true;
				// ToArray copies the list first because clicks close forms. done.Add lets each
				// form through only once.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && done.Add(f)).ToArray())
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
					{
						said.Add((string)text.GetValue(f));
						captions?.Add(f.Text);
						// The n-th message box gets the n-th answer. Past the end of answers, or
						// if no button has that text, the first button is clicked.
						Button[] buttons = f.Controls.OfType<Button>().ToArray();
						(buttons.FirstOrDefault(b => said.Count <= answers?.Length && b.Text.Replace("&", "") == answers[said.Count - 1]) ?? buttons[0]).PerformClick();
					}
					else if (f is frmLookup)
					{
						DataGridView dg = (DataGridView)f.Controls.Find("dgList", true)[0];
						DataGridViewRow row = dg.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => picked < picks?.Length && r.Cells[0].Value.ToString() == picks[picked]);
						if (row != null) { picked++; dg.CurrentCell = row.Cells[0]; }
						Press(f, row != null ? "btnOK" : "btnCancel");
					}
					else { other?.Invoke(f); f.Close(); }
				}
				busy = false;
			};
			// The timer is disposed even if act throws, so it never answers a later test's
			// dialogs.
			try { t.Start(); act(); }
			finally { t.Dispose(); }
			return said;
		}

		public static void Press(Control form, string button)
		{
			((Button)form.Controls.Find(button, true)[0]).PerformClick();
		}

		public static List<string> Click(Control form, string button, params string[] answers)
		{
			return Run(() => Press(form, button), answers);
		}
	}

	// A test on the screens of one main window, which is disposed with all it opened when the test ends.
	public abstract class ScreenTests : IDisposable
	{
		protected readonly MainForm main = new MainForm();

		protected ScreenTests()
		{
			main.Show();
		}

		public virtual void Dispose()
		{
			main.Dispose();
		}
	}
}
