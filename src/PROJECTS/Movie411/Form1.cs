/*
 * Runs the main window for looking up a movie by title on one of two websites, listing the
 * matches, previewing a cover, and saving a details text file and cover images into a chosen
 * folder. btnSearch_Click downloads a result page, slices it between fixed text markers with the
 * help of SplitByString, and stores each match as an Item whose strValue holds a site-specific
 * key. lstResults_SelectedIndexChanged, pbCover_Click and btnSave_Click each read the selected
 * Item together with ddWebsite.SelectedIndex, so a key only makes sense for the site index that
 * produced it. Downloads run synchronously on the UI thread; search and save show a wait cursor
 * and disable their button meanwhile, and their failures are caught step by step and reported in
 * the status strip or a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace Movie411
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Scratch buffer shared by btnSearch_Click and btnSave_Click: each download overwrites it
        /// and it is then cut down in place, so its content only has meaning inside the handler
        /// that last set it.
        /// </summary>
        private string strHTML = "";
        /// <summary>
        /// Fixed output names for the details text and the two cover images; btnSave_Click joins
        /// each to the folder in txtFilePath with "/", so saving again to the same folder replaces
        /// the earlier files.
        /// </summary>
        private string strFileDetails = "Info.txt";
        private string strFileFront = "Front.jpg";
        private string strFileBack = "Back.jpg";

        public Form1()
        {
            // Builds the controls and wires the event handlers below; Form1_Load then sets the
            // starting state.
            InitializeComponent();
        }

        /// <summary>
        /// Fetches the search page of the site chosen in ddWebsite and fills lstResults with one
        /// Item per match. The page is parsed by cutting between fixed text markers, so a marker
        /// missing from the page makes IndexOf return -1 and Substring throw, which lands in the
        /// outer catch.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string strFileURL = "";
            string[] sArrayItems;
            string strValue = "";
            string strItemID = "";
            string strText = "";

            // The list is cleared before the preview is hidden, so even if clearing raises
            // lstResults_SelectedIndexChanged, which makes pbCover visible, the following lines
            // leave it hidden and empty.
            lstResults.Items.Clear();

            // Hide cover preview panel
            pbCover.Visible = false;
            pbCover.Image = null;
         
            // Search website           
            Cursor.Current = Cursors.WaitCursor;
            // The download below blocks the UI thread; disabling the title box and the button
            // stops a second search from being started through them until the restore after the
            // catch.
            toolStripStatusLabel1.Text = "Downloading search results...";
            txtMovieTitle.Enabled = false;
            btnSearch.Enabled = false;

            // A new client is made for each search, and the header set here goes with its request.
            WebClient downloader = new WebClient();
            downloader.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.04506.30)");
            
            try
            {
                // Case numbers follow the item order of ddWebsite: 0 is the first listed site, 1
                // the second, and -1 (nothing selected) falls to default.
                switch (ddWebsite.SelectedIndex)
                {
                    case 0:

                        // The typed title is wrapped in %22, an encoded double quote, and appended
                        // as typed.
                        strFileURL = "http://www.dvdempire.com/Exec/v5_search_item.asp?string=%22" + txtMovieTitle.Text + "%22";
                        strHTML = downloader.DownloadString(strFileURL);

                        // A result page is recognised by the text of its first numbered entry;
                        // without it the status reports no items and the list stays empty.
                        if (strHTML.IndexOf("&nbsp;1.") > 0)
                        {                        
                            // The page is cut to start at the first result row and end before a
                            // later marker, so the last piece from the split below stops there.
                            strHTML = strHTML.Substring(strHTML.IndexOf("<tr><td valign='top' align='right'>&nbsp;"));
                            strHTML = strHTML.Substring(0, strHTML.IndexOf("Phone #:"));

                            strItemID = "<tr><td valign='top' align='right'>&nbsp;";
                            // SplitByString returns the text before the first row marker as
                            // element 0, so the loop starts at 1 and each later element holds one
                            // result row.
                            sArrayItems = SplitByString(strHTML, strItemID);
                            for (int i = 1; i < sArrayItems.Length; i++)
                            {                           
                                strItemID = sArrayItems[i];                          
                                strValue = strItemID.Substring(strItemID.IndexOf("item_id="));
                                strValue = strValue.Substring(0, strValue.IndexOf("'><img "));
                                // The key is the text after the 8 characters of item_id= and
                                // before &searchID=; for item_id=12345&searchID=9, IndexOf gives
                                // 13, the length is 13 - 8 = 5 and the key is 12345.
                                string strItemValue = strValue.Substring(8, strValue.IndexOf("&searchID=") - 8);
                                // The title link in the row repeats the same query with & written
                                // as &amp; and followed by '>. With one ampersand in strValue that
                                // markup is strValue.Length + 4 + 2 characters long, so skipping
                                // strValue.Length + 6 lands on the first character of the title.
                                strText = strItemID.Substring(strItemID.IndexOf((strValue.Replace("&", "&amp;") + "'>")));
                                strText = strText.Substring(strValue.Length + 6);
                                // The title ends at one of three known closing sequences, tried in
                                // order; a row matching none still gets an Item labelled (Title
                                // Not Found), so its key stays selectable.
                                if (strText.IndexOf("</a> </b><span class='fontsmall2'>") > 0)
                                {
                                    strText = strText.Substring(0, strText.IndexOf("</a> </b><span class='fontsmall2'>"));
                                }
                                else if (strText.IndexOf("</a> </b> <br><span class='fontsmall'>") > 0)
                                {
                                    strText = strText.Substring(0, strText.IndexOf("</a> </b> <br><span class='fontsmall'>"));
                                }
                                else if (strText.IndexOf("</a> </b> <img src='") > 0)
                                {
                                    strText = strText.Substring(0, strText.IndexOf("</a> </b> <img src='"));
                                }
                                else
                                {
                                    strText = "(Title Not Found)";
                                }
                            
                                // Item.ToString returns strText, so the list shows the title while
                                // strValue keeps the key used by preview and save.
                                Item item = new Item();
                                item.strText = strText;
                                item.strValue = strItemValue;
                                lstResults.Items.Add(item);
                            }
                            toolStripStatusLabel1.Text = "Search results completed.";
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = "No items found.";
                        }

                        break;

                    case 1:

                        strFileURL = "http://www.imdb.com/find?s=tt&q=%22" + txtMovieTitle.Text + "%22";
                        strHTML = downloader.DownloadString(strFileURL);

                        // Unless No Matches. appears past index 0 the page counts as a hit; a page
                        // with a Titles section is parsed as a list, any other page as a single
                        // title.
                        if (strHTML.IndexOf("No Matches.") <= 0)
                        {
                            string strCoverURL = "";
                            if (strHTML.IndexOf("<p><b>Titles") > 0)
                            {
                                // The list region runs from the Titles heading to the suggestions
                                // heading; splitting it on title links gives one piece per link,
                                // with element 0 the text before the first.
                                strHTML = strHTML.Substring(strHTML.IndexOf("<p><b>Titles"));
                                strHTML = strHTML.Substring(0, strHTML.IndexOf("<b>Suggestions For Improving Your Results</b>"));

                                strItemID = "<a href=\"/title/";
                                sArrayItems = SplitByString(strHTML, strItemID);
                                for (int i = 1; i < sArrayItems.Length; i++)
                                {
                                    strItemID = sArrayItems[i];
                                
                                    // Pieces carrying an image script hold a cover address and
                                    // produce no Item; the address waits in strCoverURL, is
                                    // attached to the next non-image piece and is then reset, so
                                    // covers pair with titles only through this ordering.
                                    if (strItemID.IndexOf("new Image()") > 0)
                                    {
                                        // 10 is the length of <img src=", so the slice starts at
                                        // the address and ends before the width attribute; its
                                        // t.jpg suffix is then rewritten to m.jpg.
                                        strCoverURL = strItemID.Substring(strItemID.IndexOf("<img src=\"") + 10);
                                        strCoverURL = strCoverURL.Substring(0, strCoverURL.IndexOf("\" width=\"23\""));
                                        strCoverURL = strCoverURL.Replace("t.jpg", "m.jpg");
                                    }
                                    else
                                    {
                                        // The key is the path text before the first /", and a
                                        // waiting cover turns it into id|address, the form that
                                        // the preview, enlarge and save handlers split on |.
                                        strValue = strItemID.Substring(0, strItemID.IndexOf("/\""));

                                        if (strCoverURL != "")
                                        {
                                            strValue = strValue + "|" + strCoverURL;
                                            strCoverURL = "";
                                        }

                                        // A missing link text affects only this entry: the inner
                                        // catch labels it (Title Not Found) instead of ending the
                                        // whole search, and &#34; is turned back into a double
                                        // quote.
                                        try
                                        {
                                            strText = strItemID.Substring(strItemID.IndexOf("/\">") + 3);
                                            strText = strText.Substring(0, strText.IndexOf("</a>"));
                                            strText = strText.Replace("&#34;", "\"");
                                        }
                                        catch
                                        {
                                            strText = "(Title Not Found)";
                                        }
                                   
                                        Item item = new Item();
                                        item.strText = strText;
                                        item.strValue = strValue;
                                        lstResults.Items.Add(item);
                                    }
                                }
                            }
                            else
                            {
                                // 40 is the length of the link prefix searched for here, so the
                                // slice begins right after it and ends before the onClick
                                // attribute; tt is put in front to form the key.
                                strValue = strHTML.Substring(strHTML.IndexOf("<a href=\"/mymovies/list?pending&amp;add=") + 40);
                                strValue = strValue.Substring(0, strValue.IndexOf("\" onClick=\""));
                                strValue = "tt" + strValue;

                                // When the page has a poster anchor, the address after its src="
                                // (5 characters) is kept up to and including m.jpg (IndexOf + 5)
                                // and appended after |, giving the same id|address form as list
                                // entries.
                                if (strHTML.IndexOf("<a name=\"poster\"") > 0)
                                {
                                    strCoverURL = strHTML.Substring(strHTML.IndexOf("<a name=\"poster\""));
                                    strCoverURL = strCoverURL.Substring(strCoverURL.IndexOf("src=\"") + 5);
                                    strCoverURL = strCoverURL.Substring(0, strCoverURL.IndexOf("m.jpg\"") + 5);
                                    strValue = strValue + "|" + strCoverURL;
                                }


                                // 7 skips <title>; the name is cut before the first " (1" or,
                                // failing that, the first " (2", and otherwise the last seven
                                // characters before </title> are dropped.
                                strText = strHTML.Substring(strHTML.IndexOf("<title>") + 7);
                                if (strText.IndexOf(" (1") > 0)
                                {
                                    strText = strText.Substring(0, strText.IndexOf(" (1"));                               
                                }
                                else if (strText.IndexOf(" (2") > 0) 
                                {
                                    strText = strText.Substring(0, strText.IndexOf(" (2"));
                                }
                                else
                                {
                                    strText = strText.Substring(0, strText.IndexOf("</title>") - 7);
                                }
                            
                                Item item = new Item();
                                item.strText = strText;
                                item.strValue = strValue;
                                lstResults.Items.Add(item);
                            }
                            // Reached from both the list and the single-title branches once all
                            // Items are added.
                            toolStripStatusLabel1.Text = "Search results completed.";
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = "No items found.";
                        }
                    
                        break;
 
                    default:
                        toolStripStatusLabel1.Text = "No online database selected.";
                        break;
                }
            }
            catch
            {
                // Any exception, from the download or from a Substring given -1 by a missing
                // marker, ends up here; Items added before the failure stay in the list.
                toolStripStatusLabel1.Text = "Search could not be completed.";
            }

            // Runs after both success and the catch, so in either case the controls disabled above
            // are enabled again.
            Cursor.Current = Cursors.Default;
            txtMovieTitle.Enabled = true;
            btnSearch.Enabled = true;           
        }

        /// <summary>
        /// Sets the starting state; selecting index 0 also raises ddWebsite_SelectedIndexChanged,
        /// which enables the back-cover box.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Set combobox to display Website = DVD Empire first
            ddWebsite.SelectedIndex = 0;

            // Hide cover preview panel
            pbCover.Visible = false;

            // Set focus to Movie Title text box
            txtMovieTitle.Focus();

            // Set default file path to the Desktop
            txtFilePath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

            // Check internet connection availability
            try
            {
                // Resolving a fixed host name serves as the connectivity check; any exception from
                // the lookup shows the warning and closes the form.
                Dns.GetHostEntry("www.google.com");               
            }
            catch 
            {
                MessageBox.Show("You must be connected to the internet to use this application.\n\nThe application will now close...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only an OK result replaces the path; cancelling keeps the previous folder.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Saves the selected result's details and covers into txtFilePath. The three parts run in
        /// separate try blocks, so a failure in one shows its own warning while the others still
        /// run; with nothing selected each part is skipped without a message.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            toolStripStatusLabel1.Text = "Saving files...";
            btnSave.Enabled = false;

            // One client serves every download in this click; files go to the folder text joined
            // with "/" and the fixed names held in the fields above.
            WebClient downloader = new WebClient();
            
            // Save Movie Details
            if (chkMovieDetails.Checked == true)
            {
                try
                {
                    Item selectedItem = lstResults.SelectedItem as Item;
                    if (selectedItem != null)
                    {
                        switch (ddWebsite.SelectedIndex)
                        {
                            case 0:
                                // The item page is cut from the Synopsis heading to the Reviews
                                // heading; a missing heading makes Substring throw and the catch
                                // shows the details warning.
                                strHTML = downloader.DownloadString("http://www.dvdempire.com/Exec/v4_item.asp?item_id=" + selectedItem.strValue);
                                strHTML = strHTML.Substring(strHTML.IndexOf("<b>Synopsis</b>"));
                                strHTML = strHTML.Substring(0, strHTML.IndexOf("<b>Reviews</b>"));

                                // The lazy pattern removes every tag, including tags that span
                                // line breaks, leaving the visible text that the replacements
                                // below lay out.
                                strHTML = Regex.Replace(strHTML, "<(.|\\n)*?>", string.Empty);
                                strHTML = strHTML.Replace("&nbsp;", " ");
                                strHTML = strHTML.Replace("&#149;", Environment.NewLine + " -");
                                strHTML = strHTML.Replace("Browsei", "");
                                // Triple line breaks are removed before the heading replacements,
                                // which insert their own; if this ran later it would also strip
                                // the three breaks put before Product Information.
                                strHTML = strHTML.Replace((Environment.NewLine + Environment.NewLine + Environment.NewLine), "");
                                strHTML = strHTML.Replace("Synopsis", "Synopsis" + Environment.NewLine + "========");
                                strHTML = strHTML.Replace("Cast & Crew", Environment.NewLine + "Cast & Crew" + Environment.NewLine + "===========");
                                strHTML = strHTML.Replace("Product Information" , Environment.NewLine + Environment.NewLine + Environment.NewLine + "Product Information" + Environment.NewLine + "===================");
                                strHTML = strHTML.Replace("Actors:", Environment.NewLine + "Actors:");
                                strHTML = strHTML.Replace("Artists: ", Environment.NewLine + "Artists:");
                                strHTML = strHTML.Replace("Writers:", Environment.NewLine + Environment.NewLine + "Writers:");
                                strHTML = strHTML.Replace("Producers:", Environment.NewLine + Environment.NewLine + "Producers:");
                                strHTML = strHTML.Replace("Directors:", Environment.NewLine + Environment.NewLine + "Directors:");
                                strHTML = strHTML.Replace("Features:", Environment.NewLine + "Features:" + Environment.NewLine);
                                strHTML = strHTML.Replace("Group Commentary With: ", Environment.NewLine + "Group Commentary With:" + Environment.NewLine);
                                strHTML = strHTML.Replace("Video:", Environment.NewLine + Environment.NewLine + "Video:" + Environment.NewLine);
                                strHTML = strHTML.Replace("Audio:", "Audio:" + Environment.NewLine);
                                strHTML = strHTML.Replace("Subtitles:", Environment.NewLine + "Subtitles: ");
                                strHTML = strHTML.Replace("Studio:", Environment.NewLine + "Studio:");
                                strHTML = strHTML.Replace("Production Year:", Environment.NewLine + Environment.NewLine + "Production Year:");
                                strHTML = strHTML.Replace("Release Date:", Environment.NewLine + Environment.NewLine + "Release Date:");
                                strHTML = strHTML.Replace("Length:", Environment.NewLine + Environment.NewLine + "Length:");
                                // Audio: is rewritten twice: the earlier line adds a break after
                                // it and this one adds two before it, giving a blank line, then
                                // Audio:, then its value on the next line.
                                strHTML = strHTML.Replace("Audio:", Environment.NewLine + Environment.NewLine + "Audio:");
                                strHTML = strHTML.Replace("Rating:", Environment.NewLine + Environment.NewLine + "Rating:");
                                strHTML = strHTML.Replace("Chapters:", Environment.NewLine + Environment.NewLine + "Chapters:");
                                strHTML = strHTML.Replace("Includes:", Environment.NewLine + Environment.NewLine + "Includes:");
                                strHTML = strHTML.Replace("Packaging:", Environment.NewLine + Environment.NewLine + "Packaging:");
                                strHTML = strHTML.Replace("Number of Discs:", Environment.NewLine + Environment.NewLine + "Number of Discs:");
                                strHTML = strHTML.Replace("Disc:", Environment.NewLine + Environment.NewLine + "Disc:");
                                strHTML = strHTML.Replace("Item Code:", Environment.NewLine + Environment.NewLine + "Item Code:");
                                strHTML = strHTML.Replace("UPC Code:", Environment.NewLine + Environment.NewLine + "UPC Code:");
                                strHTML = strHTML.Replace("Category:", Environment.NewLine + "Category:");
                                strHTML = strHTML.Replace("Genre:", Environment.NewLine + "Genre:");

                                // Each cut keeps the text before its marker when present, so after
                                // all three the details end at the earliest of these markers that
                                // was found.
                                if (strHTML.IndexOf("Bargains:") > 0)
                                {
                                    strHTML = strHTML.Substring(0, strHTML.IndexOf("Bargains:"));
                                }
                                if (strHTML.IndexOf("Studios:") > 0)
                                {
                                    strHTML = strHTML.Substring(0, strHTML.IndexOf("Studios:"));
                                }
                                if (strHTML.IndexOf("Customers who bought this Title also bought") > 0)
                                {
                                    strHTML = strHTML.Substring(0, strHTML.IndexOf("Customers who bought this Title also bought"));
                                }

                                // The title shown in the list heads the file, followed by two
                                // blank lines.
                                strHTML = selectedItem.strText + Environment.NewLine + Environment.NewLine + Environment.NewLine + strHTML;
                                
                                break;

                            case 1:

                                // A value of the id|address form keeps only the id for the page
                                // address; a bare id is used whole.
                                if (selectedItem.strValue.IndexOf("|") > 0)
                                {
                                    strHTML = downloader.DownloadString("http://www.imdb.com/title/" + selectedItem.strValue.Substring(0, selectedItem.strValue.IndexOf("|")));    
                                }
                                else
                                {
                                    strHTML = downloader.DownloadString("http://www.imdb.com/title/" + selectedItem.strValue);
                                }
                                
                                
                                // The page is cut from the Overview heading to the FAQ heading; if
                                // either is missing, Substring throws into the catch.
                                strHTML = strHTML.Substring(strHTML.IndexOf("<h3>Overview</h3>"));
                                strHTML = strHTML.Substring(0, strHTML.IndexOf("<h3>FAQ</h3>"));
                                
                                strHTML = Regex.Replace(strHTML, "<(.|\\n)*?>", string.Empty);

                                // Bare newlines become Environment.NewLine so the patterns below,
                                // all built from Environment.NewLine, can match.
                                strHTML = strHTML.Replace("\n", Environment.NewLine);
                                strHTML = strHTML.Replace(Environment.NewLine + "more", "");
                                strHTML = strHTML.Replace(Environment.NewLine + " more", "");
                                strHTML = strHTML.Replace("...more", "");
                                // Triple breaks and leftover link words go first; the later lines
                                // move each label onto its own line with its value after it, e.g.
                                // Runtime: followed by a break becomes a break, then Runtime: and
                                // a space.
                                strHTML = strHTML.Replace(Environment.NewLine + Environment.NewLine + Environment.NewLine, "");
                                strHTML = strHTML.Replace("Plot Synopsis:" + Environment.NewLine + "This plot synopsis is empty. Add a synopsis" + Environment.NewLine, "");
                                strHTML = strHTML.Replace("&#38;", "& ");
                                strHTML = strHTML.Replace("&#160;", " ");
                                strHTML = strHTML.Replace("&nbsp;", " ");
                                strHTML = strHTML.Replace(Environment.NewLine + " / " + Environment.NewLine, ", ");                                
                                // Each section heading gets an underline of = signs as long as its
                                // text, e.g. eight for Overview.
                                strHTML = strHTML.Replace("Overview", "Overview" + Environment.NewLine + "========");
                                // This matches every " Cast" in the text, leading space included,
                                // not only the heading.
                                strHTML = strHTML.Replace(" Cast", Environment.NewLine + "Cast" + Environment.NewLine + "====");
                                strHTML = strHTML.Replace("Additional Details", "Additional Details" + Environment.NewLine + "==================");
                                strHTML = strHTML.Replace("Fun Stuff", "Fun Stuff" + Environment.NewLine + "=========");
                                 strHTML = strHTML.Replace("Director:" + Environment.NewLine, Environment.NewLine + "Director: ");
                                strHTML = strHTML.Replace("Writers (WGA):" + Environment.NewLine, Environment.NewLine + "Writers (WGA): ");
                                strHTML = strHTML.Replace("Release Date: " + Environment.NewLine, Environment.NewLine + "Release Date: ");
                                strHTML = strHTML.Replace("Genre:" + Environment.NewLine, "Genre: ");
                                strHTML = strHTML.Replace("Tagline:" + Environment.NewLine, Environment.NewLine + "Tagline: ");
                                strHTML = strHTML.Replace("Plot Summary: " + Environment.NewLine, Environment.NewLine + "Plot Summary: ");
                                strHTML = strHTML.Replace("Plot Outline:" + Environment.NewLine, Environment.NewLine + "Plot Outline: ");
                                strHTML = strHTML.Replace("Plot Synopsis:" + Environment.NewLine, Environment.NewLine + "Plot Synopsis: ");
                                strHTML = strHTML.Replace("Plot Keywords:" + Environment.NewLine + Environment.NewLine, Environment.NewLine + "Plot Keywords: ");
                                strHTML = strHTML.Replace("User Comments:" + Environment.NewLine, Environment.NewLine + Environment.NewLine + "User Comments: ");

                                strHTML = strHTML.Replace(" (Cast overview, first billed only)  ", Environment.NewLine + "(Cast overview, first billed only)" + Environment.NewLine);
                                strHTML = strHTML.Replace("-----------more...&#32;&#32;", Environment.NewLine + Environment.NewLine + Environment.NewLine);
                                strHTML = strHTML.Replace("Also Known As:", Environment.NewLine + "Also Known As: ");
                                strHTML = strHTML.Replace("  " + Environment.NewLine + "  " + Environment.NewLine, "");
                                strHTML = strHTML.Replace("Create a character page for:&#32;",Environment.NewLine );
                                
                                strHTML = strHTML.Replace("MPAA: " + Environment.NewLine, "MPAA: ");
                                strHTML = strHTML.Replace("Parents Guide:" + Environment.NewLine, Environment.NewLine + "Parents Guide: ");
                                strHTML = strHTML.Replace("Runtime:" + Environment.NewLine, Environment.NewLine + "Runtime: ");
                                strHTML = strHTML.Replace("Country:" + Environment.NewLine, Environment.NewLine + "Country: ");
                                strHTML = strHTML.Replace("Language:" + Environment.NewLine, Environment.NewLine + "Language: ");
                                strHTML = strHTML.Replace("Color:" + Environment.NewLine, Environment.NewLine + "Color: ");
                                strHTML = strHTML.Replace("Aspect Ratio:" + Environment.NewLine, Environment.NewLine + "Aspect Ratio: ");
                                strHTML = strHTML.Replace("Sound Mix:" + Environment.NewLine, Environment.NewLine + "Sound Mix: ");
                                strHTML = strHTML.Replace("Certification:" + Environment.NewLine, Environment.NewLine + "Certification: ");
                                strHTML = strHTML.Replace("Filming Locations: " + Environment.NewLine + Environment.NewLine, Environment.NewLine + "Filming Locations: ");
                                
                                strHTML = strHTML.Replace(Environment.NewLine +  "MOVIEmeter: " + Environment.NewLine + Environment.NewLine + " ", Environment.NewLine + "MOVIEmeter: ");
                                
                                strHTML = strHTML.Replace(Environment.NewLine + "why?" + Environment.NewLine, "");
                                
                                strHTML = strHTML.Replace("Company:" + Environment.NewLine, Environment.NewLine + "Company: ");
                                strHTML = strHTML.Replace("Trivia:" + Environment.NewLine, Environment.NewLine + "Trivia: ");
                                strHTML = strHTML.Replace("Goofs:" + Environment.NewLine, Environment.NewLine + "Goofs: ");
                                strHTML = strHTML.Replace("Quotes:" + Environment.NewLine, Environment.NewLine + "Quotes: ");
                                strHTML = strHTML.Replace("Movie Connections: " + Environment.NewLine, Environment.NewLine + "Movie Connections: ");
                                strHTML = strHTML.Replace("Soundtrack: " + Environment.NewLine, Environment.NewLine + "Soundtrack: ");
                                strHTML = strHTML.Replace(Environment.NewLine + " view trailer" + Environment.NewLine, "");

                                // As in the other branch, the list title heads the file.
                                strHTML = selectedItem.strText + Environment.NewLine + Environment.NewLine + Environment.NewLine + strHTML;

                                break;
                        }

                        // Save Movie Details
                        StreamWriter writer = File.CreateText(txtFilePath.Text + "/" + strFileDetails);
                        // The file was created just above from the folder, "/" and strFileDetails;
                        // File.CreateText replaces an existing file, and Close flushes and
                        // releases it.
                        writer.WriteLine(strHTML);
                        writer.Close();    
                    }
                }
                catch 
                {
                    MessageBox.Show("Movie details could not be saved.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);  
                }
            }

            // Save Front Cover
            if (chkFrontCover.Checked == true)
            {
                try
                {
                    Item selectedItem = lstResults.SelectedItem as Item;
                    if (selectedItem != null)
                    {
                        switch (ddWebsite.SelectedIndex)
                        {
                            case 0:
                                // The front cover address is the stored key plus a fixed suffix;
                                // DownloadFile replaces any existing file of that name.
                                downloader.DownloadFile("http://images.dvdempire.com/gen/movies/" + selectedItem.strValue + "h.jpg", txtFilePath.Text + "/" + strFileFront);    
                                break;

                            case 1:
                                // The address after | is used; with no |, IndexOf gives -1 and the
                                // slice starts at 0, passing the whole value.
                                downloader.DownloadFile(selectedItem.strValue.Substring(selectedItem.strValue.IndexOf("|") + 1), txtFilePath.Text + "/" + strFileFront);
                                break;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Front cover could not be saved.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Save Back Cover
            if (chkBackCover.Checked == true)
            {
                try
                {
                    Item selectedItem = lstResults.SelectedItem as Item;
                    if (selectedItem != null)
                    {
                        switch (ddWebsite.SelectedIndex)
                        {
                            case 0:
                                // Same key as the front cover, with a different fixed suffix.
                                downloader.DownloadFile("http://images.dvdempire.com/gen/movies/" + selectedItem.strValue + "bh.jpg", txtFilePath.Text + "/" + strFileBack); 
                                break;

                            // Site 1 saves no back cover; ddWebsite_SelectedIndexChanged disables
                            // the checkbox for that site, but a disabled box keeps its Checked
                            // state, so this empty case is still reached.
                            case 1:
                                break;       
                        }
                    }
                    
                }
                catch
                {
                    MessageBox.Show("Back cover could not be saved.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }


            // Both branches restore the cursor and the button; the status text depends only on
            // whether any save option was checked.
            if ((chkMovieDetails.Checked == true) || (chkFrontCover.Checked == true) || (chkBackCover.Checked == true))
            {
                Cursor.Current = Cursors.Default;
                btnSave.Enabled = true;
                toolStripStatusLabel1.Text = "Movie information file(s) saved successfully!";
            }
            else
            {
                Cursor.Current = Cursors.Default;
                btnSave.Enabled = true;
                toolStripStatusLabel1.Text = "Please select a save option...";
            }
        }

        /// <summary>
        /// Shows the preview for the selected result; PictureBox.Load fetches synchronously on the
        /// UI thread. Visibility is set before the null check, so a change to no selection shows an
        /// empty box.
        /// </summary>
        private void lstResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = "";
            pbCover.Visible = true;

            Item selectedItem = lstResults.SelectedItem as Item;

            if (selectedItem != null)
            {
                switch (ddWebsite.SelectedIndex)
                {
                    case 0:
                        try
                        {
                            // The small cover address is the key plus .jpg; if loading it throws,
                            // a site placeholder image is loaded instead.
                            pbCover.Load("http://images.dvdempire.com/gen/movies/" + selectedItem.strValue + ".jpg");
                        }
                        catch
                        {
                            pbCover.Load("http://images.dvdempire.com/res/pm/nophoto_135.gif");
                        }
                        break;
                    case 1:

                        // Entries with a cover use the part after |; bare ids get a fixed
                        // placeholder image.
                        if (selectedItem.strValue.IndexOf("|") > 0)
                        {
                            pbCover.Load(selectedItem.strValue.Substring(selectedItem.strValue.IndexOf("|") + 1));
                        }
                        else
                        {
                            pbCover.Load("http://ia.imdb.com/media/imdb/01/I/37/58/83/10.gif");
                        }
                        break;
                }    
            }
        }

        /// <summary>
        /// The back-cover option exists only for site 0, so the box is enabled for index 0 and
        /// disabled for index 1; pbCoverLarge_Click repeats this rule when it re-enables controls.
        /// </summary>
        private void ddWebsite_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ddWebsite.SelectedIndex)
            {
                case 0:
                    chkBackCover.Enabled = true;
                    break;
                case 1:
                    chkBackCover.Enabled = false;
                    break;
            }
        }

        private void txtMovieTitle_TextChanged(object sender, EventArgs e)
        {
            // Clears any earlier status message as soon as the title is edited.
            toolStripStatusLabel1.Text = "";
        }

        private void txtMovieTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search through the button, so the same handler and its disabling of
            // the button apply.
            if (e.KeyChar == (char)Keys.Enter)
            {
                btnSearch.PerformClick();
            }
        }

        // Splits string by another string
        private string[] SplitByString(String testString, String split)
        {
            // Records the start index of each non-overlapping occurrence, then cuts the text
            // around them; both callers pass non-empty markers.
            int count = 0;
            int pos = 0, lastPos = 0;

            // Matches start at distinct indexes, so Length + 1 slots are enough for every match.
            int[] positions = new int[testString.Length + 1];

            while (lastPos < testString.Length)
            {
                pos = testString.IndexOf(split, lastPos);
                if (pos != -1)
                {
                    positions[count++] = pos;
                    // Resuming after the whole marker keeps matches from overlapping, e.g.
                    // splitting aaa on aa finds only index 0.
                    lastPos = pos + split.Length;
                }
                else
                {
                    lastPos = testString.Length;
                }
            }

            // One more element than matches: the text before the first, one between each pair and
            // the text after the last. For aXbXc split on X, positions are 1 and 3, giving a, b
            // (from 2, length 3 - 1 - 1 = 1) and c. With no match, or empty input, the result
            // holds the input alone.
            string[] elements = new string[count + 1];
            if (count == 0)
            {
                elements[0] = testString;
            }
            else
            {
                // count now indexes the last match; a marker at position 0 gives an empty element
                // 0, which the callers skip by starting their loops at 1.
                count--;
                elements[0] = testString.Substring(0, positions[0]);

                for (int ix = 0; ix < count; ix++)
                {
                    elements[ix + 1] = testString.Substring(positions[ix] + split.Length,
                        positions[ix + 1] - positions[ix] - split.Length);
                }
                elements[count + 1] = testString.Substring(positions[count] + split.Length);
            }
            return elements;
        }

        /// <summary>
        /// Opens the large cover over the form: pbCoverLarge is first in Controls and so drawn in
        /// front, and every other input is disabled until pbCoverLarge_Click. Nothing happens while
        /// the preview has no image.
        /// </summary>
        private void pbCover_Click(object sender, EventArgs e)
        {
            if (pbCover.Image != null)
            {
                pbCoverLarge.Visible = true;
                ddWebsite.Enabled = false;
                txtMovieTitle.Enabled = false;
                btnSearch.Enabled = false;
                lstResults.Enabled = false;
                txtFilePath.Enabled = false;
                btnBrowse.Enabled = false;
                chkMovieDetails.Enabled = false;
                chkFrontCover.Enabled = false;
                chkBackCover.Enabled = false;
                btnSave.Enabled = false;

                Item selectedItem = lstResults.SelectedItem as Item;

                if (selectedItem != null)
                {
                    switch (ddWebsite.SelectedIndex)
                    {
                        case 0:
                            try
                            {
                                // The large view loads the key with the h.jpg suffix, the same
                                // address the front-cover save downloads.
                                pbCoverLarge.Load("http://images.dvdempire.com/gen/movies/" + selectedItem.strValue + "h.jpg");
                            }
                            catch
                            {
                                pbCoverLarge.Load("http://images.dvdempire.com/res/pm/nophoto_135.gif");
                            }
                            break;
                        case 1:

                            // Site 1 keeps one image address per entry, so the large view loads
                            // the same picture as the preview.
                            if (selectedItem.strValue.IndexOf("|") > 0)
                            {
                                pbCoverLarge.Load(selectedItem.strValue.Substring(selectedItem.strValue.IndexOf("|") + 1));
                            }
                            else
                            {
                                pbCoverLarge.Load("http://ia.imdb.com/media/imdb/01/I/37/58/83/10.gif");
                            }
                            break;
                    }
                }
            }
        }

        private void pbCoverLarge_Click(object sender, EventArgs e)
        {
            // Hides and empties the large view, then re-enables the controls disabled in
            // pbCover_Click; the back-cover box follows the same site rule as
            // ddWebsite_SelectedIndexChanged.
            pbCoverLarge.Visible = false;
            pbCoverLarge.Image = null;

            ddWebsite.Enabled = true;
            txtMovieTitle.Enabled = true;
            btnSearch.Enabled = true;
            lstResults.Enabled = true;
            txtFilePath.Enabled = true;
            btnBrowse.Enabled = true;
            chkMovieDetails.Enabled = true;
            chkFrontCover.Enabled = true;
            chkBackCover.Enabled = (ddWebsite.SelectedIndex == 0);
            btnSave.Enabled = true;
        }

        // Handles listbox result items
        public class Item
        {
            // Member variables
            public string strText;
            /// <summary>
            /// Site-specific key: for site 0 the text between item_id= and &amp;searchID=, for site
            /// 1 a title id, optionally followed by | and a cover address. Handlers read it using
            /// the current ddWebsite index.
            /// </summary>
            public string strValue;

            // This determines what is shown in the listbox
            public override string ToString()
            {
                // The ListBox displays each entry's ToString result, so the list shows the title
                // rather than the key.
                return strText;
            }
        }
    }
}
