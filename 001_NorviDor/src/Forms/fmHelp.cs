/*
 * Lists, when the form is built, every file in the help folder beside the executable whose name
 * starts with "Release", each shown by its name without extension. Double-clicking an entry passes
 * its full path to Process.Start, which opens the file with the program the shell associates with
 * its type.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Release Notes: the release note files in StartupPath\help (named like
    /// "Release-2.1-June-2020.pdf"); a double click opens one.
    /// </summary>
    public class fmHelp : MetroForm
    {
        private ListBox lbNotes;
        private Button bnClose;

        public fmHelp()
        {
            InitializeComponent();
            popReleaseNotes();
        }

        private void popReleaseNotes()
        {
            string folder = string.Format("{0}\\help", Application.StartupPath);
            // A missing help folder just leaves the list empty.
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(folder, "Release*"))
            {
                oReleaseNote note = new oReleaseNote();
                note.Name = Path.GetFileNameWithoutExtension(file);
                note.Fullpath = file;
                lbNotes.Items.Add(note);
            }
        }

        private void lbNotes_DoubleClick(object sender, EventArgs e)
        {
            oReleaseNote note = lbNotes.SelectedItem as oReleaseNote;
            // A double click with nothing selected gives null and is ignored.
            if (note != null)
            {
                Process.Start(note.Fullpath);
            }
        }

        private void InitializeComponent()
        {
            this.lbNotes = new ListBox();
            this.bnClose = new Button();
            this.SuspendLayout();
            // 
            // lbNotes
            // 
            this.lbNotes.Location = new Point(12, 12);
            this.lbNotes.Name = "lbNotes";
            this.lbNotes.Size = new Size(400, 240);
            this.lbNotes.TabIndex = 0;
            this.lbNotes.DoubleClick += new EventHandler(this.lbNotes_DoubleClick);
            // 
            // bnClose
            // 
            this.bnClose.DialogResult = DialogResult.OK;
            this.bnClose.Location = new Point(327, 262);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new Size(85, 28);
            this.bnClose.TabIndex = 1;
            this.bnClose.Text = "Close";
            // 
            // fmHelp
            // 
            this.CancelButton = this.bnClose;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(424, 302);
            this.Controls.Add(this.lbNotes);
            this.Controls.Add(this.bnClose);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmHelp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Release Notes";
            this.ResumeLayout(false);
        }
    }
}
