/*
 * Drives the diary program's windows through xUnit: each test writes three entries to a temporary
 * XML file, opens the main form on it as the program does at start, and disposes the form and
 * deletes the file afterwards. Helpers reach controls by their Name, pump the message loop until a
 * condition holds, and run a search in the search window, waiting for the result list's
 * DocumentCompleted before returning its HTML. The tests then check loading, the enabling of
 * Search, date rewriting, marking and Find Next in an entry, the result list's content and order,
 * and opening a result.
 */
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
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own file, which
        /// GetTempFileName creates empty and WriteXml then overwrites.
        /// </summary>
        readonly string m_strDiaryFile = Path.GetTempFileName();

        public DiaryTests()
        {
            DiaryDataSet diary = new DiaryDataSet();
            // Values go in column order, date then text, as StartLoadsTheDiaryFile reads them
            // back; the entries differ in case, phrases and word endings (red/Red, a red car,
            // car/carport, tyres) so each search test can tell its rule apart.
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
            // xUnit calls this after every test, whether it passed or failed.
            Program.frmMain.Dispose();
            File.Delete(m_strDiaryFile);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The indexer looks only at the form's direct children, and an unknown name gives
            // null, which the cast keeps, so a misspelt name shows up later as a
            // NullReferenceException.
            return (T)form.Controls[name];
        }

        static void PumpUntil(Func<bool> done)
        {
            // On timeout the loop just returns, so a stuck test fails on its assert after ten
            // seconds instead of hanging.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
            {
                // Runs queued messages, such as a posted load completion; the sleep keeps the loop
                // from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static frmFindText OpenSearchWindow()
        {
            Find<Button>(Program.frmMain, "btnSearch").PerformClick();
            // The click is expected to have opened the search window as the first form the main
            // form owns; if none is owned, index 0 throws.
            frmFindText find = (frmFindText)Program.frmMain.OwnedForms[0];
            // Lets the empty page that Load sets finish loading.
            PumpUntil(() => Find<WebBrowser>(find, "webFindList").Document != null);
            return find;
        }

        static void EnterDate(TextBox txtDate, string strDate)
        {
            // Focusing the field and then moving the focus to txtFind makes it lose the focus,
            // which is when the date gets rewritten; setting Text alone leaves it as typed.
            txtDate.Focus();
            txtDate.Text = strDate;
            ((frmFindText)txtDate.FindForm()).txtFind.Focus();
        }

        // Clicks Search, waits for the search to run and returns the result list's HTML.
        static string Search(frmFindText find, string strFind, bool bMatchCase = false, bool bMatchWords = false)
        {
            find.txtFind.Text = strFind;
            Find<CheckBox>(find, "xbCase").Checked = bMatchCase;
            Find<CheckBox>(find, "xbWholeWords").Checked = bMatchWords;
            WebBrowser webFindList = Find<WebBrowser>(find, "webFindList");
            bool bDone = false;
            // A handler is added on every call and never removed; older ones only set the flags of
            // their own calls.
            webFindList.DocumentCompleted += delegate { bDone = true; };
            Find<Button>(find, "btnSearch").PerformClick();
            // The result page finishes loading only after the click has returned, so messages must
            // be pumped before DocumentText holds the results.
            PumpUntil(() => bDone);
            return webFindList.DocumentText;
        }

        const string Yellow = "<span style='background-color:yellow'>";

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
            Button btnSearch = Find<Button>(find, "btnSearch");
            Assert.False(btnSearch.Enabled);
            find.txtFind.Text = "car";
            Assert.True(btnSearch.Enabled);
            find.txtFind.Text = "";
            find.txtEndDate.Text = "2026-10-20";
            Assert.True(btnSearch.Enabled);
            find.txtEndDate.Text = "";
            Assert.False(btnSearch.Enabled);
        }

        [Fact]
        public void LeavingADateFieldRewritesTheDate()
        {
            frmFindText find = OpenSearchWindow();
            EnterDate(find.txtStartDate, "2026-10-05");
            Assert.Equal("October 5, 2026", find.txtStartDate.Text);
        }

        [Fact]
        public void ShowEntryMarksTheFirstTermOnceTheCallerReturns()
        {
            RichTextBox txtEntry = Find<RichTextBox>(Program.frmMain, "txtEntry");
            Program.frmMain.ShowEntry(new DateTime(2026, 10, 3));
            // Set after ShowEntry has returned; "red car" starts at 9 in "Bought a red car." and
            // so comes before "lake", so the earliest term in the text is selected, not the first
            // one typed, and the emptied field shows it is done.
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
            // In "Rain all day. The car is in the carport." car starts at 18 and carport at 32.
            btnFindNext.PerformClick();
            Assert.Equal(18, txtEntry.SelectionStart);
            btnFindNext.PerformClick();
            Assert.Equal(32, txtEntry.SelectionStart);
            // With whole words on, carport no longer matches, and the selection is expected to
            // stay at 32 rather than wrap back to 18.
            Program.frmMain.m_SearchInfo.MatchWords = true;
            btnFindNext.PerformClick();
            Assert.Equal(32, txtEntry.SelectionStart);
        }

        [Fact]
        public void SearchListsEntriesWithEveryTermNewestFirst()
        {
            string strList = Search(OpenSearchWindow(), "red car");
            Assert.Equal("red car", Program.frmMain.txtSearch.Text);
            Assert.DoesNotContain("October 17", strList);
            Assert.True(strList.IndexOf("November 14, 2026") < strList.IndexOf("October 3, 2026"));
            Assert.Contains("<div>Bought a " + Yellow + "red</span> " + Yellow + "car</span>.</div>", strList);
            // Both unquoted terms are needed, so the October 17 entry, which has car but not red,
            // is left out; only matching sentences are listed, so "The dealer was kind!" is
            // dropped.
            Assert.DoesNotContain("dealer", strList);
        }

        [Fact]
        public void AQuotedPhraseIsOneTerm()
        {
            string strList = Search(OpenSearchWindow(), "\"a red car\"");
            Assert.Contains(Yellow + "a red car</span>", strList);
            Assert.DoesNotContain("November 14", strList);
        }

        [Fact]
        public void MatchCaseNarrowsTheSearch()
        {
            // Only November's "Red car" keeps the capital; October 3 has "red".
            string strList = Search(OpenSearchWindow(), "Red", true);
            Assert.Contains("November 14", strList);
            Assert.DoesNotContain("October 3", strList);
        }

        [Fact]
        public void MatchWholeWordsNarrowsTheSentences()
        {
            frmFindText find = OpenSearchWindow();
            // "tyre" lies inside "tyres", so only the whole-word search loses that sentence.
            Assert.Contains("needs new", Search(find, "tyre"));
            Assert.DoesNotContain("needs new", Search(find, "tyre", false, true));
        }

        [Fact]
        public void DatesBoundTheSearchAndADatesOnlySearchListsWholeEntries()
        {
            frmFindText find = OpenSearchWindow();
            EnterDate(find.txtStartDate, "October 10, 2026");
            EnterDate(find.txtEndDate, "November 1, 2026");
            // With no text, each entry in the range is listed whole after its date.
            string strList = Search(find, "");
            Assert.Contains("October 17, 2026</a></b>: Rain all day. The car is in the carport.</div>", strList);
            Assert.DoesNotContain("October 3", strList);
            Assert.DoesNotContain("November 14", strList);
            // A date typed and searched while its field still has the focus is used as shown.
            find.txtStartDate.Focus();
            find.txtStartDate.Text = "October 1, 2026";
            // October 1 moves the start back far enough to take in October 3.
            Assert.Contains("October 3, 2026", Search(find, ""));
        }

        [Fact]
        public void NoMatchSaysSo()
        {
            Assert.Contains("No entries found containing \"snow\"", Search(OpenSearchWindow(), "snow"));
        }

        [Fact]
        public void OpeningAResultShowsTheEntryWithTheTermSelected()
        {
            frmFindText find = OpenSearchWindow();
            string strList = Search(find, "lake", true);
            // The link's entry: address goes to the browser's navigation, which the search window
            // turns into opening the entry.
            string strLink = System.Text.RegularExpressions.Regex.Match(strList, "href='(entry:[^']*)'").Groups[1].Value;
            Find<WebBrowser>(find, "webFindList").Navigate(strLink);
            RichTextBox txtEntry = Find<RichTextBox>(Program.frmMain, "txtEntry");
            PumpUntil(() => txtEntry.SelectionLength > 0);
            Assert.StartsWith("Bought a red car.", txtEntry.Text);
            Assert.Equal("lake", txtEntry.SelectedText);
            // The case and whole-word settings of the search go along to the main form for Find
            // Next.
            Assert.True(Program.frmMain.m_SearchInfo.MatchCase);
            Assert.False(Program.frmMain.m_SearchInfo.MatchWords);
        }

        [Fact]
        public void FurtherSearchesDoNotGrowTheMinimumSize()
        {
            frmFindText find = OpenSearchWindow();
            // Mono's status bar shrinks to nothing while its items are hidden; kept at its height,
            // as it is on Windows, the room made for it shows.
            Find<StatusStrip>(find, "StatusBar").AutoSize = false;
            Search(find, "car");
            System.Drawing.Size minimumSize = find.MinimumSize;
            Search(find, "car");
            // A second identical search must leave the minimum size as the first one set it.
            Assert.Equal(minimumSize, find.MinimumSize);
        }

        [Fact]
        public void TermsAreMarkedByTheSearchRules()
        {
            frmFindText find = OpenSearchWindow();
            // Matching ignores case but the mark keeps the text's own "Red".
            Assert.Contains("<div>" + Yellow + "Red</span> car needs", Search(find, "red"));
            // With whole words, car is marked but carport is left as it is.
            Assert.Contains("The " + Yellow + "car</span> is in the carport.", Search(find, "car", false, true));
        }
    }
}
