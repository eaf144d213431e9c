/*
 * Shows an empty 292 by 266 form titled "Image"; Dispose releases the designer's component
 * container along with the form.
 */
using System;
using System.Windows.Forms;

namespace ra.StandardUI
{
	public class frmImage : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public frmImage()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "frmImage";
			this.Text = "Image";
		}
		#endregion
	}
}
