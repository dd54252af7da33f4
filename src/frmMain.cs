using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DiaryApplication
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        public DiaryDataSet.DiaryDataTable m_DiaryDataTable;
        // Set by the search window to mark its search text in the entry it shows.
        public string m_strHighlightText = "";
        public SearchInfo m_SearchInfo = new SearchInfo();

        public frmMain(string strDiaryFile)
        {
            InitializeComponent();

            DiaryDataSet diary = new DiaryDataSet();
            if (strDiaryFile != null)
                diary.ReadXml(strDiaryFile);
            m_DiaryDataTable = diary.Diary;
        }

        public void ShowEntry(DateTime date)
        {
            DiaryDataSet.DiaryRow row = (DiaryDataSet.DiaryRow)m_DiaryDataTable.Rows.Find(date);
            lblDate.Text = date.ToString("D");
            txtEntry.Text = (row != null ? row.LogEntry : "");
            Activate();

            // The search window sets m_strHighlightText right after this call, so the marking is
            // posted to run once the caller has returned.
            BeginInvoke(new MethodInvoker(HighlightSearchText));
        }

        private void HighlightSearchText()
        {
            if (m_strHighlightText.Length == 0)
                return;

            // Splits the text into terms the way the search window does.
            Regex r = new Regex(@"""[^""]*""|\w+");
            int nFirst = -1;
            int nLength = 0;
            foreach (Match m in r.Matches(m_strHighlightText))
            {
                string strTerm = m.Value.Trim(new char[] { '"' });
                int nFound = txtEntry.Find(strTerm, GetFindOptions());
                if (nFound >= 0 && (nFirst < 0 || nFound < nFirst))
                {
                    nFirst = nFound;
                    nLength = strTerm.Length;
                }
            }
            if (nFirst >= 0)
                txtEntry.Select(nFirst, nLength);
            m_strHighlightText = "";
        }

        private RichTextBoxFinds GetFindOptions()
        {
            RichTextBoxFinds options = RichTextBoxFinds.None;
            if (m_SearchInfo.MatchCase)
                options |= RichTextBoxFinds.MatchCase;
            if (m_SearchInfo.MatchWords)
                options |= RichTextBoxFinds.WholeWord;
            return options;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            int nFound;
            if (m_SearchInfo.SearchDirection == 1)
                nFound = txtEntry.Find(txtSearch.Text, txtEntry.SelectionStart + txtEntry.SelectionLength,
                    txtEntry.TextLength, GetFindOptions());
            else
                nFound = txtEntry.Find(txtSearch.Text, 0, txtEntry.SelectionStart,
                    GetFindOptions() | RichTextBoxFinds.Reverse);
            // Mono's Find does not select what it finds. The selection stays when nothing is found.
            if (nFound >= 0)
                txtEntry.Select(nFound, txtSearch.Text.Length);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Owned and not modal: it stays open while its results are opened here.
            frmFindText findForm = new frmFindText();
            findForm.Show(this);
        }
    }

    public class SearchInfo
    {
        // 1 searches forward, any other value backward.
        public int SearchDirection = 1;
        public bool MatchCase;
        public bool MatchWords;
    }
}
