namespace Movie411
{
    partial class Form1
    {
        private System.Windows.Forms.ComboBox ddWebsite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMovieTitle;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lstResults;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.PictureBox pbCover;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkMovieDetails;
        private System.Windows.Forms.CheckBox chkFrontCover;
        private System.Windows.Forms.CheckBox chkBackCover;
        private System.Windows.Forms.PictureBox pbAbout;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pbCoverLarge;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ddWebsite = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMovieTitle = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lstResults = new System.Windows.Forms.ListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.chkMovieDetails = new System.Windows.Forms.CheckBox();
            this.chkFrontCover = new System.Windows.Forms.CheckBox();
            this.chkBackCover = new System.Windows.Forms.CheckBox();
            this.pbCover = new System.Windows.Forms.PictureBox();
            this.pbAbout = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbCoverLarge = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCoverLarge)).BeginInit();
            this.SuspendLayout();
            // 
            // ddWebsite
            // 
            this.ddWebsite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddWebsite.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddWebsite.Items.AddRange(new object[] {
            "DVD Empire",
            "IMDB"});
            this.ddWebsite.Location = new System.Drawing.Point(158, 13);
            this.ddWebsite.Name = "ddWebsite";
            this.ddWebsite.Size = new System.Drawing.Size(195, 21);
            this.ddWebsite.TabIndex = 0;
            this.ddWebsite.SelectedIndexChanged += new System.EventHandler(this.ddWebsite_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Online Movie Database:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 284);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Save Location:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Movie Title:";
            // 
            // txtMovieTitle
            // 
            this.txtMovieTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMovieTitle.Location = new System.Drawing.Point(158, 44);
            this.txtMovieTitle.Name = "txtMovieTitle";
            this.txtMovieTitle.Size = new System.Drawing.Size(276, 21);
            this.txtMovieTitle.TabIndex = 4;
            this.txtMovieTitle.TextChanged += new System.EventHandler(this.txtMovieTitle_TextChanged);
            this.txtMovieTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMovieTitle_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(443, 43);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Search Results:";
            // 
            // lstResults
            // 
            this.lstResults.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstResults.FormattingEnabled = true;
            this.lstResults.ItemHeight = 12;
            this.lstResults.Location = new System.Drawing.Point(158, 74);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(359, 196);
            this.lstResults.TabIndex = 7;
            this.lstResults.SelectedIndexChanged += new System.EventHandler(this.lstResults_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(443, 311);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilePath.Location = new System.Drawing.Point(158, 280);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(276, 21);
            this.txtFilePath.TabIndex = 10;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(443, 279);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 11;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Verdana", 6.5F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 346);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(530, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 316);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Save Options:";
            // 
            // chkMovieDetails
            // 
            this.chkMovieDetails.AutoSize = true;
            this.chkMovieDetails.Checked = true;
            this.chkMovieDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMovieDetails.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMovieDetails.Location = new System.Drawing.Point(158, 315);
            this.chkMovieDetails.Name = "chkMovieDetails";
            this.chkMovieDetails.Size = new System.Drawing.Size(65, 17);
            this.chkMovieDetails.TabIndex = 15;
            this.chkMovieDetails.Text = "Details";
            this.chkMovieDetails.UseVisualStyleBackColor = true;
            // 
            // chkFrontCover
            // 
            this.chkFrontCover.AutoSize = true;
            this.chkFrontCover.Checked = true;
            this.chkFrontCover.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFrontCover.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFrontCover.Location = new System.Drawing.Point(237, 315);
            this.chkFrontCover.Name = "chkFrontCover";
            this.chkFrontCover.Size = new System.Drawing.Size(94, 17);
            this.chkFrontCover.TabIndex = 16;
            this.chkFrontCover.Text = "Front Cover";
            this.chkFrontCover.UseVisualStyleBackColor = true;
            // 
            // chkBackCover
            // 
            this.chkBackCover.AutoSize = true;
            this.chkBackCover.Checked = true;
            this.chkBackCover.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackCover.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBackCover.Location = new System.Drawing.Point(344, 315);
            this.chkBackCover.Name = "chkBackCover";
            this.chkBackCover.Size = new System.Drawing.Size(93, 17);
            this.chkBackCover.TabIndex = 17;
            this.chkBackCover.Text = "Back Cover";
            this.chkBackCover.UseVisualStyleBackColor = true;
            // 
            // pbCover
            // 
            this.pbCover.BackColor = System.Drawing.Color.White;
            this.pbCover.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCover.Location = new System.Drawing.Point(14, 96);
            this.pbCover.Name = "pbCover";
            this.pbCover.Padding = new System.Windows.Forms.Padding(1);
            this.pbCover.Size = new System.Drawing.Size(120, 169);
            this.pbCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCover.TabIndex = 13;
            this.pbCover.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCover, "Click to enlarge...");
            this.pbCover.Click += new System.EventHandler(this.pbCover_Click);
            // 
            // pbAbout
            // 
            this.pbAbout.Cursor = System.Windows.Forms.Cursors.Help;
            this.pbAbout.Image = global::Movie411.Properties.Resources.CiButton;
            this.pbAbout.InitialImage = global::Movie411.Properties.Resources.CiButton;
            this.pbAbout.Location = new System.Drawing.Point(491, 8);
            this.pbAbout.Name = "pbAbout";
            this.pbAbout.Size = new System.Drawing.Size(25, 25);
            this.pbAbout.TabIndex = 18;
            this.pbAbout.TabStop = false;
            this.toolTip1.SetToolTip(this.pbAbout, "Developed by Example Studio\r\nwww.examplestudio.example");
            // 
            // pbCoverLarge
            // 
            this.pbCoverLarge.BackColor = System.Drawing.Color.White;
            this.pbCoverLarge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCoverLarge.Location = new System.Drawing.Point(14, 13);
            this.pbCoverLarge.Name = "pbCoverLarge";
            this.pbCoverLarge.Padding = new System.Windows.Forms.Padding(1);
            this.pbCoverLarge.Size = new System.Drawing.Size(228, 321);
            this.pbCoverLarge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCoverLarge.TabIndex = 19;
            this.pbCoverLarge.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCoverLarge, "Click to close...");
            this.pbCoverLarge.Visible = false;
            this.pbCoverLarge.Click += new System.EventHandler(this.pbCoverLarge_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 368);
            this.Controls.Add(this.pbCoverLarge);
            this.Controls.Add(this.pbAbout);
            this.Controls.Add(this.chkBackCover);
            this.Controls.Add(this.chkFrontCover);
            this.Controls.Add(this.chkMovieDetails);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pbCover);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtMovieTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ddWebsite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movie411 v1.2";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAbout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCoverLarge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
