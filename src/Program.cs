/*
 * Starts the Windows Forms app with visual styles and runs an frmApp form as the main window until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace CalcSubnet {
	static class Program {
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.Run(new frmApp());
		}
	}
}
