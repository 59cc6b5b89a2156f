/*
 * These tests drive the letter window form2, and in places the older Form2, through its named
 * controls. Each test gets its own temporary folder as the current directory, with contacts and
 * projects SQLite databases seeded inside it before the window opens. Helpers find controls by
 * name, click buttons while a timer answers any dialogs that open, type file names into the open
 * dialog and read back the fields the back end kept for a registered letter. Tests run one at a
 * time because the current directory and Application.OpenForms are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Word2010AddIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives form2 as the start opens it, against the two stand-ins that test.sh starts
    /// (ERP_DATA: the letters the back end kept; FTP_ROOT: the FTP server's root).
    /// </summary>
    public class LetterWindowTests : IDisposable
    {
        /// <summary>
        /// Holds one file per registered letter, named by its number such as 5.txt; both Register
        /// and the opening test read it.
        /// </summary>
        static readonly string ErpData = Environment.GetEnvironmentVariable("ERP_DATA");
        /// <summary>
        /// Uploaded scans land here; the folder name 1391 matches the prefix the posted att1 and
        /// att2 fields carry.
        /// </summary>
        static readonly string Storage = Path.Combine(Environment.GetEnvironmentVariable("FTP_ROOT"), "erp", "storage", "1391");
        /// <summary>
        /// The Guid gives each test instance its own folder, so databases and cached scans never
        /// carry over between tests.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "letter-" + Guid.NewGuid());
        readonly form2 form;

        public LetterWindowTests()
        {
            // Path.Combine keeps only the second part when that part is rooted; where the
            // backslash is no separator, as under Mono, C:\__erpTools is a plain folder name
            // inside dir.
            Directory.CreateDirectory(Path.Combine(dir, @"C:\__erpTools"));
            // Must come before seeding and before the window opens, so their relative paths
            // resolve inside dir.
            Directory.SetCurrentDirectory(dir);
            // Seeded before form2 is built because the window loads its sender and project lists
            // when it opens.
            Database("contacts", "INSERT INTO contacts VALUES(7,'Ali Rezaei'),(8,'Sara Ahmadi'),(9,'Ali Karimi');");
            Database("projects", "INSERT INTO projects VALUES(4,'Metro Line'),(9,'River Bridge'),(12,'Metro Depot');");
            form = new form2();
            form.Show();
            // Lets the Load handlers and the first paint run before the test touches any control.
            Application.DoEvents();
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each window is closed and disposed after
        /// its own test.
        /// </summary>
        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        static void Database(string name, string rows)
        {
            // The schema comes from the test output folder and runs in the same command as the
            // rows, so SQLite creates the tables and fills them in one call.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (var con = new SQLiteConnection(@"Data Source=C:\__erpTools/" + name + ".sqlite"))
            {
                con.Open();
                new SQLiteCommand(schema + rows, con).ExecuteNonQuery();
            }
        }

        T Get<T>(string name) where T : Control
        {
            // Searches all nested controls and takes the first match; a name with no match throws,
            // and a wrong type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        int LetterNumber
        {
            // The box reads like 100/91-5, so the part after the dash gives the number 5.
            get { return int.Parse(Get<TextBox>("msgNum1").Text.Split('-')[1]); }
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Lists every descendant depth first, each control before its children, without the
            // parent itself.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Runs act; each dialog that it opens (a form of its own under Mono) is handed to answer, and
        /// each message box is closed. Returns the last message box's text, or null when none was shown.
        /// </summary>
        string Showing(Action act, Action<Form> answer = null)
        {
            // Stays null unless a message box shows up while act runs.
            string shown = null;
            var seen = new List<Form>();
            // A WinForms timer ticks on the UI thread, so it still fires inside the message loop a
            // modal dialog runs during act.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Each tick handles at most one new form, and seen keeps a dialog that is still
                // closing from being handled twice.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && !seen.Contains(f));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                // Only the message box form has this private field; its presence is what tells a
                // message box apart from other dialogs.
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    shown = (string)text.GetValue(dialog);
                    // Pressing the first button closes the message box, which lets act return.
                    All(dialog).OfType<Button>().First().PerformClick();
                }
                else
                    answer(dialog);
            };
            timer.Start();
            // The finally disposes the timer even when act throws, so it cannot fire during later
            // tests.
            try { act(); }
            finally { timer.Dispose(); }
            return shown;
        }

        string Click(string button, Action<Form> answer = null)
        {
            return Showing(() => Get<Button>(button).PerformClick(), answer);
        }

        /// <summary>Picks the files in the open dialog, as a user types their names.</summary>
        void Pick(string button, params string[] files)
        {
            Click(button, dialog =>
            {
                var controls = All(dialog).ToList();
                // The exact type check leaves out subclasses, so only the plain editable file-name
                // box is picked.
                controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                    .Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                // Quoted names joined by spaces select several files at once, in the order given.
                controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
        }

        string Image(string name, int width, int height)
        {
            string path = Path.Combine(dir, name);
            // A new bitmap is blank, and saving it as BMP gives a file the window can load as an
            // image.
            using (var bitmap = new Bitmap(width, height))
                bitmap.Save(path, ImageFormat.Bmp);
            return path;
        }

        /// <summary>Registers the letter and returns the fields that the back end kept.</summary>
        Dictionary<string, string> Register()
        {
            // The number is read before the click, since the message and the kept file both use
            // it.
            int n = LetterNumber;
            Assert.Equal("letter " + n + " registered", Click("uploadBtn"));
            // Splitting on & before unescaping keeps an encoded & inside a value; the limit of 2
            // keeps any = in a value, and UnescapeDataString turns Fees%20%26%20terms back into
            // Fees & terms.
            return File.ReadAllText(Path.Combine(ErpData, n + ".txt")).Split('&')
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1]));
        }

        static void AssertFits(string jpeg, int width, int height)
        {
            using (var image = System.Drawing.Image.FromFile(jpeg))
            {
                // Checks both that the cached scan was re-encoded as JPEG and that it was scaled
                // to the exact size.
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(new Size(width, height), image.Size);
            }
        }

        [Fact]
        public void Opening_shows_next_number_todays_persian_date_senders_projects_and_categories()
        {
            // The highest kept number, or 0 when the folder is empty, so the window should offer
            // one more than that.
            int kept = Directory.GetFiles(ErpData, "*.txt").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).DefaultIfEmpty(0).Max();
            Assert.Equal("100/91-" + (kept + 1), Get<TextBox>("msgNum1").Text);

            var calendar = new PersianCalendar();
            var now = DateTime.Now;
            // Month and day are zero-padded to two digits on the Persian calendar.
            string today = string.Format("{0}/{1:00}/{2:00}", calendar.GetYear(now), calendar.GetMonth(now), calendar.GetDayOfMonth(now));
            Assert.Equal(today, Get<TextBox>("lDate").Text);
            Assert.Equal(today, Get<TextBox>("lDate2").Text);

            Assert.Equal(new[] { "Ali Rezaei", "Sara Ahmadi", "Ali Karimi" }, Get<ComboBox>("contactsList").Items.Cast<ComboboxItem>().Select(i => i.Text));
            Assert.Equal(new object[] { 4, 9, 12 }, Get<ComboBox>("projectsList").Items.Cast<ComboboxItem>().Select(i => i.Value));
            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, Get<ComboBox>("category").Items.Cast<ComboboxItem>().Select(i => i.Value));
        }

        [Fact]
        public void Sender_list_is_filtered_by_the_typed_text_and_the_picked_id_is_posted()
        {
            var senders = Get<ComboBox>("contactsList");
            senders.Text = "ar";
            senders.DroppedDown = true;
            // Dropping the list down applies the typed text as a substring filter: only the names
            // containing ar remain.
            Assert.Equal(new[] { "Sara Ahmadi", "Ali Karimi" }, senders.Items.Cast<ComboboxItem>().Select(i => i.Text));
            // Index 1 counts in the filtered list, so it picks the entry with id 9.
            senders.SelectedIndex = 1;

            Assert.Equal("9", Register()["contactID"]);
        }

        [Fact]
        public void Projects_are_filtered_added_with_their_id_and_removed()
        {
            var projects = Get<ComboBox>("projectsList");
            var list = Get<ListView>("pList");
            projects.Text = "tro";
            projects.DroppedDown = true;
            Assert.Equal(new[] { "Metro Line", "Metro Depot" }, projects.Items.Cast<ComboboxItem>().Select(i => i.Text));
            // In the filtered list index 0 has id 4 and index 1 has id 12, which is what the list
            // view shows.
            projects.SelectedIndex = 0;
            Click("addProject");
            projects.SelectedIndex = 1;
            Click("addProject");
            Assert.Equal(new[] { "Metro Line/4", "Metro Depot/12" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text));

            list.Items[0].Selected = true;
            Click("removeProject");
            Assert.Equal(new[] { "Metro Depot" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void Picked_category_value_is_posted_as_catN()
        {
            // Index 2 is the third category, whose value 3 is posted.
            Get<ComboBox>("category").SelectedIndex = 2;

            Assert.Equal("3", Register()["catN"]);
        }

        [Fact]
        public void Main_scans_are_cached_as_scaled_jpegs_and_listed()
        {
            string wide = Image("wide.bmp", 1800, 1000), tall = Image("tall.bmp", 1000, 2476);
            Pick("openFiles", wide, tall);

            int n = LetterNumber;
            // Scaling to fit 900 by 1238: 1800x1000 takes factor min(0.5, 1.238) = 0.5, giving
            // 900x500; 1000x2476 takes min(0.9, 0.5) = 0.5, giving 500x1238.
            AssertFits(@"c:\__erpTools\uploadCache\" + n + "(0).jpg", 900, 500);
            AssertFits(@"c:\__erpTools\uploadCache\" + n + "(1).jpg", 500, 1238);
            Assert.Equal(new[] { wide, tall }, Get<ListBox>("attachedList").Items.Cast<string>());
        }

        [Fact]
        public void Attachment_scans_are_cached_with_EX_names()
        {
            string scan = Image("scan.bmp", 450, 619);
            Pick("attachmentFiles", scan);

            // 450x619 takes min(2, 2) = 2, so scans are enlarged too, to 900x1238, and attachments
            // get EX after their index.
            AssertFits(@"c:\__erpTools\uploadCache\" + LetterNumber + "(0EX).jpg", 900, 1238);
            Assert.Equal(new[] { scan }, Get<ListBox>("attachedList").Items.Cast<string>());
        }

        [Fact]
        public void Registering_uploads_every_scan_and_posts_the_letter()
        {
            var projects = Get<ComboBox>("projectsList");
            projects.SelectedIndex = 0;
            Click("addProject");
            projects.SelectedIndex = 1;
            Click("addProject");
            Get<TextBox>("subject").Text = "Fees & terms";
            Pick("openFiles", Image("a.bmp", 100, 100), Image("b.bmp", 100, 100));
            Pick("attachmentFiles", Image("c.bmp", 100, 100));

            int n = LetterNumber;
            var letter = Register();
            foreach (string name in new[] { "(0).jpg", "(1).jpg", "(0EX).jpg" })
                AssertFits(Path.Combine(Storage, n + name), 900, 900);
            // Without filtering, indexes 0 and 1 are the projects with ids 4 and 9, each id
            // followed by a slash.
            Assert.Equal("4/9/", letter["ProjectL"]);
            Assert.Equal("1391/" + n + "(0).jpg,1391/" + n + "(1).jpg", letter["att1"]);
            Assert.Equal("1391/" + n + "(0EX).jpg", letter["att2"]);
            // The & in the subject comes back intact, so the post encodes it rather than splitting
            // the field.
            Assert.Equal("Fees & terms", letter["subject"]);
            Assert.Equal(100, Get<ProgressBar>("progressBar2").Value);
        }

        [Theory]
        [InlineData(1800, 1000, 900, 500)]
        [InlineData(1000, 3000, 412, 1238)]
        [InlineData(100, 50, 900, 450)]
        public void ScaleImage_fits_inside_the_box_keeping_the_ratio(int width, int height, int newWidth, int newHeight)
        {
            using (var image = new Bitmap(width, height))
                Assert.Equal(new Size(newWidth, newHeight), form2.ScaleImage(image, 900, 1238).Size);
        }

        [Fact]
        public void A_picked_file_that_is_no_image_is_skipped_and_its_index_used_up()
        {
            string notes = Path.Combine(dir, "notes.txt");
            File.WriteAllText(notes, "not an image");
            Pick("openFiles", notes, Image("page.bmp", 90, 90));

            int n = LetterNumber;
            // The text file fails to load and is skipped, yet index 0 stays used, so the next
            // image is saved as (1).
            Assert.False(File.Exists(@"c:\__erpTools\uploadCache\" + n + "(0).jpg"));
            Assert.True(File.Exists(@"c:\__erpTools\uploadCache\" + n + "(1).jpg"));
            Assert.Single(Get<ListBox>("attachedList").Items);
        }

        [Fact]
        public void Plus_with_no_project_picked_adds_nothing()
        {
            Get<ComboBox>("projectsList").Text = "Metro";
            // Text typed without choosing an item leaves nothing selected, so the plus button adds
            // no row.
            Click("addProject");

            Assert.Empty(Get<ListView>("pList").Items);
        }

        [Fact]
        public void A_failed_post_is_shown_and_returns_nothing()
        {
            using (var older = new Form2())
                foreach (Func<string, string, string> post in new Func<string, string, string>[] { form.PostRequest, older.PostRequest })
                {
                    string reply = null;
                    // Both windows show the WebException message, which carries the (400) status,
                    // and return an empty string rather than throwing.
                    Assert.Contains("(400)", Showing(() => reply = post("subject=x", "http://erp.example/post.php")));
                    Assert.Equal("", reply);
                }
        }

        [Fact]
        public void Delete_removes_only_the_named_sender_or_project()
        {
            new SampleSQLite.DAL().Delete("Sara Ahmadi");
            new SampleSQLite.DAL2().Delete("Metro Line");

            var senders = Get<ComboBox>("contactsList");
            var projects = Get<ComboBox>("projectsList");
            senders.DroppedDown = true;
            projects.DroppedDown = true;
            // The open lists show the deletion once dropped down, so they are read again from the
            // databases, and the other entries keep their order.
            Assert.Equal(new[] { "Ali Rezaei", "Ali Karimi" }, senders.Items.Cast<ComboboxItem>().Select(i => i.Text));
            Assert.Equal(new[] { "River Bridge", "Metro Depot" }, projects.Items.Cast<ComboboxItem>().Select(i => i.Text));
        }

        [Fact]
        public void The_older_window_adds_no_empty_project_and_uploads_into_the_storage_folder()
        {
            using (var older = new Form2())
            {
                // The handler is private, so it is called through reflection with nothing picked.
                typeof(Form2).GetMethod("addProject_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(older, new object[] { null, EventArgs.Empty });
                Assert.Empty(((ListView)older.Controls.Find("pList", true)[0]).Items);

                // The private count is set to match the single file uploaded next.
                typeof(Form2).GetField("totalFiles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(older, 1);
                older.FtpUpload("ftp://ftp.example", Image("older.bmp", 10, 10), "FTP_USERNAME", "FTP_PASSWORD");
            }
            // The uploaded file keeps its own name in the storage folder.
            Assert.True(File.Exists(Path.Combine(Storage, "older.bmp")));
        }
    }
}
