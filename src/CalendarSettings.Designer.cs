namespace Calendar
{
    public partial class CalendarSettings {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCalendars = new System.Windows.Forms.GroupBox();
            this.dataCalendars = new System.Windows.Forms.DataGridView();
            this.Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupKeywords = new System.Windows.Forms.GroupBox();
            this.txtSum = new System.Windows.Forms.TextBox();
            this.txtEventList = new System.Windows.Forms.TextBox();
            this.txtTaskList = new System.Windows.Forms.TextBox();
            this.txtTask = new System.Windows.Forms.TextBox();
            this.lblSum = new System.Windows.Forms.Label();
            this.lblEventList = new System.Windows.Forms.Label();
            this.lblTaskList = new System.Windows.Forms.Label();
            this.lblTask = new System.Windows.Forms.Label();
            this.groupRegex = new System.Windows.Forms.GroupBox();
            this.txtRegDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtRegTime = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.txtRegDate = new System.Windows.Forms.TextBox();
            this.txtRegCategory = new System.Windows.Forms.TextBox();
            this.txtRegCalendar = new System.Windows.Forms.TextBox();
            this.txtRegLocation = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblCalendar = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupCalendars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCalendars)).BeginInit();
            this.groupKeywords.SuspendLayout();
            this.groupRegex.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCalendars
            // 
            this.groupCalendars.Controls.Add(this.dataCalendars);
            this.groupCalendars.Location = new System.Drawing.Point(12, 12);
            this.groupCalendars.Name = "groupCalendars";
            this.groupCalendars.Size = new System.Drawing.Size(373, 200);
            this.groupCalendars.TabIndex = 0;
            this.groupCalendars.TabStop = false;
            this.groupCalendars.Text = "Calendars";
            // 
            // dataCalendars
            // 
            this.dataCalendars.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataCalendars.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Name,
            this.Path});
            this.dataCalendars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataCalendars.Location = new System.Drawing.Point(3, 16);
            this.dataCalendars.Name = "dataCalendars";
            this.dataCalendars.Size = new System.Drawing.Size(367, 181);
            this.dataCalendars.TabIndex = 0;
            // 
            // Name
            // 
            this.Name.HeaderText = "Name";
            this.Name.Name = "Name";
            // 
            // Path
            // 
            this.Path.HeaderText = "Path";
            this.Path.Name = "Path";
            this.Path.Width = 220;
            // 
            // groupKeywords
            // 
            this.groupKeywords.Controls.Add(this.txtSum);
            this.groupKeywords.Controls.Add(this.txtEventList);
            this.groupKeywords.Controls.Add(this.txtTaskList);
            this.groupKeywords.Controls.Add(this.txtTask);
            this.groupKeywords.Controls.Add(this.lblSum);
            this.groupKeywords.Controls.Add(this.lblEventList);
            this.groupKeywords.Controls.Add(this.lblTaskList);
            this.groupKeywords.Controls.Add(this.lblTask);
            this.groupKeywords.Location = new System.Drawing.Point(15, 216);
            this.groupKeywords.Name = "groupKeywords";
            this.groupKeywords.Size = new System.Drawing.Size(182, 174);
            this.groupKeywords.TabIndex = 1;
            this.groupKeywords.TabStop = false;
            this.groupKeywords.Text = "Keywords";
            // 
            // txtSum
            // 
            this.txtSum.Location = new System.Drawing.Point(76, 91);
            this.txtSum.Name = "txtSum";
            this.txtSum.Size = new System.Drawing.Size(100, 20);
            this.txtSum.TabIndex = 4;
            // 
            // txtEventList
            // 
            this.txtEventList.Location = new System.Drawing.Point(76, 65);
            this.txtEventList.Name = "txtEventList";
            this.txtEventList.Size = new System.Drawing.Size(100, 20);
            this.txtEventList.TabIndex = 3;
            // 
            // txtTaskList
            // 
            this.txtTaskList.Location = new System.Drawing.Point(76, 39);
            this.txtTaskList.Name = "txtTaskList";
            this.txtTaskList.Size = new System.Drawing.Size(100, 20);
            this.txtTaskList.TabIndex = 2;
            // 
            // txtTask
            // 
            this.txtTask.Location = new System.Drawing.Point(76, 13);
            this.txtTask.Name = "txtTask";
            this.txtTask.Size = new System.Drawing.Size(100, 20);
            this.txtTask.TabIndex = 1;
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(6, 94);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(31, 13);
            this.lblSum.TabIndex = 3;
            this.lblSum.Text = "Sum:";
            // 
            // lblEventList
            // 
            this.lblEventList.AutoSize = true;
            this.lblEventList.Location = new System.Drawing.Point(6, 68);
            this.lblEventList.Name = "lblEventList";
            this.lblEventList.Size = new System.Drawing.Size(53, 13);
            this.lblEventList.TabIndex = 2;
            this.lblEventList.Text = "Event list:";
            // 
            // lblTaskList
            // 
            this.lblTaskList.AutoSize = true;
            this.lblTaskList.Location = new System.Drawing.Point(6, 42);
            this.lblTaskList.Name = "lblTaskList";
            this.lblTaskList.Size = new System.Drawing.Size(49, 13);
            this.lblTaskList.TabIndex = 1;
            this.lblTaskList.Text = "Task list:";
            // 
            // lblTask
            // 
            this.lblTask.AutoSize = true;
            this.lblTask.Location = new System.Drawing.Point(6, 16);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(34, 13);
            this.lblTask.TabIndex = 0;
            this.lblTask.Text = "Task:";
            // 
            // groupRegex
            // 
            this.groupRegex.Controls.Add(this.txtRegDescription);
            this.groupRegex.Controls.Add(this.lblDescription);
            this.groupRegex.Controls.Add(this.txtRegTime);
            this.groupRegex.Controls.Add(this.lblTime);
            this.groupRegex.Controls.Add(this.txtRegDate);
            this.groupRegex.Controls.Add(this.txtRegCategory);
            this.groupRegex.Controls.Add(this.txtRegCalendar);
            this.groupRegex.Controls.Add(this.txtRegLocation);
            this.groupRegex.Controls.Add(this.lblDate);
            this.groupRegex.Controls.Add(this.lblCategory);
            this.groupRegex.Controls.Add(this.lblCalendar);
            this.groupRegex.Controls.Add(this.lblLocation);
            this.groupRegex.Location = new System.Drawing.Point(203, 216);
            this.groupRegex.Name = "groupRegex";
            this.groupRegex.Size = new System.Drawing.Size(182, 174);
            this.groupRegex.TabIndex = 8;
            this.groupRegex.TabStop = false;
            this.groupRegex.Text = "Regular expressions";
            // 
            // txtRegDescription
            // 
            this.txtRegDescription.Location = new System.Drawing.Point(76, 143);
            this.txtRegDescription.Name = "txtRegDescription";
            this.txtRegDescription.Size = new System.Drawing.Size(100, 20);
            this.txtRegDescription.TabIndex = 10;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(6, 146);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 10;
            this.lblDescription.Text = "Description:";
            // 
            // txtRegTime
            // 
            this.txtRegTime.Location = new System.Drawing.Point(76, 117);
            this.txtRegTime.Name = "txtRegTime";
            this.txtRegTime.Size = new System.Drawing.Size(100, 20);
            this.txtRegTime.TabIndex = 9;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(6, 120);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(33, 13);
            this.lblTime.TabIndex = 8;
            this.lblTime.Text = "Time:";
            // 
            // txtRegDate
            // 
            this.txtRegDate.Location = new System.Drawing.Point(76, 91);
            this.txtRegDate.Name = "txtRegDate";
            this.txtRegDate.Size = new System.Drawing.Size(100, 20);
            this.txtRegDate.TabIndex = 8;
            // 
            // txtRegCategory
            // 
            this.txtRegCategory.Location = new System.Drawing.Point(76, 65);
            this.txtRegCategory.Name = "txtRegCategory";
            this.txtRegCategory.Size = new System.Drawing.Size(100, 20);
            this.txtRegCategory.TabIndex = 7;
            // 
            // txtRegCalendar
            // 
            this.txtRegCalendar.Location = new System.Drawing.Point(76, 39);
            this.txtRegCalendar.Name = "txtRegCalendar";
            this.txtRegCalendar.Size = new System.Drawing.Size(100, 20);
            this.txtRegCalendar.TabIndex = 6;
            // 
            // txtRegLocation
            // 
            this.txtRegLocation.Location = new System.Drawing.Point(76, 13);
            this.txtRegLocation.Name = "txtRegLocation";
            this.txtRegLocation.Size = new System.Drawing.Size(100, 20);
            this.txtRegLocation.TabIndex = 5;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(6, 94);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(33, 13);
            this.lblDate.TabIndex = 3;
            this.lblDate.Text = "Date:";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(6, 68);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 2;
            this.lblCategory.Text = "Category:";
            // 
            // lblCalendar
            // 
            this.lblCalendar.AutoSize = true;
            this.lblCalendar.Location = new System.Drawing.Point(6, 42);
            this.lblCalendar.Name = "lblCalendar";
            this.lblCalendar.Size = new System.Drawing.Size(52, 13);
            this.lblCalendar.TabIndex = 1;
            this.lblCalendar.Text = "Calendar:";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(6, 16);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(51, 13);
            this.lblLocation.TabIndex = 0;
            this.lblLocation.Text = "Location:";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(229, 396);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(310, 396);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CalendarSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 429);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupRegex);
            this.Controls.Add(this.groupKeywords);
            this.Controls.Add(this.groupCalendars);
            this.Text = "CalendarSettings";
            this.Load += new System.EventHandler(this.CalendarSettings_Load);
            this.groupCalendars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataCalendars)).EndInit();
            this.groupKeywords.ResumeLayout(false);
            this.groupKeywords.PerformLayout();
            this.groupRegex.ResumeLayout(false);
            this.groupRegex.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupCalendars;
        private System.Windows.Forms.DataGridView dataCalendars;
        private System.Windows.Forms.GroupBox groupKeywords;
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.Label lblEventList;
        private System.Windows.Forms.Label lblTaskList;
        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.TextBox txtSum;
        private System.Windows.Forms.TextBox txtEventList;
        private System.Windows.Forms.TextBox txtTaskList;
        private System.Windows.Forms.TextBox txtTask;
        private System.Windows.Forms.GroupBox groupRegex;
        private System.Windows.Forms.TextBox txtRegTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.TextBox txtRegDate;
        private System.Windows.Forms.TextBox txtRegCategory;
        private System.Windows.Forms.TextBox txtRegCalendar;
        private System.Windows.Forms.TextBox txtRegLocation;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblCalendar;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtRegDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Path;

        #endregion
    }
}
