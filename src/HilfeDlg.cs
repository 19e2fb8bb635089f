/*
 * Shows a help dialog with an English and a German tab, each holding an owner-drawn list box. When
 * the form is shown, OnShown picks the tab that matches the UI language, sets the title, and loads
 * each list from a resource text split into lines. OwnerDrawItem then draws each line as up to
 * three tab-separated columns on alternating row shades. The footer link starts a mailto message,
 * and Escape closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace Lineal {
    public partial class HilfeDlg : Form {
        public HilfeDlg() {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. KeyPreview lets the form see Escape even
        /// when a list box has focus.
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Escape) {
                DialogResult = DialogResult.Cancel;
            }
        }

        protected override void OnShown(EventArgs e) {
            // Only the three-letter code "deu" selects German; every other UI language falls back
            // to the English tab, the "Help for" title prefix and the English country text.
            string zSprache = System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
            string zHilfeFuer;
            string zLand;
            if(zSprache == "deu") {
                m_tabControl.SelectedTab = m_tabPageDeutsch;
                m_tabPageDeutsch.Focus();
                zHilfeFuer = "Hilfe zu";
                zLand = Properties.Resources.LandDeutsch;
            }
            else {
                m_tabControl.SelectedTab = m_tabPageEnglish;
                m_tabPageEnglish.Focus();
                zHilfeFuer = "Help for";
                zLand = Properties.Resources.LandEnglisch;
            }
            // For example, this produces "Help for {ProgrammName} {Version}", filled from
            // resources.
            this.Text = string.Format("{0} {1} {2}", zHilfeFuer, Properties.Resources.ProgrammName, Properties.Resources.Version);

            //Hilfetext deutsch
            string[] zHilfeTextDeutsch = Properties.Resources.HilfetextDeutsch.Split('\n');
            // Each newline-separated line of the resource becomes one list item, and an empty item
            // is appended after the last line.
            m_lbHilfetextDeutsch.Items.AddRange(zHilfeTextDeutsch);
            m_lbHilfetextDeutsch.Items.Add(string.Empty);

            //Hilfetext englisch
            string[] zHilfeTextEnglisch = Properties.Resources.HilfetextEnglisch.Split('\n');
            m_lbHilfetextEnglisch.Items.AddRange(zHilfeTextEnglisch);
            m_lbHilfetextEnglisch.Items.Add(string.Empty);
      
            //Rest vom Hilfetext
            m_labelTeil1.Text = string.Format("© {0} by {1}, {2}", Properties.Resources.Jahr, Properties.Resources.Autor, zLand);
            m_labelTeil2.Text = string.Empty;
            m_linkLabelEMail.Text = Properties.Resources.eMailAdresse;
        }

        void LinkLabelClick(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // The program name fills both the subject and the body, because both use
                // placeholder {1}.
                const string zFormat = "mailto:{0}?subject={1}&body={1}";
                Process zProcess = new Process();
                zProcess.StartInfo.FileName = string.Format(zFormat, Properties.Resources.eMailAdresse, Properties.Resources.ProgrammName);
                zProcess.Start();
                m_linkLabelEMail.LinkVisited = true;
            }
            catch(Exception zExc) {
                // Any failure to start the mail handler is shown in an error box and does not
                // propagate.
                MessageBox.Show(zExc.Message, "Error in " + Properties.Resources.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void OnListBoxDrawItemDeutsch(object sender, DrawItemEventArgs e) {
            // The column widths differ per language: German uses 144 and 128 pixels, English uses
            // 144 and 110.
            OwnerDrawItem(m_lbHilfetextDeutsch, e, 144, 128);
        }

        void OnListBoxDrawItemEnglisch(object sender, DrawItemEventArgs e) {
            OwnerDrawItem(m_lbHilfetextEnglisch, e, 144, 110);
        }

        /// <summary>
        /// The text is split on tabs into at most three parts, so any further tabs stay in the
        /// third part. For the English list, the parts start at X, X+144 and X+254.
        /// </summary>
        void OwnerDrawItem(ListBox lb, DrawItemEventArgs e, int iBreiteSpalte1, int iBreiteSpalte2) {
            // An index of -1 means there is no item to draw, for example when the list is empty.
            if (e.Index < 0)
                return;

            string zText = lb.Items[e.Index] as string;
            string[] zTeile = zText.Split(new char[] { '\t' }, 3);

            Graphics g = e.Graphics;
            SolidBrush zBrush;
            // A selected row uses the system highlight and foreground colour. Other rows
            // alternate, with 252-grey on even indices and 242-grey on odd ones.
            if ((e.State & DrawItemState.Selected) > 0) {
                //Item ist ausgewählt
                e.DrawBackground();
            	zBrush = new SolidBrush(e.ForeColor);
            }
            else {
                SolidBrush zSBrush;
                if ((e.Index % 2) == 0) {
                    zSBrush = new SolidBrush(Color.FromArgb(252, 252, 252));
                    g.FillRectangle(zSBrush, e.Bounds);
                }
                else {
                    zSBrush = new SolidBrush(Color.FromArgb(242, 242, 242));
                    g.FillRectangle(zSBrush, e.Bounds);
                }
                zSBrush.Dispose();
            	zBrush = new SolidBrush(Color.Black);
            }

            //Trennlinie
            if(e.Index == 1) {
                g.DrawLine(Pens.Black, e.Bounds.X, e.Bounds.Bottom - 1, e.Bounds.Width, e.Bounds.Bottom - 1);
            }

            //Text in den Unterteilen
            if (zTeile.Length > 0) {
                g.DrawString(zTeile[0], e.Font, zBrush, e.Bounds.X, e.Bounds.Y);
            }
            if (zTeile.Length > 1) {
                g.DrawString(zTeile[1], e.Font, zBrush, e.Bounds.X + iBreiteSpalte1, e.Bounds.Y);
            }
            if (zTeile.Length > 2) {
                g.DrawString(zTeile[2], e.Font, zBrush, e.Bounds.X + iBreiteSpalte1 + iBreiteSpalte2, e.Bounds.Y);
            }

            //Speicher wieder freigeben
            zBrush.Dispose();
        }
    }
}
