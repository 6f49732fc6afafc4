/*
 * Copies the regex and keyword settings and the calendar list from Properties.Settings.Default
 * into the form's controls on Load, and on OK writes every field back, rebuilds the calendar list
 * from the grid and saves. Cancel closes without writing anything, so edits are dropped. Each
 * calendar is stored as one "name;path" string that is split into the two grid columns on load and
 * joined again on save.
 */
using System;
using System.Windows.Forms;

namespace Calendar
{
    public partial class CalendarSettings : Form
    {
        public CalendarSettings()
        {
            InitializeComponent();
        }

        private void CalendarSettings_Load(object sender, EventArgs e)
        {
            txtRegCalendar.Text = Properties.Settings.Default.RegexCalendar;
            txtRegCategory.Text = Properties.Settings.Default.RegexCategory;
            txtRegDate.Text = Properties.Settings.Default.RegexDate;
            txtRegDescription.Text = Properties.Settings.Default.RegexDescription;
            txtRegLocation.Text = Properties.Settings.Default.RegexLocation;
            txtRegTime.Text = Properties.Settings.Default.RegexTime;

            txtTask.Text = Properties.Settings.Default.KeywordTask;
            txtTaskList.Text = Properties.Settings.Default.KeywordTaskList;
            txtSum.Text = Properties.Settings.Default.KeywordSum;
            txtEventList.Text = Properties.Settings.Default.KeywordEventList;

            foreach (string s in Properties.Settings.Default.Calendars)
            {
                // Splits a stored entry on ';' into the Name and Path columns, e.g.
                // "Work;C:\cal.ics" gives "Work" and "C:\cal.ics".
                dataCalendars.Rows.Add(new object[] { s.Split(';')[0], s.Split(';')[1] });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.RegexTime = txtRegTime.Text;
            Properties.Settings.Default.RegexLocation = txtRegLocation.Text;
            Properties.Settings.Default.RegexDescription = txtRegDescription.Text;
            Properties.Settings.Default.RegexDate = txtRegDate.Text;
            Properties.Settings.Default.RegexCategory = txtRegCategory.Text;
            Properties.Settings.Default.RegexCalendar = txtRegCalendar.Text;

            Properties.Settings.Default.KeywordEventList = txtEventList.Text;
            Properties.Settings.Default.KeywordSum = txtSum.Text;
            Properties.Settings.Default.KeywordTask = txtTask.Text;
            Properties.Settings.Default.KeywordTaskList = txtTaskList.Text;

            // The list is rebuilt from the grid in row order, so deleted rows disappear from the
            // settings. It is a new list, so it is saved even where the default list was in use.
            Properties.Settings.Default.Calendars = new System.Collections.Specialized.StringCollection();
            foreach (DataGridViewRow r in dataCalendars.Rows)
            {
                // Skips rows with no Name, which includes the grid's blank new-entry row whose
                // cells are null.
                if ((r.Cells[0].Value != null) && (r.Cells[0].Value.ToString() != ""))
                {
                    // Convert.ToString turns a null Path into "", so a row named "Work" with no
                    // path is stored as "Work;".
                    Properties.Settings.Default.Calendars.Add(r.Cells[0].Value.ToString() + ";" + Convert.ToString(r.Cells[1].Value));
                }
            }

            // Persists the values; without this call the changes last only for the running
            // process.
            Properties.Settings.Default.Save();
            Close();
        }
    }
}
