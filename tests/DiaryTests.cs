using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The windows share Program.frmMain, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiaryApplication
{
    public class DiaryTests : IDisposable
    {
        readonly string m_strDiaryFile = Path.GetTempFileName();

        public DiaryTests()
        {
            DiaryDataSet diary = new DiaryDataSet();
            diary.Diary.Rows.Add(new DateTime(2026, 10, 3), "Bought a red car. The dealer was kind! We drove to the lake.");
            diary.Diary.Rows.Add(new DateTime(2026, 10, 17), "Rain all day. The car is in the carport.");
            diary.Diary.Rows.Add(new DateTime(2026, 11, 14), "Red car needs new tyres. Soup for the neighbours.");
            diary.WriteXml(m_strDiaryFile);

            // As Program.Main starts the program.
            Program.frmMain = new frmMain(m_strDiaryFile);
            Program.frmMain.Show();
        }

        public void Dispose()
        {
            Program.frmMain.Dispose();
            File.Delete(m_strDiaryFile);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        static void PumpUntil(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static frmFindText OpenSearchWindow()
        {
            Find<Button>(Program.frmMain, "btnSearch").PerformClick();
            return (frmFindText)Program.frmMain.OwnedForms[0];
        }

        [Fact]
        public void StartLoadsTheDiaryFile()
        {
            Assert.Equal(3, Program.frmMain.m_DiaryDataTable.Rows.Count);
            DiaryDataSet.DiaryRow row = (DiaryDataSet.DiaryRow)Program.frmMain.m_DiaryDataTable.Rows[1];
            Assert.Equal(new DateTime(2026, 10, 17), row.Date);
            Assert.Equal("Rain all day. The car is in the carport.", row.LogEntry);
        }

        [Fact]
        public void SearchIsEnabledOnlyWithATextOrADate()
        {
            frmFindText find = OpenSearchWindow();
            Button btnShowAll = Find<Button>(find, "btnShowAll");
            Assert.False(btnShowAll.Enabled);
            find.txtFind.Text = "car";
            Assert.True(btnShowAll.Enabled);
            find.txtFind.Text = "";
            find.txtEndDate.Text = "2026-10-20";
            Assert.True(btnShowAll.Enabled);
            find.txtEndDate.Text = "";
            Assert.False(btnShowAll.Enabled);
        }

        [Fact]
        public void LeavingADateFieldRewritesTheDate()
        {
            frmFindText find = OpenSearchWindow();
            find.txtStartDate.Focus();
            find.txtStartDate.Text = "2026-10-05";
            find.txtFind.Focus();
            Assert.Equal("October 5, 2026", find.txtStartDate.Text);
        }

        [Fact]
        public void ShowEntryMarksTheFirstTermOnceTheCallerReturns()
        {
            RichTextBox txtEntry = Find<RichTextBox>(Program.frmMain, "txtEntry");
            Program.frmMain.ShowEntry(new DateTime(2026, 10, 3));
            Program.frmMain.m_strHighlightText = "lake \"red car\"";
            PumpUntil(() => Program.frmMain.m_strHighlightText.Length == 0);
            Assert.Equal("red car", txtEntry.SelectedText);
            Assert.Equal(9, txtEntry.SelectionStart);
        }

        [Fact]
        public void FindNextSelectsTheNextOccurrence()
        {
            RichTextBox txtEntry = Find<RichTextBox>(Program.frmMain, "txtEntry");
            Program.frmMain.ShowEntry(new DateTime(2026, 10, 17));
            Program.frmMain.txtSearch.Text = "car";
            Button btnFindNext = Find<Button>(Program.frmMain, "btnFindNext");
            btnFindNext.PerformClick();
            Assert.Equal(18, txtEntry.SelectionStart);
            btnFindNext.PerformClick();
            Assert.Equal(32, txtEntry.SelectionStart);
            Program.frmMain.m_SearchInfo.MatchWords = true;
            btnFindNext.PerformClick();
            Assert.Equal(32, txtEntry.SelectionStart);
        }
    }
}
