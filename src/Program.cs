/*
 * Starts the program with visual styles enabled and runs the ruler form as its main window.
 */
using System;
using System.Windows.Forms;

namespace Lineal
{
	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles ();
			Application.SetCompatibleTextRenderingDefault (false);
			Application.Run (new IxsaRio ());
		}
	}
}
