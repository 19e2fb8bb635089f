/*
 * NUnit tests that open an IxsaRio window for each test, send it real pointer and key input
 * through the xdotool process, and read the outcome from its properties or from private fields
 * fetched by reflection. Starten shows a new ruler under en-US and parks the pointer on it, and
 * Beenden disposes it. Each xdotool call is followed by Warten, which pumps the message loop so
 * that the ruler's handlers have run before an assertion reads its state. Maus takes points
 * relative to the ruler's current corner, so later moves follow the ruler after it is dragged or
 * resized.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Lineal.Tests
{
	/// <summary>
	/// Drives the real ruler on the X display (Xvfb) with real input from xdotool, so that
	/// Control.ModifierKeys, MouseButtons and MousePosition read what the handlers expect.
	/// </summary>
	[TestFixture]
	public class IxsaRioTests
	{
		private IxsaRio m_Lineal;
		
		[SetUp]
		public void Starten ()
		{
			// The culture is set before the ruler is built, so that the texts the tests compare
			// are the English ones.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo ("en-US");
			m_Lineal = new IxsaRio ();
			m_Lineal.Show ();
			Warten ();
			// Keys go to the window under the pointer, as there is no window manager.
			Maus (300, 20);
		}
		
		[TearDown]
		public void Beenden ()
		{
			m_Lineal.Dispose ();
			Warten ();
		}
		
		private static void Xdotool (string strArgumente)
		{
			// UseShellExecute is off so xdotool runs directly, and WaitForExit makes sure its
			// input has been sent before the events are pumped.
			using (Process xdo = Process.Start (new ProcessStartInfo ("xdotool", strArgumente) { UseShellExecute = false }))
				xdo.WaitForExit ();
			Warten ();
		}
		
		private static void Warten ()
		{
			// Fifteen rounds of DoEvents with 10 ms sleeps give about 150 ms for the queued X
			// events to reach the ruler's handlers.
			for (int i = 0; i < 15; i++)
			{
				Application.DoEvents ();
				Thread.Sleep (10);
			}
		}
		
		/// <summary>Moves the pointer to a point given relative to the ruler's top-left corner.</summary>
		private void Maus (int x, int y)
		{
			Xdotool (string.Format ("mousemove {0} {1}", m_Lineal.Left + x, m_Lineal.Top + y));
		}
		
		private static T Feld<T> (object obj, string strName)
		{
			// A wrong field name makes GetField return null, so the test fails right here.
			return (T)obj.GetType ().GetField (strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (obj);
		}
		
		private string Anzeige
		{
			get { return Feld<Label> (m_Lineal, "m_lblPixel").Text; }
		}
		
		[TestCase ("en-US", "Help", "Close ruler", "Flip ruler")]
		[TestCase ("de-DE", "Hilfe", "Lineal ausschalten", "Lineal spiegeln")]
		public void StartZeigtLinealUndTexteDerSprache (string strKultur, string strHilfe, string strClose, string strFlip)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo (strKultur);
			using (IxsaRio lineal = new IxsaRio ())
			{
				lineal.Show ();
				Assert.That (lineal.Width, Is.GreaterThan (lineal.Height));
				Assert.That (lineal.TopMost && lineal.Visible);
				Assert.That (lineal.Opacity, Is.EqualTo (0.65));
				Assert.That (Feld<ToolStripMenuItem> (lineal, "m_MenuItemAbout").Text, Is.EqualTo ("Lineal 1.0.0.0  © 2010 by <unbekannt>"));
				Assert.That (Feld<ToolStripMenuItem> (lineal, "hilfeToolStripMenuItem").Text, Is.EqualTo (strHilfe));
				ToolTip tip = Feld<ToolTip> (lineal, "m_ToolTip");
				Assert.That (tip.GetToolTip (Feld<Button> (lineal, "m_btClose")), Is.EqualTo (strClose));
				Assert.That (tip.GetToolTip (Feld<Button> (lineal, "m_btFlip")), Is.EqualTo (strFlip));
			}
		}
		
		[Test]
		public void MausBewegungZeigtPosition ()
		{
			// The label shows the pointer's distance from the ruler's left edge: pointer at x 123
			// shows "123".
			Maus (123, 20);
			Assert.That (Anzeige, Is.EqualTo ("123"));
		}
		
		[Test]
		public void ZiehenVerschiebtLineal ()
		{
			Point start = m_Lineal.Location;
			// From the setup point (300, 20) to (350, 70) is 50 right and 50 down, so the ruler
			// should move by the same amount.
			Xdotool ("mousedown 1");
			Maus (350, 70);
			Xdotool ("mouseup 1");
			Assert.That (m_Lineal.Location, Is.EqualTo (new Point (start.X + 50, start.Y + 50)));
		}
		
		[Test]
		public void ZiehenAmEndeAendertLaenge ()
		{
			// The top edge at the end is clear of the buttons and the label.
			Maus (m_Lineal.Width - 2, 1);
			Xdotool ("mousedown 1");
			Maus (500, 1);
			Assert.That (m_Lineal.Width, Is.EqualTo (500));
			Assert.That (Anzeige, Is.EqualTo ("500"));
			// Dragging the end far to the left stops at a width of 75, the smallest length the
			// ruler allows.
			Maus (20, 1);
			Assert.That (m_Lineal.Width, Is.EqualTo (75));
			Assert.That (Anzeige, Is.EqualTo ("75"));
			Xdotool ("mouseup 1");
		}
		
		[Test]
		public void UmschaltZiehenMisst ()
		{
			Point start = m_Lineal.Location;
			Maus (100, 20);
			Xdotool ("keydown shift");
			Xdotool ("mousedown 1");
			Maus (250, 20);
			// Both end pixels are counted: 250 - 100 + 1 = 151, and later 200 - 100 + 1 = 101.
			Assert.That (Anzeige, Is.EqualTo ("151"));
			// Letting go of Shift before the button goes on measuring and leaves the ruler in place.
			Xdotool ("keyup shift");
			Maus (200, 20);
			Assert.That (Anzeige, Is.EqualTo ("101"));
			Xdotool ("mouseup 1");
			Assert.That (m_Lineal.Location, Is.EqualTo (start));
		}
		
		[Test]
		public void MausradVerschiebtLaengsUndMitStrgQuer ()
		{
			Point start = m_Lineal.Location;
			// Wheel up (button 4) moves the ruler one pixel right; with Ctrl held, wheel down
			// (button 5) moves it one pixel up.
			Xdotool ("click 4");
			Assert.That (m_Lineal.Location, Is.EqualTo (new Point (start.X + 1, start.Y)));
			// Mono takes the modifier state from the key events it has handled, so each goes alone.
			Xdotool ("keydown ctrl");
			Xdotool ("click 5");
			Xdotool ("keyup ctrl");
			Assert.That (m_Lineal.Location, Is.EqualTo (new Point (start.X + 1, start.Y - 1)));
		}
		
		[Test]
		public void MittlereTasteUndRadAendernLaenge ()
		{
			// Width 85 makes the lower limit show: 85 + 10 = 95, then three steps of 10 down would
			// give 65, but the width stops at 75.
			m_Lineal.Width = 85;
			Maus (20, 20);
			Xdotool ("mousedown 2 click 4");
			Assert.That (m_Lineal.Width, Is.EqualTo (95));
			Xdotool ("click 5 click 5 click 5 mouseup 2");
			Assert.That (m_Lineal.Width, Is.EqualTo (75));
		}
		
		[Test]
		public void RechteTasteUndRadAendernDeckkraft ()
		{
			// With the right button held, one wheel step up raises the opacity by 0.04, from 0.65
			// to 0.69.
			Xdotool ("mousedown 3 click 4");
			Assert.That (m_Lineal.Opacity, Is.EqualTo (0.69).Within (1e-9));
			// From 0.07 a step down would reach 0.03, but the opacity stops at 0.05.
			m_Lineal.Opacity = 0.07;
			Xdotool ("click 5 mouseup 3 key Escape");
			Assert.That (m_Lineal.Opacity, Is.EqualTo (0.05).Within (1e-9));
		}
		
		[Test]
		public void DrehenUmDieMitteUndAmPlatz ()
		{
			Rectangle vorher = m_Lineal.Bounds;
			// F swaps width and height around the centre; the check allows 1 pixel because halving
			// an odd size rounds down.
			Xdotool ("key f");
			Assert.That (m_Lineal.Size, Is.EqualTo (new Size (vorher.Height, vorher.Width)));
			Assert.That (m_Lineal.Left + m_Lineal.Width / 2, Is.EqualTo (vorher.Left + vorher.Width / 2).Within (1));
			Assert.That (m_Lineal.Top + m_Lineal.Height / 2, Is.EqualTo (vorher.Top + vorher.Height / 2).Within (1));
			Point ecke = m_Lineal.Location;
			// The pointer is moved into the turned ruler so that the key reaches it.
			Maus (m_Lineal.Width / 2, 300);
			// Ctrl+F turns the ruler back keeping the top-left corner, so it ends at its first
			// size with the corner it had after the first turn.
			Xdotool ("key ctrl+f");
			Assert.That (m_Lineal.Bounds, Is.EqualTo (new Rectangle (ecke, vorher.Size)));
		}
		
		[Test]
		public void ZentrierenAufEinDrittel ()
		{
			// C sets the width to a third of the working area (integer division) and centres the
			// ruler in it.
			Xdotool ("key c");
			Rectangle wa = Screen.GetWorkingArea (m_Lineal);
			Assert.That (m_Lineal.Width, Is.EqualTo (wa.Width / 3));
			Assert.That (m_Lineal.Location, Is.EqualTo (new Point (wa.X + (wa.Width - m_Lineal.Width) / 2, wa.Y + (wa.Height - m_Lineal.Height) / 2)));
		}
		
		[Test]
		public void PfeiltastenVerschiebenBisZumSichtbarkeitsrand ()
		{
			Point start = m_Lineal.Location;
			// Each arrow moves one pixel: two Right and one Left give +1 in x, one Down and two Up
			// give -1 in y.
			Xdotool ("key Right Right Down Left Up Up");
			Assert.That (m_Lineal.Location, Is.EqualTo (new Point (start.X + 1, start.Y - 1)));
			
			// The left edge sits 5 pixels from the right end of the virtual screen, and a further
			// Right must be refused.
			int iRechts = SystemInformation.VirtualScreen.Width - 1 - 4;
			m_Lineal.Location = new Point (iRechts, start.Y);
			// The pointer goes onto the part still on screen so that the key reaches the ruler.
			Maus (2, 20);
			Xdotool ("key Right");
			Assert.That (m_Lineal.Left, Is.EqualTo (iRechts));
			
			// This is the mirror case: the right edge ends at x 4, so a further Left must be
			// refused.
			int iLinks = 1 - m_Lineal.Width + 4;
			m_Lineal.Location = new Point (iLinks, start.Y);
			Maus (m_Lineal.Width - 2, 20);
			Xdotool ("key Left");
			Assert.That (m_Lineal.Left, Is.EqualTo (iLinks));
		}
		
		[Test]
		public void EscapeSchliesst ()
		{
			Xdotool ("key Escape");
			Assert.That (m_Lineal.IsDisposed);
		}
		
		[Test]
		public void F1ZeigtHilfe ()
		{
			string strTitel = null;
			object[] zeilen = null;
			bool bOffen = false;
			// The timer ticks every 300 ms while the help is open. The first tick that finds the
			// dialog records its title and lines and sends Escape over it. A later tick that still
			// finds it open records the failure and closes it.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
			{
				timer.Tick += delegate
				{
					HilfeDlg hilfe = Application.OpenForms.OfType<HilfeDlg> ().FirstOrDefault ();
					if (hilfe == null)
						return;
					if (strTitel != null)
					{// Escape did not close it: close it so that the test ends.
						bOffen = true;
						hilfe.Close ();
						return;
					}
					strTitel = hilfe.Text;
					zeilen = Feld<ListBox> (hilfe, "m_lbHilfetextEnglisch").Items.Cast<object> ().ToArray ();
					Xdotool (string.Format ("mousemove {0} {1} key Escape", hilfe.Left + hilfe.Width / 2, hilfe.Top + hilfe.Height / 2));
				};
				timer.Start ();
				Xdotool ("key F1");
				// This waits up to ten pumping rounds, about 1.5 s, for the help to be read.
				for (int i = 0; i < 10 && strTitel == null; i++)
					Warten ();
			}
			Assert.That (strTitel, Is.EqualTo ("Help for Lineal 1.0.0.0"));
			string strHilfetext = new ResourceManager ("Lineal.Properties.Resources", typeof (IxsaRio).Assembly).GetString ("HilfetextEnglisch");
			// The list must hold the resource text split at '\n', followed by one empty item.
			Assert.That (zeilen, Is.EqualTo (strHilfetext.Split ('\n').Concat (new[] { string.Empty }).ToArray ()));
			Assert.That (bOffen, Is.False, "Escape did not close the help");
		}
	}
}
