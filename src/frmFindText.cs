/*
 * Searches the diary entries held in the main form's data table and lists matching sentences in an
 * embedded browser, with links that open an entry. The form opens shrunk to its search fields; the
 * Search button enlarges it, shows the status bar and reloads a blank page, and that page's
 * completion event builds a DataTable filter from the terms and date range, writes each matching
 * row as HTML and updates progress. The date boxes are parsed into m_StartDate and m_EndDate when
 * they lose focus, and the search reads those fields rather than the box text. Clicking a result
 * link is caught before navigation and handed to the main form with the search options for
 * highlighting.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace DiaryApplication
{
    public partial class frmFindText : System.Windows.Forms.Form
    {
        /// <summary>
        /// Header and footer bracket every page written to the browser; joined with nothing between
        /// them they make the blank page shown before and at the start of a search.
        /// </summary>
        const string m_strSearchListHeader = "<HTML><HEAD>\n" +
            "<TITLE>{TITLE}</TITLE>\n" +
            "<META content='text/html; charset=iso-8859-1'>\n" +
            "</HEAD>\n" +
            "<BODY><DIV style='font-family:Arial;font-size:10pt;height:100%; top:0;'>\n";
        const string m_strFooter = "</DIV></BODY></HTML>";

        /// <summary>
        /// DateTime.MinValue stands for no limit; only the Leave handlers assign these, and
        /// DocumentCompleted reads them when the matching text box is not empty.
        /// </summary>
        DateTime m_StartDate = DateTime.MinValue;
        DateTime m_EndDate = DateTime.MinValue;

        public frmFindText()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void frmFindText_Load(object sender, System.EventArgs e)
        {
            // Subtracting the client height and adding the browser's top leaves a window whose
            // client area ends just above the browser, and equal minimum and maximum sizes stop
            // the user resizing it until a search is run.
            StatusBar.Visible = false;
            Height -= ClientRectangle.Height;
            Height += webFindList.Top;
            MinimumSize = new Size(Width, Height);
            MaximumSize = new Size(Width, Height);
            // Setting DocumentText fires DocumentCompleted, which returns at once here because the
            // status bar is hidden.
            webFindList.DocumentText = m_strSearchListHeader + m_strFooter;

            // With all three boxes empty, Search starts disabled.
            SetButtonStates();
        }

        private void btnSearch_Click(System.Object sender, System.EventArgs e)
        {
            // Enter clicks Search while a date field keeps the focus, before its Leave reads the date.
            if (ActiveControl == txtStartDate)
                txtStartDate_Leave(sender, e);
            if (ActiveControl == txtEndDate)
                txtEndDate_Leave(sender, e);
            Program.frmMain.txtSearch.Text = txtFind.Text;
            // An empty size removes the maximum set in Load so the form can take the main form's
            // height and half its width.
            MaximumSize = Size.Empty;

            // Makes room for the status bar that is about to be shown, once.
            if (!StatusBar.Visible)
                MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + StatusBar.Height);
            Height = Program.frmMain.Height;
            Width = Program.frmMain.Width / 2;
            // The status bar must be visible before the DocumentText reset below, since
            // DocumentCompleted treats a visible status bar as the signal to search.
            StatusBar.Visible = true;

            lblSearching.Visible = false;
            ProgressBar.Visible = false;
            lblPercent.Visible = false;
            // Reloading the blank page is what restarts the search in
            // webFindList_DocumentCompleted.
            webFindList.DocumentText = m_strSearchListHeader + m_strFooter;
            AcceptButton = btnSearch;
        }

        private void webFindList_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // Result links use the entry: scheme with the date written by ToString("D"); LocalPath
            // yields that date text for DateTime.Parse, and cancelling keeps the browser on the
            // result list.
            if (e.Url != null && e.Url.Scheme != null && e.Url.Scheme == "entry")
            {
                DateTime logDate = DateTime.Parse(e.Url.LocalPath);
                e.Cancel = true;
                Program.frmMain.ShowEntry(logDate);

                // If searching, highlight search text.
                if (txtFind.Text.Length > 0)
                {
                    // Passes the search text, forward direction and both match options to the main
                    // form's highlight fields.
                    Program.frmMain.m_strHighlightText = txtFind.Text;
                    Program.frmMain.m_SearchInfo.SearchDirection = 1;
                    Program.frmMain.m_SearchInfo.MatchCase = xbCase.Checked;
                    Program.frmMain.m_SearchInfo.MatchWords = xbWholeWords.Checked;
                }
            }
        }

        /// <summary>
        /// Makes a term literal inside a DataColumn LIKE pattern: the wildcards * and % and the
        /// brackets themselves are wrapped in brackets, and a single quote is doubled so it cannot
        /// end the string literal. For example, 50% off's becomes 50[%] off''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }

        private void webFindList_DocumentCompleted(System.Object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // This handler also fires for the empty page set in Load. The status bar is shown only
            // by btnSearch_Click, whose DocumentText reset is what triggers the search.
            if (!StatusBar.Visible)
                return;

            // Splits the search text into terms: a double-quoted phrase stays one term, otherwise
            // each run of word characters is a term and other punctuation is dropped. For example,
            // red "big dog" gives red and "big dog", and trimming quotes leaves big dog.
            Regex r = new Regex(@"""[^""]*""|\w+");

            // Find list of dates to display.
            Program.frmMain.m_DiaryDataTable.CaseSensitive = xbCase.Checked;
            String sFilter = "";
            if (txtFind.Text.Length > 0)
            {
                foreach (Match m in r.Matches(txtFind.Text))
                {
                    if (sFilter != "")
                        sFilter += " AND ";
                    // Terms are joined with AND, so a row must contain every term; red "big dog"
                    // gives LogEntry LIKE '*red*' AND LogEntry LIKE '*big dog*'.
                    sFilter += "LogEntry LIKE '*" + EscapeLikeValue(m.Value.Trim(new char[] { '"' })) + "*'";
                }
            }
            if (txtStartDate.Text.Length > 0)
            {
                if (sFilter.Length > 0)
                    sFilter += " AND ";
                // Date literals in a filter expression go between # signs and use the invariant
                // culture so the expression parser reads them whatever the user's locale.
                sFilter += "Date >= #" + m_StartDate.ToString(CultureInfo.InvariantCulture) + "#";
            }
            if (txtEndDate.Text.Length > 0)
            {
                if (sFilter.Length > 0)
                    sFilter += " AND ";
                sFilter += "Date <= #" + m_EndDate.ToString(CultureInfo.InvariantCulture) + "#";
            }
            // Newest entries come first; an empty filter makes Select return every row.
            DiaryDataSet.DiaryRow[] foundRows = (DiaryDataSet.DiaryRow[])Program.frmMain.m_DiaryDataTable.Select(sFilter, "Date DESC");

            if (foundRows.GetLength(0) > 0)
            {
                // \b on both sides limits matches to whole words when that box is checked;
                // unchecked, a term may sit inside a longer word.
                string strWholeWords = (xbWholeWords.Checked ? "\\b" : "");
                RegexOptions regExOptions = new RegexOptions();
                if (!(xbCase.Checked))
                    regExOptions = RegexOptions.IgnoreCase;

                lblSearching.Visible = true;
                ProgressBar.Visible = true;
                lblPercent.Text = "0%";
                lblPercent.Visible = true;
                StatusBar.Update();
                ProgressBar.Value = 0;
                // The progress bar counts rows, not percent.
                ProgressBar.Maximum = foundRows.GetLength(0);

                // Document.Write appends to the blank page loaded by the Search button.
                webFindList.Document.Write(m_strSearchListHeader);
                webFindList.Document.Write("<div><b>Entries matching search terms: " + txtFind.Text + "</b></div>");

                int nCounter = 0;
                int nNumRows = foundRows.GetLength(0);
                bool bSearching = (txtFind.Text.Length > 0);
                foreach (DiaryDataSet.DiaryRow foundRow in foundRows)
                {
                    StringBuilder Output = new StringBuilder(foundRow.LogEntry.Length + 512);
                    Output.Append("<div><b><a href='entry:");
                    Output.Append(foundRow.Date.ToString("D"));
                    Output.Append("'>");
                    Output.Append(foundRow.Date.ToString("MMMM d, yyyy"));
                    Output.Append("</a></b>: ");
                    if (bSearching)
                    {
                        // The set keeps a sentence once when several terms, or repeats of one
                        // term, match it.
                        HashSet<string> Sentences = new HashSet<string>();
                        foreach (Match m in r.Matches(txtFind.Text))
                        {
                            // A sentence here is a run of text free of . ? or ! that contains the
                            // term and ends at the next . ? or !, so the match always ends on a
                            // terminator.
                            string pattern = @"[^.?!]*" + strWholeWords + Regex.Escape(m.Value.Trim(new char[] { '"' })) + strWholeWords + @"[^.?!]*[.?!]";

                            MatchCollection foundInEntry = Regex.Matches(foundRow.LogEntry, pattern, regExOptions);
                            if (foundInEntry.Count > 0)
                            {
                                foreach (Match foundSentence in foundInEntry)
                                {
                                    if (!Sentences.Contains(foundSentence.Value))
                                    {
                                        Sentences.Add(foundSentence.Value);
                                    }
                                }
                            }
                        }

                        foreach (string Sentence in Sentences)
                        {
                            string strSentence = Sentence;
                            foreach (Match m in r.Matches(txtFind.Text))
                            {
                                // Marks each match by the rule the sentences were found with, in its own case.
                                strSentence = Regex.Replace(strSentence, strWholeWords + Regex.Escape(m.Value.Trim(new char[] { '"' })) + strWholeWords,
                                    "<span style='background-color:yellow'>$0</span>", regExOptions);
                            }
                            Output.Append("<div>");
                            // Trim removes the leading spaces the pattern picks up after the
                            // previous sentence's terminator.
                            Output.Append(strSentence.Trim());
                            Output.Append("</div>");
                        }
                        Output.Append("</div>\n");
                        webFindList.Document.Write(Output.ToString());
                    }
                    else
                    {
                        // With only a date range, the whole entry text is shown.
                        Output.Append(foundRow.LogEntry);
                        Output.Append("</div>\n");
                        webFindList.Document.Write(Output.ToString());
                    }
                    nCounter++;
                    // Repaints progress every 100 rows; for 250 rows it shows 40% and 80%, and the
                    // lines after the loop show 100%.
                    if (nCounter % 100 == 0)
                    {
                        ProgressBar.Value = nCounter;
                        lblPercent.Text = (nCounter * 100 / nNumRows).ToString() + "%";
                        StatusBar.Update();
                    }
                }
                ProgressBar.Value = nCounter;
                lblPercent.Text = (nCounter * 100 / nNumRows).ToString() + "%";
                StatusBar.Update();

                webFindList.Document.Write(m_strFooter);
            }
            else
            {
                // Nothing was written, so the blank page's body is replaced with a message.
                webFindList.Document.Body.InnerHtml = "<div><b>No entries found containing \"" + txtFind.Text + "\"</b></div>";
            }

            lblSearching.Visible = false;
            ProgressBar.Visible = false;
            lblPercent.Visible = false;
        }

        /// <summary>
        /// A valid date is rewritten in month-name form, which DateTime.Parse reads back on the
        /// next Leave; on failure m_StartDate keeps its earlier value and focus returns to the box.
        /// </summary>
        private void txtStartDate_Leave(object sender, EventArgs e)
        {
            // Default value means no start date has been specified.
            if (txtStartDate.Text.Length == 0)
            {
                m_StartDate = DateTime.MinValue;
                return;
            }

            try
            {
                m_StartDate = DateTime.Parse(txtStartDate.Text);
                txtStartDate.Text = m_StartDate.ToString("MMMM d, yyyy");
            }
            catch
            {
                MessageBox.Show("Please enter a valid start date, or leave this field blank.",
                    "Error");
                txtStartDate.Focus();
            }
        }

        /// <summary>
        /// Same rules as the start date, for the upper bound of the range.
        /// </summary>
        private void txtEndDate_Leave(object sender, EventArgs e)
        {
            // Default value means no end date has been specified.
            if (txtEndDate.Text.Length == 0)
            {
                m_EndDate = DateTime.MinValue;
                return;
            }

            try
            {
                m_EndDate = DateTime.Parse(txtEndDate.Text);
                txtEndDate.Text = m_EndDate.ToString("MMMM d, yyyy");
            }
            catch
            {
                MessageBox.Show("Please enter a valid end date, or leave this field blank.",
                    "Error");
                txtEndDate.Focus();
            }
        }

        private void SetButtonStates()
        {
            // Determine if any search conditions exist.
            bool bEnable = false;
            // Searching needs at least one condition.
            if (txtFind.Text.Length > 0 || txtStartDate.Text.Length > 0 || txtEndDate.Text.Length > 0)
                bEnable = true;

            btnSearch.Enabled = bEnable;
        }

        /// <summary>
        /// Each box's text change rechecks whether any search condition is present.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            SetButtonStates();
        }

        private void txtStartDate_TextChanged(object sender, EventArgs e)
        {
            SetButtonStates();
        }

        private void txtEndDate_TextChanged(object sender, EventArgs e)
        {
            SetButtonStates();
        }
    }
}
