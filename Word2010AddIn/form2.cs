/*
 * Registers a letter through a Windows Forms dialog. On load it fetches the next letter number
 * from an XML endpoint, fills the contact and project lists from two SQLite data objects, and
 * stamps today's Persian-calendar date. The user picks main images and attachment images; each one
 * is scaled, re-encoded as JPEG into a local cache folder, and its path is recorded in one of two
 * lists. The upload button sends each cached file by FTP while two progress bars advance, then
 * posts the form fields and the uploaded paths as a URL-encoded request. The cache folder is wiped
 * when the form is built, and each new selection replaces its list, so an upload sends only the
 * latest selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Drawing.Imaging;
using System.Xml;
using System.Globalization;
using System.Configuration;

namespace Word2010AddIn
{
    public class form2 : Form
    {
        /// <summary>
        /// Set by lastID from the "id" attribute and used to build the text of msgNum1.
        /// </summary>
        int msgLastID;
        /// <summary>
        /// Chosen contact's Value as text, set by contactsList_SelectedValueChanged and sent as
        /// contactID; null until a contact is chosen.
        /// </summary>
        string contactNID;
        /// <summary>
        /// Chosen category's Value as text ("1" to "5"), set by category_SelectedIndexChanged and
        /// sent as catN.
        /// </summary>
        string categoryN;


        private OpenFileDialog openFileDialog1;

        private Button openFiles;
        private TextBox msgNum1;
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;

        /// <summary>
        /// Cache paths written by VaryQualityLevel: main files here, attachments in cachedFiles2.
        /// uploadBtn_Click uploads them in list order, and the two click handlers replace them.
        /// </summary>
        public List<string> cachedFiles = new List<string>();
        public List<string> cachedFiles2 = new List<string>();
        /// <summary>
        /// File counts of the latest main and attachment selections, set by doDialogBox. FtpUpload
        /// divides 100 by them to step progressBar2.
        /// </summary>
        int totalFiles = 0;
        int totalFiles2 = 0;


        private SampleSQLite.DAL dalobj = new SampleSQLite.DAL();
        private SampleSQLite.DAL2 dalobj2 = new SampleSQLite.DAL2();
        /// <summary>
        /// The constructor deletes this folder and doDialogBox recreates it. VaryQualityLevel and
        /// uploadBtn_Click spell the same folder with their own lower-case "c:" literals, so all
        /// three must change together.
        /// </summary>
        private string subPath = @"C:\__erpTools\uploadCache";
        private Label label1;
        private Label label2;
        private Button attachmentFiles;
        private Button uploadBtn;
        private TextBox lDate;
        private TextBox msgN2;
        private TextBox lDate2;
        private TextBox subject;
        private TextBox other;
        private ComboBox contactsList;
        private ListView pList;
        private ColumnHeader pName;
        private ColumnHeader piD;
        private ComboBox projectsList;
        private Button removeProject;
        private Button addProject;
        private ComboBox category;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox desc;
        private Label label12;
        private FontDialog fontDialog1;
        private ListBox attachedList;

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// InitializeComponent must run first, because InitializeOpenFileDialog sets properties on
        /// the openFileDialog1 it creates.
        /// </summary>
        public form2()
        {
            InitializeComponent();
            InitializeOpenFileDialog();

            // The recursive delete removes images cached by an earlier form, so names reused by a
            // new selection start from an empty folder.
            if (System.IO.Directory.Exists(subPath)) {
                System.IO.Directory.Delete(subPath, true);
            }
        }

        private void InitializeOpenFileDialog()
        {
       
            // Multiselect lets doDialogBox loop over FileNames. The "All files" entry lets
            // non-image files be picked, which then fail in VaryQualityLevel and are reported
            // there.
            this.openFileDialog1.Filter =
                "Images (*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "My Image Browser";
        }

        private void SelectFileButton_Click(object sender, EventArgs e)
        {
          
        }
    
        /// <summary>
        /// Sends one cached file to "&lt;server&gt;/erp/storage/1391/&lt;name&gt;", the folder that
        /// uploadBtn_Click's "1391/" path prefix refers to. The file is read fully into memory and
        /// written in blocks of at most 2048 bytes. progressBar1 shows the bytes sent; progressBar2
        /// then advances one file's share. Exceptions from the request or the stream are not caught
        /// here and stop the calling upload loop.
        /// </summary>
        public void FtpUpload(string inFTPServerAndPath, string inFullPathToLocalFile, string inUsername, string inPassword, bool hasAttach = false)
            {
                //extract filename from local filepath string
                string filename = Path.GetFileName(inFullPathToLocalFile.Replace('\\', Path.DirectorySeparatorChar));
            
        //create the correct URI to the FTP target, appending the filename
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(inFTPServerAndPath + "/erp/storage/1391/" + filename);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(inUsername, inPassword);
                request.UsePassive = true;
                request.UseBinary = true;
                // KeepAlive false closes the FTP control connection after this request, so each
                // file opens its own connection.
                request.KeepAlive = false;

                //load the file we want to upload from the local filepath provided
                FileStream file = File.OpenRead(inFullPathToLocalFile);

                //allocate an object of the correct size for the file's contents
                byte[] buffer = new byte[file.Length];

                //read the file contents
                                file.Read(buffer, 0, buffer.Length);

                file.Close();

    //send the file using the FTP webrequest defined above
                using (Stream requestStream = request.GetRequestStream())
                {


                    double percentg = 0;

                    int offset = 0;
                    // The first block is 2048 bytes, or the whole file if it is smaller. An empty
                    // file gives 0, so the loop is skipped and progressBar1 stays at 0.
                    int blockSize= buffer.Length > 2048 ? 2048 : buffer.Length;

                    progressBar1.Value = 0;
                    while (offset < buffer.Length)
                    {
                        requestStream.Write(buffer, offset, blockSize);
                        offset += blockSize;

                        // Shrinks the last block to the bytes left, so Write never reads past the
                        // buffer. A 5000-byte file is sent as 2048, 2048 and 904 bytes.
                        blockSize = (buffer.Length - offset) < blockSize ? (buffer.Length - offset) : blockSize;

                        // For the 5000-byte example, progress is 40.96, 81.92 and 100, which the
                        // cast truncates to 40, 81 and 100.
                        percentg = (double)offset / buffer.Length * 100;

                        progressBar1.Value = (int)percentg;
                     }

                        // The step uses integer division: with 3 files each adds 33, so the bar
                        // ends at 99, not 100. hasAttach chooses which selection's count is the
                        // divisor.
                        if (hasAttach) {
                            progressBar2.Value += 100 / totalFiles2;
                        }
                        else {
                            progressBar2.Value += 100 / totalFiles;
                      }


         
                        requestStream.Close();
                }
            }

       /// <summary>
       /// Takes the smaller of the two ratios, so the result fits inside both limits and keeps the
       /// aspect ratio; smaller images are enlarged. For 1800x2000 into 900x1238, the ratios are
       /// 0.5 and 0.619, giving 900x1000. The caller owns and must dispose the returned bitmap.
       /// </summary>
       public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);

            using (Graphics graphics = Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);

            return newImage;
        }

        /// <summary>
        /// Returns the response body only when the status description is "OK", and shows it in a
        /// message box. Any other status, or any exception, returns an empty string; an exception is
        /// shown in a message box, so a failed post is not taken for a registered letter.
        /// </summary>
        public string PostRequest(string ClientData, string PostURL)
        {
            // Stays empty unless the status check below passes, so an empty return means nothing
            // was accepted.
            string responsedata = string.Empty;

            try
            {
                WebRequest request = WebRequest.Create(PostURL);
                request.Method = "POST";
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(ClientData);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bytes.Length;
                Stream os = request.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
                os.Close();
                WebResponse resp = request.GetResponse();
                // Compares the status description text, not the numeric code. The cast assumes
                // PostURL is an HTTP address.
                if (((HttpWebResponse)resp).StatusDescription == "OK")
                {
                    os = resp.GetResponseStream();
                    StreamReader sr = new StreamReader(os);
                    responsedata = sr.ReadToEnd();
                    MessageBox.Show(responsedata);
                    sr.Close();
                    os.Close();
                }
                resp.Close();
                return responsedata;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return responsedata;
            }
        }

        /// <summary>
        /// Saves a quality-60 JPEG scaled to 900x1238 into the cache and records its path for
        /// upload. The name is the part of msgNum1 after "-": "100/91-57" gives "57(0).jpg", or
        /// "57(0EX).jpg" for attachments. msgNum1 must contain "-", or numberParts[1] throws.
        /// </summary>
        private void VaryQualityLevel(string imgAddress, int countID, bool attachedItems = false)
        {

            // Get an ImageCodecInfo object that represents the JPEG codec.
            ImageCodecInfo imageCodecInfo = GetEncoder(ImageFormat.Jpeg);

            // Create an Encoder object based on the GUID  

            // for the Quality parameter category.  
            System.Drawing.Imaging.Encoder myEncoder =
                System.Drawing.Imaging.Encoder.Quality;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there is only one
            // EncoderParameter object in the array.
            EncoderParameters myEncoderParameters = new EncoderParameters(1);

            // Quality 60 on the 0–100 JPEG scale; it trades size for clarity on every cached page.
            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 60L);
            myEncoderParameters.Param[0] = myEncoderParameter;


            // Both images are disposed after the save, so the picked source file is not left open
            // while the rest of the selection is processed.
            using (Image image = Image.FromFile(@imgAddress))
            using (Image newImage = ScaleImage(image, 900, 1238))
            {
                string[] numberParts = System.Text.RegularExpressions.Regex.Split(msgNum1.Text, "-");

                if (attachedItems)
                {
                    newImage.Save(@"c:\__erpTools\uploadCache\" + numberParts[1] + "(" + countID + "EX).jpg", imageCodecInfo, myEncoderParameters);
                    cachedFiles2.Add(@"c:\__erpTools\uploadCache\" + numberParts[1] + "(" + countID + "EX).jpg");
                }
                else {
                    newImage.Save(@"c:\__erpTools\uploadCache\" + numberParts[1] + "(" + countID + ").jpg", imageCodecInfo, myEncoderParameters);
                    cachedFiles.Add(@"c:\__erpTools\uploadCache\" + numberParts[1] + "(" + countID + ").jpg");
                }
            }

        }

        /// <summary>
        /// Scans the installed decoders for one whose FormatID matches the format GUID. Returns
        /// null if none matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the XML document at the URL. For each lastID element with attributes, it sets
        /// msgLastID and msgNum1 to "100/91-&lt;id&gt;", so the last such element wins. A missing
        /// id attribute gives null, which Convert.ToInt32 turns into 0. Network or XML errors are
        /// not caught and propagate into Form2_Load.
        /// </summary>
        private void lastID()
        {
            using (XmlReader xrdr = XmlReader.Create(@"http://erp.example/__dbex/lastIDImp.php"))
            {
                while (xrdr.Read())
                {
                    if (xrdr.NodeType == XmlNodeType.Element && (xrdr.Name == "lastID"))
                    {
                        if ((xrdr.HasAttributes))
                        {
                            msgLastID = Convert.ToInt32(xrdr.GetAttribute("id"));
                            this.msgNum1.Text = "100/91" + "-" + msgLastID;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds both combo boxes from the ListRefresh results. In each row, column 0 is the
        /// shown text and column 1, parsed with int.Parse, becomes the id; a non-numeric id throws
        /// FormatException and leaves the list partly filled.
        /// </summary>
        public void Refresh()
        {
            var Contacts = dalobj.ListRefresh();
            contactsList.Items.Clear();

            SQLiteDataAdapter adap = new SQLiteDataAdapter(Contacts);
            DataTable dt = new DataTable();
            adap.Fill(dt);
            foreach (DataRow row in dt.Rows)
            {
                var contactX = new ComboboxItem();
                contactX.Text = row[0].ToString();
                contactX.Value = int.Parse(row[1].ToString());
                contactsList.Items.Add(contactX);
            }


            var Projects = dalobj2.ListRefresh();
            projectsList.Items.Clear();

            SQLiteDataAdapter adap2 = new SQLiteDataAdapter(Projects);
            DataTable dt2 = new DataTable();
            adap2.Fill(dt2);
            foreach (DataRow row in dt2.Rows)
            {
                var projectX = new ComboboxItem();
                projectX.Text = row[0].ToString();
                projectX.Value = int.Parse(row[1].ToString());
                projectsList.Items.Add(projectX);
            }
        }

        /// <summary>
        /// The letter number, the lists and the dates are filled before the categories. The five
        /// category items carry fixed values 1 to 5, which reach the post as catN.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {

            lastID();

            Refresh();

            DateConverter();

            //category combo1
            ComboboxItem item1 = new ComboboxItem();
            item1.Text = "قرارداد و حق الزحمه";
            item1.Value = 1;
            category.Items.Add(item1);

            ComboboxItem item2 = new ComboboxItem();
            item2.Text = "طراحی";
            item2.Value = 2;
            category.Items.Add(item2);

            ComboboxItem item3 = new ComboboxItem();
            item3.Text = "ژئوتکنیک";
            item3.Value = 3;
            category.Items.Add(item3);

            ComboboxItem item4 = new ComboboxItem();
            item4.Text = "فاز سه";
            item4.Value = 4;
            category.Items.Add(item4);

            ComboboxItem item5 = new ComboboxItem();
            item5.Text = "سایر";
            item5.Value = 5;
            category.Items.Add(item5);

        }

        /// <summary>
        /// countID restarts at 0 for each dialog, so a new selection reuses and overwrites the same
        /// cache names. The total counts every selected file, including ones that later fail.
        /// Failed files keep their index and are named in a message box, but are not listed.
        /// </summary>
        private void doDialogBox(bool attachmentHas = false) {

            // Call the OpenFileDialog to select the image file.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                int countID = 0;
                // Recreates the folder the constructor deleted; this does nothing if it already
                // exists.
                System.IO.Directory.CreateDirectory(subPath);
                //This is the total files, since we have to widen the NEEDED area.
                if (attachmentHas) {
                    totalFiles2 = openFileDialog1.FileNames.Length;
                }
                else {
                    totalFiles = openFileDialog1.FileNames.Length;
                }

                // Cleared for both kinds of selection, so the list shows only the files of the
                // latest dialog, main or attachment.
                attachedList.Items.Clear();

                foreach (String file in openFileDialog1.FileNames)
                {
                    try
                    {
                        if (attachmentHas)
                        {
                            VaryQualityLevel(file, countID, attachedItems: true);
                        }
                        else {
                            VaryQualityLevel(file, countID);
                        }
                        // Load the image from the file selected. 
                        attachedList.Items.Add(file);

                    }
                    catch (SecurityException ex)
                    {
                        // The user lacks appropriate permissions to read files, discover paths, etc.
                        MessageBox.Show("Security error. Please contact your administrator for details.\n\n" +
                            "Error message: " + ex.Message + "\n\n" +
                            "Details (send to Support):\n\n" + ex.StackTrace
                        );
                    }
                    catch (Exception ex)
                    {
                        // Could not load the image - probably related to Windows file system permissions.
                        MessageBox.Show("Could not load the image " + file + "\n\nError message: " + ex.Message);
                    }
                    countID++;
                }//for each loop

            }
        }
        /// <summary>
        /// The list is replaced before the dialog opens, so cancelling the dialog still drops the
        /// earlier main selection. attachmentFiles_Click below does the same for attachments.
        /// </summary>
        private void openFiles_Click(object sender, EventArgs e)
        {
            cachedFiles = new List<string>();
            doDialogBox();
        }

        private void attachmentFiles_Click(object sender, EventArgs e)
        {
            cachedFiles2 = new List<string>();
            doDialogBox(true);
        }

        /// <summary>
        /// Runs entirely on the UI thread: main files upload first, then attachments, and then the
        /// form fields are posted. If any upload throws, the handler stops and no post is sent.
        /// </summary>
        private void uploadBtn_Click(object sender, EventArgs e)
        {
           
            progressBar2.Value = 0;
            string projectIds = "";
            for (int i = 0; i < pList.Items.Count; i++)
            {
                // Joins the hidden id column of each pList row, each followed by "/". Projects 4
                // and 9 give "4/9/"; an empty list gives "".
                projectIds = projectIds + pList.Items[i].SubItems[1].Text + "/";
            }

        

            string paths = "";
         
            string ftpserver = "";
            string username = "";
            string password = "";
            foreach (string i in cachedFiles)
            {
                ftpserver = "ftp://ftp.example";
                username = ConfigurationManager.AppSettings["ftpUser"];
                password = ConfigurationManager.AppSettings["ftpPassword"];
                FtpUpload(ftpserver, i, username, password);
                paths += i.Replace("c:\\__erpTools\\uploadCache\\", "1391/");
                paths += ",";
            }

            if (paths.Length > 0)
            {
                // Drops the trailing comma: "1391/57(0).jpg,1391/57(1).jpg," becomes
                // "1391/57(0).jpg,1391/57(1).jpg".
                paths = paths.Remove(paths.Length - 1);
            }
            // Resets the bar, because the attachment pass steps it by its own total, totalFiles2.
            progressBar2.Value = 0;

            //extract each file of attached

        
            string pathsA = "";

            foreach (string i in cachedFiles2)
            {

                ftpserver = "ftp://ftp.example";
                username = ConfigurationManager.AppSettings["ftpUser"];
                password = ConfigurationManager.AppSettings["ftpPassword"];
                FtpUpload(ftpserver, i, username, password, true);
                pathsA += i.Replace("c:\\__erpTools\\uploadCache\\", "1391/");
                pathsA += ",";
            }

            if (pathsA.Length > 0)
            {
                pathsA = pathsA.Remove(pathsA.Length - 1);
            }


            //Send the POST request

            string[] numberParts = System.Text.RegularExpressions.Regex.Split(this.msgNum1.Text, "-");
            // Only the free-text fields are escaped. Ids, dates, projectIds and paths go in as
            // they are. contactNID and categoryN are null until a choice is made, and then add
            // nothing after their keys.
            string dataH = "subject=" + Uri.EscapeDataString(subject.Text) + "&msgNum=" + numberParts[1] + "&D1=" + lDate.Text + "&msgNum2=" + Uri.EscapeDataString(msgN2.Text) + "&D2=" + lDate2.Text + "&contactID=" + this.contactNID
                + "&ProjectL=" + projectIds + "&catN=" + this.categoryN + "&att1=" + paths + "&att2=" + pathsA + "&other=" + Uri.EscapeDataString(other.Text) + "&authorID=2&desc=" + Uri.EscapeDataString(this.desc.Text);
            string postUrl = "http://erp.example/post.php";
            // The returned body is not used; success or failure is shown only in PostRequest's
            // message boxes.
            PostRequest(dataH, postUrl);
        }

  

        private void lineShape1_Click(object sender, EventArgs e)
        {

        }

        private void pList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void contactsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closes the list once an item is picked.
            contactsList.DroppedDown = false;

        }

        /// <summary>
        /// Each time the list opens, it passes the text typed so far to dalobj.reNew and rebuilds
        /// the items from the returned rows, with the same column layout as Refresh.
        /// projectsList_DropDown does the same for projects with dalobj2.
        /// </summary>
        private void contactsList_DropDown(object sender, EventArgs e)
        {
            var Contacts = dalobj.reNew(contactsList.Text);
            contactsList.Items.Clear();

            SQLiteDataAdapter adap = new SQLiteDataAdapter(Contacts);
            DataTable dt = new DataTable();
            adap.Fill(dt);
            foreach (DataRow row in dt.Rows)
            {
                var contactX = new ComboboxItem();
                contactX.Text = row[0].ToString();
                contactX.Value = int.Parse(row[1].ToString());
                contactsList.Items.Add(contactX);
            }
        }

        private void projectsList_DropDown(object sender, EventArgs e)
        {
            var Projects = dalobj2.reNew(projectsList.Text);
            projectsList.Items.Clear();

            SQLiteDataAdapter adap = new SQLiteDataAdapter(Projects);
            DataTable dt2 = new DataTable();
            adap.Fill(dt2);
            foreach (DataRow row in dt2.Rows)
            {
                var projectX = new ComboboxItem();
                projectX.Text = row[0].ToString();
                projectX.Value = int.Parse(row[1].ToString());
                projectsList.Items.Add(projectX);
            }
        }

        /// <summary>
        /// Adds the chosen project's name with its id as the second subitem, which uploadBtn_Click
        /// reads. The id column has width 0, so the id is hidden. Nothing prevents adding the same
        /// project twice, and then its id appears twice in projectIds.
        /// </summary>
        private void addProject_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;

            if (projectsList.SelectedItem == null)
                return;

            lvi = new ListViewItem((projectsList.SelectedItem as ComboboxItem).Text);
            lvi.SubItems.Add((projectsList.SelectedItem as ComboboxItem).Value.ToString());

            pList.Items.Add(lvi);

        }

        private void removeProject_Click(object sender, EventArgs e)
        {
            // Removes only the first selected row.
            if (this.pList.SelectedItems.Count > 0)
                this.pList.Items.Remove(this.pList.SelectedItems[0]);
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void progressBar2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Formats today's date in the Persian calendar as year/month/day, padding month and day to
        /// two digits. Year 1402, month 3, day 7 gives "1402/03/07". Both date boxes get the same
        /// value and stay editable; their text is posted as it is.
        /// </summary>
        public void DateConverter() {
            PersianCalendar pr = new PersianCalendar();
            string year = pr.GetYear(DateTime.Now).ToString();
            string day, month;
            month = pr.GetMonth(DateTime.Now).ToString();
            day = pr.GetDayOfMonth(DateTime.Now).ToString();
            if (day.Length == 1) day = pr.GetDayOfMonth(DateTime.Now).ToString().Insert(0, "0");
            if (month.Length == 1)
            {
                month = pr.GetMonth(DateTime.Now).ToString().Insert(0, "0");
            }
            string fullD = year + '/' + month + '/' + day;

            lDate.Text = lDate2.Text =  fullD;
        }

        private void category_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Throws if no item is selected when the event fires, because SelectedItem is then
            // null.
            this.categoryN = (category.SelectedItem as ComboboxItem).Value.ToString();

        }

        private void subject_TextChanged(object sender, EventArgs e)
        {

        }

        private void contactsList_SelectedValueChanged(object sender, EventArgs e)
        {
            // If the selection is cleared, contactNID keeps its previous value rather than
            // becoming null.
            if (contactsList.SelectedItem == null)
                return;
            this.contactNID = (contactsList.SelectedItem as ComboboxItem).Value.ToString();
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose does any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and right-to-left options, and wires their
        /// events, including Load to Form2_Load. The piD column gets width 0 so project ids stay
        /// hidden in pList.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFiles = new System.Windows.Forms.Button();
            this.msgNum1 = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.attachmentFiles = new System.Windows.Forms.Button();
            this.uploadBtn = new System.Windows.Forms.Button();
            this.lDate = new System.Windows.Forms.TextBox();
            this.msgN2 = new System.Windows.Forms.TextBox();
            this.lDate2 = new System.Windows.Forms.TextBox();
            this.subject = new System.Windows.Forms.TextBox();
            this.other = new System.Windows.Forms.TextBox();
            this.contactsList = new System.Windows.Forms.ComboBox();
            this.pList = new System.Windows.Forms.ListView();
            this.pName = new System.Windows.Forms.ColumnHeader();
            this.piD = new System.Windows.Forms.ColumnHeader();
            this.projectsList = new System.Windows.Forms.ComboBox();
            this.removeProject = new System.Windows.Forms.Button();
            this.addProject = new System.Windows.Forms.Button();
            this.category = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.desc = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.attachedList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // openFiles
            // 
            this.openFiles.Location = new System.Drawing.Point(25, 25);
            this.openFiles.Name = "openFiles";
            this.openFiles.Size = new System.Drawing.Size(323, 23);
            this.openFiles.TabIndex = 1;
            this.openFiles.Text = "فایل های اصلی";
            this.openFiles.UseVisualStyleBackColor = true;
            this.openFiles.Click += new System.EventHandler(this.openFiles_Click);
            // 
            // msgNum1
            // 
            this.msgNum1.Location = new System.Drawing.Point(667, 30);
            this.msgNum1.Name = "msgNum1";
            this.msgNum1.Size = new System.Drawing.Size(162, 21);
            this.msgNum1.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(24, 348);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(327, 10);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(24, 396);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(327, 16);
            this.progressBar2.TabIndex = 4;
            this.progressBar2.Click += new System.EventHandler(this.progressBar2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(292, 370);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "کل فایل ها";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(294, 322);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "فایل جاری";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // attachmentFiles
            // 
            this.attachmentFiles.Location = new System.Drawing.Point(25, 54);
            this.attachmentFiles.Name = "attachmentFiles";
            this.attachmentFiles.Size = new System.Drawing.Size(323, 23);
            this.attachmentFiles.TabIndex = 7;
            this.attachmentFiles.Text = "فایل های ضمیمه";
            this.attachmentFiles.UseVisualStyleBackColor = true;
            this.attachmentFiles.Click += new System.EventHandler(this.attachmentFiles_Click);
            // 
            // uploadBtn
            // 
            this.uploadBtn.Location = new System.Drawing.Point(24, 429);
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Size = new System.Drawing.Size(327, 50);
            this.uploadBtn.TabIndex = 8;
            this.uploadBtn.Text = "ثبت نامه";
            this.uploadBtn.UseVisualStyleBackColor = true;
            this.uploadBtn.Click += new System.EventHandler(this.uploadBtn_Click);
            // 
            // lDate
            // 
            this.lDate.Location = new System.Drawing.Point(667, 59);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(162, 21);
            this.lDate.TabIndex = 9;
            // 
            // msgN2
            // 
            this.msgN2.Location = new System.Drawing.Point(667, 106);
            this.msgN2.Name = "msgN2";
            this.msgN2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.msgN2.Size = new System.Drawing.Size(162, 21);
            this.msgN2.TabIndex = 10;
            // 
            // lDate2
            // 
            this.lDate2.Location = new System.Drawing.Point(667, 133);
            this.lDate2.Name = "lDate2";
            this.lDate2.Size = new System.Drawing.Size(162, 21);
            this.lDate2.TabIndex = 11;
            // 
            // subject
            // 
            this.subject.Location = new System.Drawing.Point(439, 208);
            this.subject.Name = "subject";
            this.subject.Size = new System.Drawing.Size(390, 21);
            this.subject.TabIndex = 12;
            this.subject.TextChanged += new System.EventHandler(this.subject_TextChanged);
            // 
            // other
            // 
            this.other.Location = new System.Drawing.Point(439, 289);
            this.other.Name = "other";
            this.other.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.other.Size = new System.Drawing.Size(390, 21);
            this.other.TabIndex = 50;
            // 
            // contactsList
            // 
            this.contactsList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.contactsList.FormattingEnabled = true;
            this.contactsList.Location = new System.Drawing.Point(439, 251);
            this.contactsList.Name = "contactsList";
            this.contactsList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.contactsList.Size = new System.Drawing.Size(390, 21);
            this.contactsList.TabIndex = 49;
            this.contactsList.DropDown += new System.EventHandler(this.contactsList_DropDown);
            this.contactsList.SelectedIndexChanged += new System.EventHandler(this.contactsList_SelectedIndexChanged);
            this.contactsList.SelectedValueChanged += new System.EventHandler(this.contactsList_SelectedValueChanged);
            // 
            // pList
            // 
            this.pList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pName,
            this.piD});
            this.pList.Location = new System.Drawing.Point(439, 350);
            this.pList.Name = "pList";
            this.pList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pList.RightToLeftLayout = true;
            this.pList.Size = new System.Drawing.Size(390, 129);
            this.pList.TabIndex = 48;
            this.pList.UseCompatibleStateImageBehavior = false;
            this.pList.View = System.Windows.Forms.View.Details;
            this.pList.SelectedIndexChanged += new System.EventHandler(this.pList_SelectedIndexChanged);
            // 
            // pName
            // 
            this.pName.Text = "نام پروژه";
            this.pName.Width = 319;
            // 
            // piD
            // 
            this.piD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.piD.Width = 0;
            // 
            // projectsList
            // 
            this.projectsList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.projectsList.FormattingEnabled = true;
            this.projectsList.Location = new System.Drawing.Point(439, 323);
            this.projectsList.Name = "projectsList";
            this.projectsList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.projectsList.Size = new System.Drawing.Size(390, 21);
            this.projectsList.TabIndex = 45;
            this.projectsList.DropDown += new System.EventHandler(this.projectsList_DropDown);
            // 
            // removeProject
            // 
            this.removeProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeProject.Location = new System.Drawing.Point(402, 350);
            this.removeProject.Name = "removeProject";
            this.removeProject.Size = new System.Drawing.Size(31, 27);
            this.removeProject.TabIndex = 47;
            this.removeProject.Text = "-";
            this.removeProject.UseVisualStyleBackColor = true;
            this.removeProject.Click += new System.EventHandler(this.removeProject_Click);
            // 
            // addProject
            // 
            this.addProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addProject.Location = new System.Drawing.Point(402, 323);
            this.addProject.Name = "addProject";
            this.addProject.Size = new System.Drawing.Size(31, 27);
            this.addProject.TabIndex = 46;
            this.addProject.Text = "+";
            this.addProject.UseVisualStyleBackColor = true;
            this.addProject.Click += new System.EventHandler(this.addProject_Click);
            // 
            // category
            // 
            this.category.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.category.FormattingEnabled = true;
            this.category.Location = new System.Drawing.Point(667, 169);
            this.category.Name = "category";
            this.category.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.category.Size = new System.Drawing.Size(162, 21);
            this.category.TabIndex = 51;
            this.category.SelectedIndexChanged += new System.EventHandler(this.category_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(847, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 52;
            this.label3.Text = "شماره نامه";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(863, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 53;
            this.label4.Text = "تاریخ ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(847, 173);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 54;
            this.label5.Text = "دسته بندی";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(861, 211);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 55;
            this.label6.Text = "عنوان";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(858, 251);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 56;
            this.label7.Text = "فرستنده";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(858, 297);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 57;
            this.label8.Text = "متفرقه";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(863, 326);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 58;
            this.label9.Text = "پروژه";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(856, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 13);
            this.label10.TabIndex = 59;
            this.label10.Text = "شماره درج شده";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(861, 138);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 60;
            this.label11.Text = "تاریخ درج شده";
            // 
            // desc
            // 
            this.desc.Location = new System.Drawing.Point(25, 224);
            this.desc.Multiline = true;
            this.desc.Name = "desc";
            this.desc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.desc.Size = new System.Drawing.Size(323, 86);
            this.desc.TabIndex = 61;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(294, 197);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 62;
            this.label12.Text = "توضیحات";
            // 
            // fontDialog1
            // 
            this.fontDialog1.Color = System.Drawing.SystemColors.ControlText;
            // 
            // attachedList
            // 
            this.attachedList.FormattingEnabled = true;
            this.attachedList.Location = new System.Drawing.Point(25, 108);
            this.attachedList.Name = "attachedList";
            this.attachedList.Size = new System.Drawing.Size(621, 82);
            this.attachedList.TabIndex = 63;
            // 
            // form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(958, 489);
            this.Controls.Add(this.attachedList);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.desc);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.category);
            this.Controls.Add(this.other);
            this.Controls.Add(this.contactsList);
            this.Controls.Add(this.pList);
            this.Controls.Add(this.projectsList);
            this.Controls.Add(this.removeProject);
            this.Controls.Add(this.addProject);
            this.Controls.Add(this.subject);
            this.Controls.Add(this.lDate2);
            this.Controls.Add(this.msgN2);
            this.Controls.Add(this.lDate);
            this.Controls.Add(this.uploadBtn);
            this.Controls.Add(this.attachmentFiles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.msgNum1);
            this.Controls.Add(this.openFiles);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MaximizeBox = false;
            this.Name = "form2";
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
