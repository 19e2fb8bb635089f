namespace Lineal {
    partial class HilfeDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_linkLabelEMail = new System.Windows.Forms.LinkLabel();
            this.m_labelTeil1 = new System.Windows.Forms.Label();
            this.m_labelTeil2 = new System.Windows.Forms.Label();
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_tabPageDeutsch = new System.Windows.Forms.TabPage();
            this.m_lbHilfetextDeutsch = new System.Windows.Forms.ListBox();
            this.m_tabPageEnglish = new System.Windows.Forms.TabPage();
            this.m_lbHilfetextEnglisch = new System.Windows.Forms.ListBox();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_flowLayoutPanel.SuspendLayout();
            this.m_tabPageDeutsch.SuspendLayout();
            this.m_tabPageEnglish.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_linkLabelEMail
            // 
            this.m_linkLabelEMail.AutoSize = true;
            this.m_linkLabelEMail.Location = new System.Drawing.Point(36, 0);
            this.m_linkLabelEMail.Name = "m_linkLabelEMail";
            this.m_linkLabelEMail.Size = new System.Drawing.Size(38, 13);
            this.m_linkLabelEMail.TabIndex = 2;
            this.m_linkLabelEMail.TabStop = true;
            this.m_linkLabelEMail.Text = "[eMail]";
            this.m_linkLabelEMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelClick);
            // 
            // m_labelTeil1
            // 
            this.m_labelTeil1.AutoSize = true;
            this.m_labelTeil1.Location = new System.Drawing.Point(3, 0);
            this.m_labelTeil1.Name = "m_labelTeil1";
            this.m_labelTeil1.Size = new System.Drawing.Size(27, 13);
            this.m_labelTeil1.TabIndex = 3;
            this.m_labelTeil1.Text = "[bla]";
            // 
            // m_labelTeil2
            // 
            this.m_labelTeil2.AutoSize = true;
            this.m_labelTeil2.Location = new System.Drawing.Point(80, 0);
            this.m_labelTeil2.Name = "m_labelTeil2";
            this.m_labelTeil2.Size = new System.Drawing.Size(27, 13);
            this.m_labelTeil2.TabIndex = 4;
            this.m_labelTeil2.Text = "[bla]";
            // 
            // m_flowLayoutPanel
            // 
            this.m_flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_flowLayoutPanel.Controls.Add(this.m_labelTeil1);
            this.m_flowLayoutPanel.Controls.Add(this.m_linkLabelEMail);
            this.m_flowLayoutPanel.Controls.Add(this.m_labelTeil2);
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(12, 266);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(360, 20);
            this.m_flowLayoutPanel.TabIndex = 5;
            // 
            // m_tabPageDeutsch
            // 
            this.m_tabPageDeutsch.Controls.Add(this.m_lbHilfetextDeutsch);
            this.m_tabPageDeutsch.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageDeutsch.Name = "m_tabPageDeutsch";
            this.m_tabPageDeutsch.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageDeutsch.Size = new System.Drawing.Size(344, 206);
            this.m_tabPageDeutsch.TabIndex = 1;
            this.m_tabPageDeutsch.Text = "Deutsch";
            this.m_tabPageDeutsch.UseVisualStyleBackColor = true;
            // 
            // m_lbHilfetextDeutsch
            // 
            this.m_lbHilfetextDeutsch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbHilfetextDeutsch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_lbHilfetextDeutsch.FormatString = "abcde";
            this.m_lbHilfetextDeutsch.FormattingEnabled = true;
            this.m_lbHilfetextDeutsch.Location = new System.Drawing.Point(3, 3);
            this.m_lbHilfetextDeutsch.Name = "m_lbHilfetextDeutsch";
            this.m_lbHilfetextDeutsch.Size = new System.Drawing.Size(338, 200);
            this.m_lbHilfetextDeutsch.TabIndex = 1;
            this.m_lbHilfetextDeutsch.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnListBoxDrawItemDeutsch);
            // 
            // m_tabPageEnglish
            // 
            this.m_tabPageEnglish.Controls.Add(this.m_lbHilfetextEnglisch);
            this.m_tabPageEnglish.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageEnglish.Name = "m_tabPageEnglish";
            this.m_tabPageEnglish.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageEnglish.Size = new System.Drawing.Size(352, 221);
            this.m_tabPageEnglish.TabIndex = 0;
            this.m_tabPageEnglish.Text = "English";
            this.m_tabPageEnglish.UseVisualStyleBackColor = true;
            // 
            // m_lbHilfetextEnglisch
            // 
            this.m_lbHilfetextEnglisch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbHilfetextEnglisch.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_lbHilfetextEnglisch.FormatString = "abcde";
            this.m_lbHilfetextEnglisch.FormattingEnabled = true;
            this.m_lbHilfetextEnglisch.Location = new System.Drawing.Point(3, 3);
            this.m_lbHilfetextEnglisch.Name = "m_lbHilfetextEnglisch";
            this.m_lbHilfetextEnglisch.Size = new System.Drawing.Size(346, 215);
            this.m_lbHilfetextEnglisch.TabIndex = 1;
            this.m_lbHilfetextEnglisch.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnListBoxDrawItemEnglisch);
            // 
            // m_tabControl
            // 
            this.m_tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tabControl.Controls.Add(this.m_tabPageEnglish);
            this.m_tabControl.Controls.Add(this.m_tabPageDeutsch);
            this.m_tabControl.Location = new System.Drawing.Point(12, 12);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(360, 247);
            this.m_tabControl.TabIndex = 1;
            this.m_tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnListBoxDrawItemEnglisch);
            // 
            // HilfeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 289);
            this.Controls.Add(this.m_flowLayoutPanel);
            this.Controls.Add(this.m_tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "HilfeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[Titel]";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_flowLayoutPanel.ResumeLayout(false);
            this.m_flowLayoutPanel.PerformLayout();
            this.m_tabPageDeutsch.ResumeLayout(false);
            this.m_tabPageEnglish.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.LinkLabel m_linkLabelEMail;
        private System.Windows.Forms.Label m_labelTeil1;
        private System.Windows.Forms.Label m_labelTeil2;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.TabPage m_tabPageDeutsch;
        private System.Windows.Forms.ListBox m_lbHilfetextDeutsch;
        private System.Windows.Forms.TabPage m_tabPageEnglish;
        private System.Windows.Forms.ListBox m_lbHilfetextEnglisch;
        private System.Windows.Forms.TabControl m_tabControl;
    }
}
