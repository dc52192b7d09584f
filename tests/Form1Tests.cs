/*
 * Tests the Form1 window end to end by writing small WAV recordings into a fresh temporary folder,
 * pointing the form's folder dialog at it and clicking its buttons through their private fields.
 * Each test gets its own folder and a newly shown form, and Dispose removes both. Click starts a
 * 300 ms timer before PerformClick, so any dialog or message box the click opens is closed while
 * the click is still running, and the message box's text is captured. Played watches a fixed sound
 * file until its size stops changing, so tests can compare the played bytes with the samples they
 * wrote.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BatSearch.Tests
{
    // Drives a real Form1 as a user would. Needs a display, MONO_IOMAP=all and ALSA_CONFIG_PATH
    // pointing at stubs/asound.conf, as the README's test command sets them.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Played deletes and polls this fixed path. Every test shares it, which is why the
        /// assembly attribute makes the tests run one at a time.
        /// </summary>
        private const String SoundFile = "/tmp/batsearch-sound.raw";
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens. Each test instance gets a new
        /// folder, so recordings from one test never appear in another test's folder.
        /// </summary>
        private readonly String Folder = Path.Combine(Path.GetTempPath(), "batsearch-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor, so the form exists before its folder
        /// does.
        /// </summary>
        private readonly Form1 Form = new Form1();

        public Form1Tests()
        {
            Directory.CreateDirectory(Folder);
            // The form is shown so that button clicks and screen copies act on a visible window.
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
            // Moves the working directory out of Folder before the folder is deleted. A folder
            // that is the process's current directory may not be deletable.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            // Deleting recursively also removes the long and extract subfolders that some tests
            // create.
            Directory.Delete(Folder, true);
        }

        // A recording: a 46-byte header (RIFF, an 18-byte fmt chunk, data) then 8-bit samples.
        private Byte[] Record(String name, Int32 samples, Int32 seed)
        {
            Byte[] data = new Byte[samples];
            // A fixed seed makes each recording's contents repeatable and different per seed,
            // which lets Play28 check the played bytes against them.
            new Random(seed).NextBytes(data);
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Folder, name))))
            {
                // Integers are written little-endian, as WAV requires. The RIFF size is the file
                // length minus 8: 46 + samples − 8 = 38 + samples, so 18000 samples gives 18038.
                w.Write("RIFF".ToCharArray()); w.Write(38 + samples); w.Write("WAVEfmt ".ToCharArray());
                // The values are: fmt size 18, PCM, mono, 12000 samples a second and 12000 bytes a
                // second (one byte per sample). At that rate, 18000 samples should read as 1.5
                // seconds.
                w.Write(18); w.Write((Int16)1); w.Write((Int16)1); w.Write(12000); w.Write(12000);
                // Block align 1, 8 bits per sample, and a zero extra-size field, which fills out
                // the 18-byte fmt chunk.
                w.Write((Int16)1); w.Write((Int16)8); w.Write((Int16)0);
                w.Write("data".ToCharArray()); w.Write(samples); w.Write(data);
            }
            return data;
        }

        private T Get<T>(String name)
        {
            // Looks up a private instance field by its name. A field that has been renamed makes
            // GetField return null and this line throw, and a wrong T throws on the cast.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        private String Text(String name)
        {
            return Get<Control>(name).Text;
        }

        // Clicks a button; a timer closes any dialog or message box the click opens and returns
        // the message box's text.
        private String Click(String button)
        {
            String message = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            // A modal dialog runs its own message loop, so this tick fires during PerformClick and
            // keeps firing every 300 ms until the timer is disposed.
            timer.Tick += (s, e) =>
            {
                // The ToList copy lets forms be closed without changing the collection while it is
                // being read. The test's own form is left open.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Only forms that have this field contribute text; a folder dialog is closed
                    // without it. If several message boxes open, the last one's text is the one
                    // returned.
                    if (text != null) { message = (String)text.GetValue(f); }
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                Get<Button>(button).PerformClick();
            }
            finally
            {
                timer.Dispose();
            }
            // Returns null when no message box appeared, which the tests treat as "no error".
            return message;
        }

        private String OpenFolder()
        {
            // Sets the path before Click opens and closes the dialog, so Form1 takes this folder
            // as the chosen one.
            Get<FolderBrowserDialog>("FolderLook").SelectedPath = Folder;
            return Click("FolderButton");
        }

        private String Shown()
        {
            // The label holds the full path, so only the file name is compared.
            return Path.GetFileName(Text("FileLabel28"));
        }

        // Whatever the stand-in sound card receives from now until it has been quiet for a while.
        private Byte[] Played(Action action)
        {
            // Deleting the file first keeps sound from an earlier playback out of the result.
            File.Delete(SoundFile);
            action();
            Int64 size = 0, last;
            // Polls at most 20 times, 250 ms apart, so it waits about 5 seconds at most. It stops
            // once the size is nonzero and matches the previous poll.
            for (Int32 i = 0; i < 20; i++)
            {
                Thread.Sleep(250);
                last = size;
                size = File.Exists(SoundFile) ? new FileInfo(SoundFile).Length : 0;
                if (size > 0 && size == last) { break; }
            }
            return size > 0 ? File.ReadAllBytes(SoundFile) : new Byte[0];
        }

        [Fact]
        public void OpenFolderShowsFirstRecordingWithItsPair()
        {
            Record("rec00128.wav", 18000, 1);
            Record("rec00140.wav", 18000, 2);
            Record("rec00228.wav", 18000, 3);

            // Only rec00128 and rec00228 end in 28, which gives " of 2". Only rec00128 has a 40
            // partner.
            Assert.Null(OpenFolder());

            Assert.Equal("1", Text("FileCountBox"));
            Assert.Equal(" of 2", Text("DirLabel"));
            String shown = Text("FileLabel28");
            // The listing order isn't assumed, so either 28 file may be shown first.
            Assert.Contains(shown, new[] { Folder + "/rec00128.wav", Folder + "/rec00228.wav" });
            Assert.Equal(shown.EndsWith("rec00128.wav") ? Folder + "/rec00140.wav" : "No matching file", Text("FileLabel40"));
            Assert.Equal("Recording Length = 1.5 Seconds", Text("TimeLabel"));
            Assert.True(Get<Button>("Play28").Enabled && Get<Button>("NextButton").Enabled);

            // A repaint leaves the 40 trace on screen.
            Form.Refresh();
            using (Bitmap screen = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(screen))
                {
                    g.CopyFromScreen(Form.PointToScreen(new Point(12, 200)), Point.Empty, new Size(1, 1));
                }
                Assert.Equal(Color.Azure.ToArgb(), screen.GetPixel(0, 0).ToArgb());
            }

            // A recording longer than the 1,000,000-byte buffer loads too.
            Directory.CreateDirectory(Path.Combine(Folder, "long"));
            // 1,200,000 samples at 12,000 a second makes 100 seconds.
            Record(Path.Combine("long", "rec00328.wav"), 1200000, 4);
            Get<FolderBrowserDialog>("FolderLook").SelectedPath = Path.Combine(Folder, "long");
            Assert.Null(Click("FolderButton"));
            Assert.Equal("Recording Length = 100 Seconds", Text("TimeLabel"));
        }

        [Fact]
        public void OpenFolderWithoutRecordingsSaysNoFiles()
        {
            // A 40 file on its own counts as no recordings.
            Record("rec00140.wav", 100, 1);
            Assert.False(Get<Button>("CopyButton").Enabled);

            Assert.Equal("No Files", OpenFolder());

            foreach (String name in new[] { "NextButton", "PreviousButton", "Play28", "Play40", "CopyButton" })
            {
                Assert.False(Get<Button>(name).Enabled, name);
            }
        }

        [Fact]
        public void NextAndPreviousStepAndStopAtEitherEnd()
        {
            for (Int32 i = 1; i <= 3; i++)
            {
                // The pairs run for 0.5, 1 and 1.5 seconds; the 40 files use seeds 11 to 13.
                Record("rec00" + i + "28.wav", 6000 * i, i);
                Record("rec00" + i + "40.wav", 6000 * i, 10 + i);
            }
            OpenFolder();
            List<String> order = new List<String> { Shown() };
            Click("NextButton");
            order.Add(Shown());
            Click("NextButton");
            order.Add(Shown());
            Assert.Equal(3, order.Distinct().Count());
            Assert.Equal("3", Text("FileCountBox"));
            Assert.Equal(" of 3", Text("DirLabel"));
            Assert.Equal(Text("FileLabel28").Replace("28.wav", "40.wav"), Text("FileLabel40"));

            // Next at the last file stays on it and still produces sound.
            Assert.NotEmpty(Played(() => Click("NextButton")));
            Assert.Equal("3", Text("FileCountBox"));
            Assert.Equal(order[2], Shown());

            Click("PreviousButton");
            Assert.Equal("2", Text("FileCountBox"));
            Assert.Equal(order[1], Shown());
            Click("PreviousButton");
            // The first file is already showing, so Previous stays on it and plays.
            Assert.NotEmpty(Played(() => Click("PreviousButton")));
            Assert.Equal("1", Text("FileCountBox"));
            Assert.Equal(order[0], Shown());

            // A typed number is where the next step starts from; other text starts from the first.
            Get<TextBox>("FileCountBox").Text = "3";
            Click("PreviousButton");
            Assert.Equal("2", Text("FileCountBox"));
            Assert.Equal(order[1], Shown());
            Get<TextBox>("FileCountBox").Text = "x";
            // Counting from the first file, Next lands on file 2.
            Click("NextButton");
            Assert.Equal("2", Text("FileCountBox"));
            Assert.Equal(order[1], Shown());
        }

        [Fact]
        public void Play28PlaysTheShownRecording()
        {
            Byte[] samples = Record("rec00128.wav", 36000, 1);
            OpenFolder();

            Byte[] played = Played(() => Click("Play28"));

            Assert.NotEmpty(played);
            // Only a prefix is compared, because playback may still be going when the size holds
            // steady. The header isn't part of what is played.
            Assert.Equal(samples.Take(played.Length), played);
        }

        [Fact]
        public void Play40WithoutAPairSaysInvalidFileAndGoesOn()
        {
            Record("rec00128.wav", 6000, 1);
            Record("rec00228.wav", 6000, 2);
            OpenFolder();

            // Neither recording has a 40 partner, so the message comes back from Click.
            Assert.Equal("Invalid file", Click("Play40"));

            Click("NextButton");
            Assert.Equal("2", Text("FileCountBox"));
        }

        [Fact]
        public void CopyPutsTheShownPairInExtract()
        {
            for (Int32 i = 1; i <= 2; i++)
            {
                Record("rec00" + i + "28.wav", 1200, i);
                Record("rec00" + i + "40.wav", 1200, 10 + i);
            }
            OpenFolder();
            Click("NextButton");
            String shown = Shown();

            Click("CopyButton");

            String extract = Path.Combine(Folder, "extract");
            String[] names = { shown, shown.Replace("28.wav", "40.wav") };
            Assert.Equal(names.OrderBy(n => n), Directory.GetFiles(extract).Select(Path.GetFileName).OrderBy(n => n));
            foreach (String name in names)
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(Folder, name)), File.ReadAllBytes(Path.Combine(extract, name)));
            }

            // Without a pair, the 28 file alone is copied.
            Directory.Delete(extract, true);
            // With the partner removed, the folder is reopened and Next returns to the same
            // recording (as the next assertion checks) before copying.
            File.Delete(Path.Combine(Folder, names[1]));
            OpenFolder();
            Click("NextButton");
            Assert.Equal(shown, Shown());
            Click("CopyButton");
            Assert.Equal(new[] { shown }, Directory.GetFiles(extract).Select(Path.GetFileName));
        }
    }
}
