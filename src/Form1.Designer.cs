namespace BatSearch
{
    partial class Form1
    {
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
            this.FolderButton = new System.Windows.Forms.Button();
            this.Play28 = new System.Windows.Forms.Button();
            this.FileLabel28 = new System.Windows.Forms.Label();
            this.Play40 = new System.Windows.Forms.Button();
            this.FileLabel40 = new System.Windows.Forms.Label();
            this.NextButton = new System.Windows.Forms.Button();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.PreviousButton = new System.Windows.Forms.Button();
            this.DirLabel = new System.Windows.Forms.Label();
            this.FileCountBox = new System.Windows.Forms.TextBox();
            this.CopyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FolderButton
            // 
            this.FolderButton.Location = new System.Drawing.Point(41, 348);
            this.FolderButton.Name = "FolderButton";
            this.FolderButton.Size = new System.Drawing.Size(214, 72);
            this.FolderButton.TabIndex = 3;
            this.FolderButton.Text = "Open Folder";
            this.FolderButton.UseVisualStyleBackColor = true;
            this.FolderButton.Click += new System.EventHandler(this.FolderButton_Click);
            // 
            // Play28
            // 
            this.Play28.Enabled = false;
            this.Play28.Location = new System.Drawing.Point(857, 57);
            this.Play28.Name = "Play28";
            this.Play28.Size = new System.Drawing.Size(58, 73);
            this.Play28.TabIndex = 5;
            this.Play28.Text = "Play";
            this.Play28.UseVisualStyleBackColor = true;
            this.Play28.Click += new System.EventHandler(this.Play28_Click);
            // 
            // FileLabel28
            // 
            this.FileLabel28.AutoSize = true;
            this.FileLabel28.Location = new System.Drawing.Point(23, 9);
            this.FileLabel28.Name = "FileLabel28";
            this.FileLabel28.Size = new System.Drawing.Size(40, 13);
            this.FileLabel28.TabIndex = 6;
            this.FileLabel28.Text = "28 Khz";
            // 
            // Play40
            // 
            this.Play40.Enabled = false;
            this.Play40.Location = new System.Drawing.Point(857, 211);
            this.Play40.Name = "Play40";
            this.Play40.Size = new System.Drawing.Size(58, 72);
            this.Play40.TabIndex = 7;
            this.Play40.Text = "Play";
            this.Play40.UseVisualStyleBackColor = true;
            this.Play40.Click += new System.EventHandler(this.Play40_Click);
            // 
            // FileLabel40
            // 
            this.FileLabel40.AutoSize = true;
            this.FileLabel40.Location = new System.Drawing.Point(23, 172);
            this.FileLabel40.Name = "FileLabel40";
            this.FileLabel40.Size = new System.Drawing.Size(40, 13);
            this.FileLabel40.TabIndex = 8;
            this.FileLabel40.Text = "40 Khz";
            // 
            // NextButton
            // 
            this.NextButton.Enabled = false;
            this.NextButton.Location = new System.Drawing.Point(632, 353);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(66, 63);
            this.NextButton.TabIndex = 9;
            this.NextButton.Text = "Next";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Location = new System.Drawing.Point(317, 393);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(92, 13);
            this.TimeLabel.TabIndex = 10;
            this.TimeLabel.Text = "Recording Length\r\n";
            // 
            // PreviousButton
            // 
            this.PreviousButton.Enabled = false;
            this.PreviousButton.Location = new System.Drawing.Point(534, 353);
            this.PreviousButton.Name = "PreviousButton";
            this.PreviousButton.Size = new System.Drawing.Size(69, 63);
            this.PreviousButton.TabIndex = 11;
            this.PreviousButton.Text = "Previous";
            this.PreviousButton.UseVisualStyleBackColor = true;
            this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
            // 
            // DirLabel
            // 
            this.DirLabel.AutoSize = true;
            this.DirLabel.Location = new System.Drawing.Point(369, 358);
            this.DirLabel.Name = "DirLabel";
            this.DirLabel.Size = new System.Drawing.Size(0, 13);
            this.DirLabel.TabIndex = 12;
            // 
            // FileCountBox
            // 
            this.FileCountBox.Location = new System.Drawing.Point(320, 355);
            this.FileCountBox.Name = "FileCountBox";
            this.FileCountBox.Size = new System.Drawing.Size(43, 20);
            this.FileCountBox.TabIndex = 13;
            this.FileCountBox.Text = "0";
            // 
            // CopyButton
            // 
            this.CopyButton.Enabled = false;
            this.CopyButton.Location = new System.Drawing.Point(775, 353);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(119, 63);
            this.CopyButton.TabIndex = 14;
            this.CopyButton.Text = "Copy to extract folder";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 435);
            this.Controls.Add(this.CopyButton);
            this.Controls.Add(this.FileCountBox);
            this.Controls.Add(this.DirLabel);
            this.Controls.Add(this.PreviousButton);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.FileLabel40);
            this.Controls.Add(this.Play40);
            this.Controls.Add(this.FileLabel28);
            this.Controls.Add(this.Play28);
            this.Controls.Add(this.FolderButton);
            this.DoubleBuffered = false;
            this.Name = "Form1";
            this.Text = "Bat Recorder File Search 1.02";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button FolderButton;
        private System.Windows.Forms.Button Play28;
        private System.Windows.Forms.Label FileLabel28;
        private System.Windows.Forms.Button Play40;
        private System.Windows.Forms.Label FileLabel40;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Button PreviousButton;
        private System.Windows.Forms.Label DirLabel;
        private System.Windows.Forms.TextBox FileCountBox;
        private System.Windows.Forms.Button CopyButton;
    }
}
