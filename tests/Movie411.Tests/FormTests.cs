using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Movie411;
using Xunit;

namespace Movie411.Tests
{
    public class FormTests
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
    }
}
