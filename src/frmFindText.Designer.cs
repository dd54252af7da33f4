using System;
using System.Windows.Forms;

namespace DiaryApplication
{
    public partial class frmFindText : Form
    {
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindText));
            this.lblFind = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.xbCase = new System.Windows.Forms.CheckBox();
            this.xbWholeWords = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.lblSearching = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.lblDates = new System.Windows.Forms.Label();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.webFindList = new System.Windows.Forms.WebBrowser();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(9, 9);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "&Find";
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(42, 6);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(289, 20);
            this.txtFind.TabIndex = 1;
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // xbCase
            // 
            this.xbCase.AutoSize = true;
            this.xbCase.Location = new System.Drawing.Point(168, 32);
            this.xbCase.Name = "xbCase";
            this.xbCase.Size = new System.Drawing.Size(82, 17);
            this.xbCase.TabIndex = 3;
            this.xbCase.Text = "Match &case";
            this.xbCase.UseVisualStyleBackColor = true;
            // 
            // xbWholeWords
            // 
            this.xbWholeWords.AutoSize = true;
            this.xbWholeWords.Location = new System.Drawing.Point(12, 32);
            this.xbWholeWords.Name = "xbWholeWords";
            this.xbWholeWords.Size = new System.Drawing.Size(140, 17);
            this.xbWholeWords.TabIndex = 2;
            this.xbWholeWords.Text = "Match &whole words only";
            this.xbWholeWords.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(256, 80);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSearching,
            this.ProgressBar,
            this.lblPercent});
            this.StatusBar.Location = new System.Drawing.Point(0, 326);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(345, 22);
            this.StatusBar.TabIndex = 8;
            // 
            // lblSearching
            // 
            this.lblSearching.Name = "lblSearching";
            this.lblSearching.Size = new System.Drawing.Size(62, 17);
            this.lblSearching.Text = "Searching:";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(180, 16);
            this.ProgressBar.Step = 1;
            this.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBar.Value = 50;
            // 
            // lblPercent
            // 
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(35, 17);
            this.lblPercent.Text = "100%";
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(79, 54);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(112, 20);
            this.txtStartDate.TabIndex = 10;
            this.txtStartDate.TextChanged += new System.EventHandler(this.txtStartDate_TextChanged);
            this.txtStartDate.Leave += new System.EventHandler(this.txtStartDate_Leave);
            // 
            // lblDates
            // 
            this.lblDates.AutoSize = true;
            this.lblDates.Location = new System.Drawing.Point(9, 57);
            this.lblDates.Name = "lblDates";
            this.lblDates.Size = new System.Drawing.Size(64, 13);
            this.lblDates.TabIndex = 9;
            this.lblDates.Text = "&Dates: From";
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(222, 54);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(112, 20);
            this.txtEndDate.TabIndex = 12;
            this.txtEndDate.TextChanged += new System.EventHandler(this.txtEndDate_TextChanged);
            this.txtEndDate.Leave += new System.EventHandler(this.txtEndDate_Leave);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(200, 57);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 11;
            this.lblTo.Text = "to";
            // 
            // webFindList
            // 
            this.webFindList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webFindList.Location = new System.Drawing.Point(12, 109);
            this.webFindList.MinimumSize = new System.Drawing.Size(20, 20);
            this.webFindList.Name = "webFindList";
            this.webFindList.Size = new System.Drawing.Size(321, 205);
            this.webFindList.TabIndex = 7;
            this.webFindList.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webFindList_Navigating);
            this.webFindList.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webFindList_DocumentCompleted);
            // 
            // frmFindText
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 348);
            this.Controls.Add(this.txtEndDate);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtStartDate);
            this.Controls.Add(this.lblDates);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.webFindList);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.xbCase);
            this.Controls.Add(this.xbWholeWords);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.lblFind);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFindText";
            this.Text = "Search Diary Entries";
            this.Load += new System.EventHandler(this.frmFindText_Load);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.CheckBox xbCase;
        private System.Windows.Forms.CheckBox xbWholeWords;
        public System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.WebBrowser webFindList;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel lblSearching;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel lblPercent;
        public System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.Label lblDates;
        public System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.Label lblTo;
    }
}
