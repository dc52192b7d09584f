/*
 * Lets the user pick a folder, lists its files ending in 28.wav and steps through them one at a
 * time. For the current file, UpdateWAV draws its bytes as a trace into an offscreen bitmap, looks
 * for a matching 40.wav file and draws that into a second bitmap; Form1_Paint copies both bitmaps
 * onto the form. The shared state is WhichFile, TheFiles28, TheFiles40 and FileBuff. The other
 * buttons start disabled and are only enabled once FolderButton_Click has filled TheFiles28.
 * FileCountBox holds the one-based position, and the Next and Previous buttons read it back, so a
 * number typed there acts as a jump.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace BatSearch
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Shared by both traces and replaced by a larger array when a file needs more room; it
        /// never shrinks.
        /// </summary>
        private Byte[] FileBuff = new Byte[1000000];
        private Int32 bytes;
        /// <summary>
        /// Zero-based index into TheFiles28; FileCountBox shows this value plus one.
        /// </summary>
        private Int32 WhichFile;
        /// <summary>
        /// Drawn at (10,30) and (10,190) by Form1_Paint, so each trace must fit 810 by 130 pixels.
        /// </summary>
        private Bitmap BackBit28 = new Bitmap(810, 130);
        private Bitmap BackBit40 = new Bitmap(810, 130);
        private FolderBrowserDialog FolderLook = new FolderBrowserDialog();


        /// <summary>
        /// Paths come back relative, such as ".\name28.wav", because the search is on "." after the
        /// working directory is changed.
        /// </summary>
        private String[] TheFiles28;
        private String[] TheFiles40;


        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills both bitmaps so the first paint shows empty panels instead of transparent ones.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Graphics g28 = Graphics.FromImage(BackBit28);
            g28.Clear(Color.Azure);
            g28.Dispose();
            Graphics g40 = Graphics.FromImage(BackBit40);
            g40.Clear(Color.Azure);
            g40.Dispose();

        }



        private void FolderButton_Click(object sender, EventArgs e)
        {
            FolderButton.Enabled = false;
            NextButton.Enabled = false;
            PreviousButton.Enabled = false;

            Play28.Enabled = false;
            Play40.Enabled = false;



            FolderLook.Description = "Select Bat recorder folder";
            FolderLook.ShowNewFolderButton = false;
            FolderLook.ShowDialog();

            if (FolderLook.SelectedPath.Length > 0)
            {
                // The relative searches and opens here, in UpdateWAV and in CopyButton_Click
                // depend on this working directory.
                Directory.SetCurrentDirectory(FolderLook.SelectedPath);
                TheFiles28 = Directory.GetFiles(".", "*28.wav");
                if (TheFiles28.Length == 0)
                {
                    MessageBox.Show("No Files");
                    NextButton.Enabled = false;
                    PreviousButton.Enabled = false;
                    Play28.Enabled = false;
                    Play40.Enabled = false;
                    CopyButton.Enabled = false;
                }
                else
                {
                    NextButton.Enabled = true;
                    PreviousButton.Enabled = true;
                    Play28.Enabled = true;
                    Play40.Enabled = true;
                    CopyButton.Enabled = true;

                    WhichFile = 0;
                    FileCountBox.Text = "1";
                    DirLabel.Text = " of " + TheFiles28.Length.ToString();
                    UpdateWAV();
                    // The handler ignores its arguments, so it can be called directly to redraw
                    // after the bitmaps change.
                    Form1_Paint(null, null);
                }


            }

            FolderButton.Enabled = true;


        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();

            g.DrawImageUnscaled(BackBit28, 10, 30);
            g.DrawImageUnscaled(BackBit40, 10, 190);


            g.Dispose();

        }

        private void Play28_Click(object sender, EventArgs e)
        {
            // FileLabel28.Text holds the full path built in UpdateWAV; any failure to load shows a
            // message instead of throwing.
            SoundPlayer player28 = new SoundPlayer(FileLabel28.Text);
            try { player28.Load(); player28.Play(); }
            catch { MessageBox.Show("Invalid file"); }
        }

        private void Play40_Click(object sender, EventArgs e)
        {
            // When there is no pair, the label reads "No matching file", so this path fails and
            // shows "Invalid file".
            SoundPlayer player40 = new SoundPlayer(FileLabel40.Text);
            try { player40.Load(); player40.Play(); }
            catch { MessageBox.Show("Invalid file"); }
        }

        private void NextButton_Click(object sender, EventArgs e)
        {   //Next
            try {
            // Text that can't be parsed resets to the first file.
            WhichFile =Convert.ToInt32(FileCountBox.Text)-1;
                }
            catch {
                FileCountBox.Text = "1";
                WhichFile = 0;
            }

            // A typed value past the end, or below 0, restarts from the first file.
            if (WhichFile > TheFiles28.Length - 1 || WhichFile < -1) { WhichFile = 0; };
            // With 3 files and "3" in the box, WhichFile is 2, so there is no move and a beep.
            // Typing "0" gives -1, which passes the check above and then becomes 0, showing file
            // 1.
            if (WhichFile < TheFiles28.Length - 1) { WhichFile ++; UpdateWAV(); }
            else { SystemSounds.Exclamation.Play(); }
            FileCountBox.Text = (WhichFile+1).ToString();
            DirLabel.Text = " of " + TheFiles28.Length.ToString();
            Form1_Paint(null,null);
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {   //Previous
            try {
            WhichFile = Convert.ToInt32(FileCountBox.Text)-1;
                }
            catch {
                // The box is reset to "0", but WhichFile is 0, so the step below beeps and the box
                // ends at "1".
                FileCountBox.Text = "0";
                WhichFile = 0;
            }

            if (WhichFile > TheFiles28.Length - 1 || WhichFile < 0) { WhichFile = 0; };
            // The panels are only redrawn when the index actually moves.
            if (WhichFile > 0) { WhichFile--; UpdateWAV(); Form1_Paint(null,null); }
   
            else { SystemSounds.Exclamation.Play(); }
            FileCountBox.Text = (WhichFile + 1).ToString();
            DirLabel.Text = " of " + TheFiles28.Length.ToString();
        }

        private void UpdateWAV()
        {
            float counter, Yb, Ya, Xb, Xa, Ratio;

            FileStream InFile28 = new FileStream(TheFiles28[WhichFile], FileMode.Open, FileAccess.Read);
            BinaryReader InReader28 = new BinaryReader(InFile28);
            // Trim removes the leading "." of ".\name28.wav", so the label becomes the chosen
            // folder plus "\name28.wav".
            FileLabel28.Text = FolderLook.SelectedPath + TheFiles28[WhichFile].Trim(new Char[] { '.' });
            // Skips a 46-byte header. FileBuff grows when the rest of the file doesn't fit.
            bytes = (Int32)InFile28.Length - 46;
            if (bytes > FileBuff.Length) { FileBuff = new Byte[bytes]; }
            InFile28.Seek(46, SeekOrigin.Begin);
            try { InReader28.Read(FileBuff, 0, bytes); }
            finally { InReader28.Close(); }


            if (bytes > 0)
            {
                Graphics g28 = Graphics.FromImage(BackBit28);
                g28.Clear(Color.Azure);

                // Each byte is halved to 0..127 so it fits the 130-pixel height; larger values are
                // drawn lower.
                Ya = FileBuff[0] / 2;
                Xa = 5;
                // Spreads all samples over 800 pixels starting at x = 5. For example, 24000 bytes
                // give a Ratio of about 0.033, which puts sample 12000 near x = 405.
                Ratio = (float)800 / bytes;

                for (counter = 1; counter < bytes; counter++)
                {
                    Xb = (counter * Ratio) + 5;
                    Yb = FileBuff[(int)counter] / 2;

                    g28.DrawLine(Pens.Red, Xa, Ya, Xb, Yb);
                    Xa = Xb;
                    Ya = Yb;

                    // A short tick every 1200 samples marks 0.1 s, given the 12000 per second used
                    // for TimeLabel.
                    if (counter % 1200 == 0) { g28.DrawLine(Pens.Black, Xb, 128f, Xb, 118f); }

                }
                g28.Dispose();


                Graphics g40 = Graphics.FromImage(BackBit40);
                g40.Clear(Color.Azure);

                // Skips the ".\" prefix, takes the next six characters of the name and looks for
                // those followed by 40.wav.
                TheFiles40 = Directory.GetFiles(".", (TheFiles28[WhichFile].Substring(2,6)+"40.wav"));
                if (TheFiles40.Length > 0)
                {
                    FileStream InFile40 = new FileStream(TheFiles40[0], FileMode.Open, FileAccess.Read);
                    BinaryReader InReader40 = new BinaryReader(InFile40);
                    FileLabel40.Text = FolderLook.SelectedPath + TheFiles40[0].Trim(new Char[] { '.' });                
                    InFile40.Seek(46, SeekOrigin.Begin);
                    // The 28 trace is already drawn, so the shared buffer can be reused. This file
                    // is read with the 28 file's byte count, drawn as far as it holds samples, and
                    // with the same Ratio, so both traces share one horizontal scale.
                    Int32 bytes40 = InReader40.Read(FileBuff, 0, bytes);
                    InReader40.Close();
                    InFile40.Close();

                    Ya = FileBuff[0] / 2;
                    Xa = 5;

                    // Stops 47 bytes short of the count actually read from this file.
                    for (counter = 1; counter < bytes40 - 47; counter++)
                    {
                        Xb = (counter * Ratio) + 5;
                        Yb = FileBuff[(int)counter] / 2;

                        g40.DrawLine(Pens.Red, (int)Xa, (int)Ya, (int)Xb, (int)Yb);
                        Xa = Xb;
                        Ya = Yb;
                        if (counter % 1200 == 0) { g40.DrawLine(Pens.Black, Xb, 128f, Xb, 118f); }
                    }


                }
                else {
                    FileLabel40.Text = "No matching file";
                }
                g40.Dispose();

            }
            // Assumes 12000 bytes per second; for example, 30000 bytes show as "2.5 Seconds".
            TimeLabel.Text = "Recording Length = " + ((float)bytes / 12000).ToString("#0.##") + " Seconds";

        }


        private void CopyButton_Click(object sender, EventArgs e)
        {  //copy files to extract folder

            // CreateDirectory does nothing when the folder already exists, so repeated copies
            // reuse it.
            string InsideDir = FolderLook.SelectedPath + "\\extract";
            Directory.CreateDirectory(InsideDir);
            if (Directory.Exists(InsideDir))
            {
                // Builds the destination the same way as the labels, giving extract plus
                // "\name28.wav", and overwrites an existing copy.
                File.Copy(TheFiles28[WhichFile], InsideDir + TheFiles28[WhichFile].Trim(new Char[] { '.' }), true);
                // TheFiles40 was set by UpdateWAV for the pair now shown, and is empty without a pair.
                if (TheFiles40.Length > 0)
                {
                    File.Copy(TheFiles40[0], InsideDir + TheFiles40[0].Trim(new Char[] { '.' }), true);
                }
            }

        }

    }
}
