/*
 * Drives the real Form1 through its named controls, the way a user would, while SitesFixture's
 * local server answers the form's web requests through the default proxy. WithForm gives each test
 * a shown form on its own STA thread and rethrows any failure on the test's thread. Search,
 * PickFirst and Save build on each other: Save runs a search, selects the first result and clicks
 * Save into a new temp folder. Results are read back through the status strip label, control
 * Enabled and Visible flags, picture formats and the files written.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Movie411;
using Xunit;

namespace Movie411.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create one SitesFixture before the first test of this class and
    /// dispose it after the last, so the proxy is already set when any form makes a request.
    /// </summary>
    public class FormTests : IClassFixture<SitesFixture>
    {
        // Opens the real Form1 on an STA thread, runs its Load, and hands it to the test
        private static void WithForm(Action<Form1> test)
        {
            // Form1_Load warns and waits for a click when www.google.com does not resolve
            try
            {
                // Checking here makes a missing host entry fail the test at once, instead of
                // leaving the form's warning open and the form's thread blocked.
                Dns.GetHostEntry("www.google.com");
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("www.google.com does not resolve: add the line '127.0.0.1 www.google.com' to /etc/hosts (README).", ex);
            }

            // Written on the form's thread and read only after Join, which also makes the write
            // visible to this thread.
            Exception failure = null;
            // Windows Forms controls and dialogs need a single-threaded apartment, so each form
            // runs on a new thread that is set to STA before Start.
            Thread thread = new Thread(() =>
            {
                Form1 form = new Form1();
                try
                {
                    // Show raises Load, and DoEvents handles the messages already queued, so the
                    // form is set up before the test body touches it.
                    form.Show();
                    Application.DoEvents();
                    test(form);
                }
                catch (Exception ex)
                {
                    // Assertion failures are caught and kept, because an exception left unhandled
                    // on this thread would end the whole process instead of failing one test.
                    failure = ex;
                }
                finally
                {
                    // Runs even when the test fails, so no window carries into the next test.
                    form.Close();
                    form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                // The original exception, with its stack trace, stays as InnerException.
                throw new Exception("Test failed on the form's thread", failure);
            }
        }

        [Fact]
        public void Start_OpensWithDvdEmpireAndDesktopFolder()
        {
            WithForm(form =>
            {
                Assert.Equal("Movie411 v1.2", form.Text);
                Assert.Equal("DVD Empire", form.Controls["ddWebsite"].Text);
                Assert.True(form.Controls["chkBackCover"].Enabled);
                PictureBox pbCover = (PictureBox)form.Controls["pbCover"];
                Assert.False(pbCover.Visible);
                Assert.Null(pbCover.Image);
                Assert.NotNull(((PictureBox)form.Controls["pbAbout"]).Image);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), form.Controls["txtFilePath"].Text);
            });
        }

        /// <summary>
        /// The form reports the outcome of a search or a save through this label.
        /// </summary>
        private static string Status(Form1 form)
        {
            return ((StatusStrip)form.Controls["statusStrip1"]).Items["toolStripStatusLabel1"].Text;
        }

        // Picks the online database, types the title and clicks Search; returns the listed results
        private static Form1.Item[] Search(Form1 form, int website, string title)
        {
            ((ComboBox)form.Controls["ddWebsite"]).SelectedIndex = website;
            // The list is read right after PerformClick, so this relies on the form finishing the
            // search inside the click handler.
            form.Controls["txtMovieTitle"].Text = title;
            ((Button)form.Controls["btnSearch"]).PerformClick();
            ListBox lstResults = (ListBox)form.Controls["lstResults"];
            // CopyTo into a typed array throws if any list entry is not a Form1.Item.
            Form1.Item[] items = new Form1.Item[lstResults.Items.Count];
            lstResults.Items.CopyTo(items, 0);
            return items;
        }

        // Raises a control's Click as a mouse click does (a PictureBox has no PerformClick)
        private static void Click(Control control)
        {
            // OnClick is protected, so reflection calls it on the control to run the form's Click
            // handlers.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        // Searches, picks the first result and returns the small cover's image format
        private static ImageFormat PickFirst(Form1 form, int website, string title)
        {
            // Results are ignored here; selecting index 0 afterwards is expected to load the small
            // cover, which the Visible check below confirms.
            Search(form, website, title);
            ((ListBox)form.Controls["lstResults"]).SelectedIndex = 0;
            PictureBox pbCover = (PictureBox)form.Controls["pbCover"];
            Assert.True(pbCover.Visible);
            // RawFormat gives the encoding the picture was decoded from, which tells a GIF
            // fallback apart from a JPEG cover.
            return pbCover.Image.RawFormat;
        }

        private static string NewFolder()
        {
            // The "N" format gives 32 hex digits without dashes, so each call gets its own empty
            // folder under the temp path.
            string strPath = Path.Combine(Path.GetTempPath(), "Movie411." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        // Fills the save location, picks the first result and clicks Save; returns the saved files
        private static string[] Save(Form1 form, int website, string title)
        {
            // A fresh folder means the listed files can only be the ones this save wrote.
            string strPath = NewFolder();
            PickFirst(form, website, title);
            form.Controls["txtFilePath"].Text = strPath;
            ((Button)form.Controls["btnSave"]).PerformClick();
            // Sorting by name gives a fixed order to compare against, whatever order GetFiles
            // returns.
            return Directory.GetFiles(strPath).Select(Path.GetFileName).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void SearchDvdEmpire_ListsMatchingTitles()
        {
            WithForm(form =>
            {
                Form1.Item[] items = Search(form, 0, "matrix");
                Assert.Equal(new[] { "The Matrix", "The Matrix Reloaded" }, items.Select(item => item.strText));
                Assert.Equal(new[] { "103981", "213530" }, items.Select(item => item.strValue));
                Assert.Equal("Search results completed.", Status(form));

                // A network error ends the search with a message and gives the search controls back
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // Pointing the process-wide default proxy at a loopback port the test expects to
                // be unreachable makes the next search fail; the finally puts the fixture's proxy
                // back for the later tests.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
                try
                {
                    Search(form, 0, "matrix");
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
                // After the failure the title box and Search button must be enabled again.
                Assert.Equal("Search could not be completed.", Status(form));
                Assert.True(form.Controls["txtMovieTitle"].Enabled);
                Assert.True(form.Controls["btnSearch"].Enabled);
            });
        }

        [Fact]
        public void SearchImdb_ListsSeveralMatchesOrTheOneTitlePage()
        {
            WithForm(form =>
            {
                Form1.Item[] items = Search(form, 1, "matrix");
                // Choosing the second site turns off the back-cover option.
                Assert.False(form.Controls["chkBackCover"].Enabled);
                Assert.Equal(new[] { "The Matrix", "The Matrix Reloaded" }, items.Select(item => item.strText));
                // For this site an entry's value joins the title id and the poster address with a
                // '|'.
                Assert.Equal("tt0133093|http://ia.imdb.com/media/imdb/posters/tt0133093m.jpg", items[0].strValue);
                Assert.Equal("Search results completed.", Status(form));

                items = Search(form, 1, "casablanca");
                // A title that leads straight to one title page still gives exactly one list
                // entry.
                Assert.Equal("Casablanca", Assert.Single(items).strText);
                Assert.Equal("tt0034583|http://ia.imdb.com/media/imdb/posters/tt0034583m.jpg", items[0].strValue);
            });
        }

        [Fact]
        public void Search_NothingMatches_SaysNoItemsFound()
        {
            WithForm(form =>
            {
                // Both sites must give an empty list and the same status.
                Assert.Empty(Search(form, 0, "zorro"));
                Assert.Equal("No items found.", Status(form));
                Assert.Empty(Search(form, 1, "zorro"));
                Assert.Equal("No items found.", Status(form));
            });
        }

        [Fact]
        public void Cover_ShowsFallbackEnlargesAndCloses()
        {
            WithForm(form =>
            {
                // The first "metropolis" result yields a GIF, the fallback picture, and the first
                // "matrix" result yields a JPEG.
                Assert.Equal(ImageFormat.Gif, PickFirst(form, 0, "metropolis"));
                Assert.Equal(ImageFormat.Jpeg, PickFirst(form, 0, "matrix"));

                PictureBox pbCoverLarge = (PictureBox)form.Controls["pbCoverLarge"];
                // Every input control must be disabled while the large cover is open and enabled
                // again after it closes.
                string[] others = { "ddWebsite", "txtMovieTitle", "btnSearch", "lstResults", "txtFilePath", "btnBrowse", "chkMovieDetails", "chkFrontCover", "chkBackCover", "btnSave" };
                Click(form.Controls["pbCover"]);
                Assert.True(pbCoverLarge.Visible);
                Assert.Equal(ImageFormat.Jpeg, pbCoverLarge.Image.RawFormat);
                Assert.All(others, name => Assert.False(form.Controls[name].Enabled, name));

                Click(pbCoverLarge);
                Assert.False(pbCoverLarge.Visible);
                Assert.All(others, name => Assert.True(form.Controls[name].Enabled, name));
            });
        }

        [Fact]
        public void CoverImdb_ShowsPosterOrFallbackAndKeepsBackCoverOff()
        {
            WithForm(form =>
            {
                Assert.Equal(ImageFormat.Jpeg, PickFirst(form, 1, "matrix"));
                // Picked last, so the large cover opened below shows this GIF fallback.
                Assert.Equal(ImageFormat.Gif, PickFirst(form, 1, "metropolis"));

                Click(form.Controls["pbCover"]);
                Assert.Equal(ImageFormat.Gif, ((PictureBox)form.Controls["pbCoverLarge"]).Image.RawFormat);
                Click(form.Controls["pbCoverLarge"]);
                // Closing the large cover must give Save back without turning the back-cover
                // option on again.
                Assert.True(form.Controls["btnSave"].Enabled);
                Assert.False(form.Controls["chkBackCover"].Enabled);
            });
        }

        [Fact]
        public void Browse_PutsTheChosenFolderInSaveLocationAndCancelKeepsIt()
        {
            WithForm(form =>
            {
                string strPath = NewFolder();
                // The dialog is a private field, read through reflection so SelectedPath can be
                // preset and OK returns the new folder.
                FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(Form1).GetField("folderBrowserDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                dialog.SelectedPath = strPath;

                // Clicks Browse... and answers the dialog with the given button once it is open
                Action<string> browse = answer =>
                {
                    // PerformClick blocks while the dialog is open, but its modal loop keeps
                    // handling this thread's messages, so a Forms timer still ticks and can answer
                    // it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        // The dialog is found as a visible open form other than the main one, then
                        // its button with the wanted text.
                        Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                        Button button = open == null ? null : open.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                        if (button != null)
                        {
                            // Stopping before the click keeps a later tick from clicking again
                            // while the dialog closes.
                            timer.Stop();
                            button.PerformClick();
                        }
                    };
                    timer.Start();
                    ((Button)form.Controls["btnBrowse"]).PerformClick();
                    // Reached only once the dialog has returned.
                    timer.Dispose();
                };

                string strDesktop = form.Controls["txtFilePath"].Text;
                browse("Cancel");
                // Cancel must leave the earlier path, the desktop folder, unchanged.
                Assert.Equal(strDesktop, form.Controls["txtFilePath"].Text);
                browse("OK");
                Assert.Equal(strPath, form.Controls["txtFilePath"].Text);
            });
        }

        [Fact]
        public void SaveDvdEmpire_WritesDetailsAndBothCovers()
        {
            WithForm(form =>
            {
                // Sorted names, with the back cover written alongside the front cover and details.
                Assert.Equal(new[] { "Back.jpg", "Front.jpg", "Info.txt" }, Save(form, 0, "matrix"));
                Assert.Equal("Movie information file(s) saved successfully!", Status(form));

                string strPath = form.Controls["txtFilePath"].Text;
                string strInfo = File.ReadAllText(Path.Combine(strPath, "Info.txt"));
                Assert.StartsWith("The Matrix" + Environment.NewLine, strInfo);
                Assert.Contains("A computer hacker learns", strInfo);
                Assert.Contains(" - Keanu Reeves", strInfo);
                Assert.Contains("Length: 136 minutes", strInfo);
                // No '<' anywhere means markup from the page was stripped from the details.
                Assert.DoesNotContain("<", strInfo);
                Assert.Equal(ImageFormat.Jpeg, System.Drawing.Image.FromFile(Path.Combine(strPath, "Back.jpg")).RawFormat);
            });
        }

        [Fact]
        public void SaveImdb_WritesDetailsAndFrontCover()
        {
            WithForm(form =>
            {
                // Only the front cover and details are written, since the back-cover option stays
                // disabled for this site.
                Assert.Equal(new[] { "Front.jpg", "Info.txt" }, Save(form, 1, "casablanca"));
                Assert.False(form.Controls["chkBackCover"].Enabled);
                Assert.Equal("Movie information file(s) saved successfully!", Status(form));

                string strPath = form.Controls["txtFilePath"].Text;
                string strInfo = File.ReadAllText(Path.Combine(strPath, "Info.txt"));
                Assert.StartsWith("Casablanca" + Environment.NewLine, strInfo);
                Assert.Contains("Director: Michael Curtiz", strInfo);
                Assert.Contains("Humphrey Bogart ... Rick Blaine", strInfo);
                Assert.Contains("Runtime: 102 min", strInfo);
                Assert.Equal(ImageFormat.Jpeg, System.Drawing.Image.FromFile(Path.Combine(strPath, "Front.jpg")).RawFormat);
            });
        }

        [Fact]
        public void Save_NothingChecked_AsksForASaveOption()
        {
            WithForm(form =>
            {
                ((CheckBox)form.Controls["chkMovieDetails"]).Checked = false;
                ((CheckBox)form.Controls["chkFrontCover"]).Checked = false;
                ((CheckBox)form.Controls["chkBackCover"]).Checked = false;
                // With all three options cleared, the save writes nothing and only asks for an
                // option.
                Assert.Empty(Save(form, 0, "matrix"));
                Assert.Equal("Please select a save option...", Status(form));
            });
        }
    }
}
