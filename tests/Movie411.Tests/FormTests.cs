using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Movie411;
using Xunit;

namespace Movie411.Tests
{
    public class FormTests : IClassFixture<SitesFixture>
    {
        // Opens the real Form1 on an STA thread, runs its Load, and hands it to the test
        private static void WithForm(Action<Form1> test)
        {
            // Form1_Load warns and waits for a click when www.google.com does not resolve
            try
            {
                Dns.GetHostEntry("www.google.com");
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("www.google.com does not resolve: add the line '127.0.0.1 www.google.com' to /etc/hosts (README).", ex);
            }

            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Form1 form = new Form1();
                try
                {
                    form.Show();
                    Application.DoEvents();
                    test(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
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

        private static string Status(Form1 form)
        {
            return ((StatusStrip)form.Controls["statusStrip1"]).Items["toolStripStatusLabel1"].Text;
        }

        // Picks the online database, types the title and clicks Search; returns the listed results
        private static Form1.Item[] Search(Form1 form, int website, string title)
        {
            ((ComboBox)form.Controls["ddWebsite"]).SelectedIndex = website;
            form.Controls["txtMovieTitle"].Text = title;
            ((Button)form.Controls["btnSearch"]).PerformClick();
            ListBox lstResults = (ListBox)form.Controls["lstResults"];
            Form1.Item[] items = new Form1.Item[lstResults.Items.Count];
            lstResults.Items.CopyTo(items, 0);
            return items;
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
            });
        }

        [Fact]
        public void SearchImdb_ListsSeveralMatchesOrTheOneTitlePage()
        {
            WithForm(form =>
            {
                Form1.Item[] items = Search(form, 1, "matrix");
                Assert.False(form.Controls["chkBackCover"].Enabled);
                Assert.Equal(new[] { "The Matrix", "The Matrix Reloaded" }, items.Select(item => item.strText));
                Assert.Equal("tt0133093|http://ia.imdb.com/media/imdb/posters/tt0133093m.jpg", items[0].strValue);
                Assert.Equal("Search results completed.", Status(form));

                items = Search(form, 1, "casablanca");
                Assert.Equal("Casablanca", Assert.Single(items).strText);
                Assert.Equal("tt0034583|http://ia.imdb.com/media/imdb/posters/tt0034583m.jpg", items[0].strValue);
            });
        }

        [Fact]
        public void Search_NothingMatches_SaysNoItemsFound()
        {
            WithForm(form =>
            {
                Assert.Empty(Search(form, 0, "zorro"));
                Assert.Equal("No items found.", Status(form));
                Assert.Empty(Search(form, 1, "zorro"));
                Assert.Equal("No items found.", Status(form));
            });
        }
    }
}
