/*
 * Loads the input file named by the first argument and runs the progress window on it.
 */
using System;
using System.Windows.Forms;

namespace DordaVia {
	static class Program {
		[STAThread]
		static void Main(string[] args) {
			NIInput nii = NIInput.Load(args[0]);
			Application.EnableVisualStyles();
			Application.Run(new ProgressWindow(nii));
		}
	}
}
