/*
 * Collects a letter's details and scanned pages in a Windows form, then sends them to a server. On
 * load it reads the last letter number from an XML endpoint, fills the contact and project combo
 * boxes from SQLite through the two DAL objects, writes today's Persian date and adds five
 * category items. Each pick button runs the shared open-file dialog, shrinks every picked image
 * into a quality-60 JPEG in the cache folder and records its path in that button's own list. The
 * upload button sends both lists over FTP while advancing the per-file and overall bars, then
 * posts the form fields and cached file names URL-encoded. Selection handlers keep contactNID and
 * categoryN in step with their combo boxes, and the post reads those fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Data.SQLite;
using System.Globalization;
using System.Configuration;
namespace Word2010AddIn
{
    public class Form2 : Form
    {
        /// <summary>
        /// Paths of the main-file JPEGs that VaryQualityLevel writes. openFiles_Click replaces this
        /// list on every click, and uploadBtn_Click walks it in order.
        /// </summary>
        private List<string> cachedFiles = new List<string>();
        /// <summary>
        /// Paths of the attachment JPEGs, ending in "EX)". attachmentFiles_Click replaces this
        /// list, and uploadBtn_Click sends it after the main files.
        /// </summary>
        private List<string> cachedFiles2 = new List<string>();
        /// <summary>
        /// Number of files picked in the last main-file dialog, set by doDialogBox. FtpUpload adds
        /// 100 divided by this to the overall bar using integer division, so 4 files add 25 each
        /// and 3 files add 33 each.
        /// </summary>
        private int totalFiles = 0;
        /// <summary>
        /// Attachment counterpart of totalFiles. It sizes the overall bar's steps while
        /// cachedFiles2 is uploaded.
        /// </summary>
        private int totalFiles2 = 0;
        /// <summary>
        /// Set from the id attribute that lastID reads, and shown in msgNum1 after the fixed
        /// prefix.
        /// </summary>
        private int msgLastID;
        /// <summary>
        /// Value of the selected contact as text, sent as contactID. It stays null until a contact
        /// is chosen, and FormValue then sends an empty value.
        /// </summary>
        private string contactNID;
        /// <summary>
        /// Value of the chosen category as text, 1 to 5 for the items added in Form2_Load, sent as
        /// catN.
        /// </summary>
        private string categoryN;
        /// <summary>
        /// Supplies the commands whose rows fill contactsList: ListRefresh for the full list, and
        /// reNew for the text typed so far.
        /// </summary>
        SampleSQLite.DAL dalobj = new SampleSQLite.DAL();
        /// <summary>
        /// Supplies the commands whose rows fill projectsList, in the same way as dalobj.
        /// </summary>
        SampleSQLite.DAL2 dalobj2 = new SampleSQLite.DAL2();
        /// <summary>
        /// Cache folder for the shrunken JPEGs. The constructor deletes it together with its
        /// contents, and doDialogBox creates it again before any file is written.
        /// </summary>
        private string subPath = @"C:\__erpTools\uploadCache";

        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileDialog1;
        private Button openFiles;
        private TextBox msgNum1;
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;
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

        /// <summary>
        /// InitializeComponent must run first because InitializeOpenFileDialog sets properties on
        /// the openFileDialog1 that it creates. Deleting the cache folder recursively means each
        /// new form starts with no cached JPEGs.
        /// </summary>
        public Form2()
        {
            InitializeComponent();
            InitializeOpenFileDialog();
            if (System.IO.Directory.Exists(subPath)) {
                System.IO.Directory.Delete(subPath,true);
            }
        }
        /// <summary>
        /// Called once from the constructor. The settings stay in place for every later ShowDialog,
        /// so both pick buttons share the same filter, title and multi-select.
        /// </summary>
        private void InitializeOpenFileDialog()
        {
            // Set the file dialog to filter for graphics files.
            this.openFileDialog1.Filter =
                "Images (*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|" +
                "All files (*.*)|*.*";

            // Allow the user to select multiple images.
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "My Image Browser";
        }

        private void SelectFileButton_Click(object sender, EventArgs e)
        {

        }

        //Ftp request:
                public void FtpUpload(string inFTPServerAndPath
                         , string inFullPathToLocalFile
                         , string inUsername
                         , string inPassword, bool hasAttach = false)
        {

            // The file keeps its local name on the server and goes under a fixed storage folder
            // appended to the given server and path.
            string filename = Path.GetFileName(inFullPathToLocalFile);
            // Get the object used to communicate with the server.
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(inFTPServerAndPath + "/erp/storage/1391/" + filename);
            ftp.Method = WebRequestMethods.Ftp.UploadFile;


            ftp.Credentials = new NetworkCredential(inUsername, inPassword);
            // Passive mode has the client open the data connection. Binary mode sends the JPEG
            // bytes unchanged. KeepAlive false closes the control connection after this one
            // upload.
            ftp.UsePassive = true;
            ftp.UseBinary = true;
            ftp.KeepAlive = false;

            // Copy the contents of the file to the request stream.
            FileStream streamReader = File.OpenRead(inFullPathToLocalFile);
            // The whole file is read into memory first, so the chunked loop below only paces the
            // writes and the progress bar.
            byte[] buffer = new byte[streamReader.Length];
            streamReader.Read(buffer, 0, buffer.Length);
            streamReader.Close();

            using (Stream requestStream = ftp.GetRequestStream())
            {

                double percentFileCopied = 0;  // as a percent (0 to 100)
                int offset = 0;
                // Writes go in blocks of at most 2048 bytes, and a smaller file goes in a single
                // write.
                int chunkSize = (buffer.Length > 2048) ? 2048 : buffer.Length;
                progressBar1.Value = 0;
                while (offset < buffer.Length)
                {
                    requestStream.Write(buffer, offset, chunkSize);
                    offset += chunkSize;
                    // The last block shrinks to what remains. For 5000 bytes the writes are 2048,
                    // 2048 and 904; after that offset equals the length and the loop ends.
                    chunkSize = (buffer.Length - offset) < chunkSize
                                       ? (buffer.Length - offset)
                                       : chunkSize;
                    // Percent of bytes written, truncated for the bar. After the first 2048 of
                    // 5000 bytes this is 40.96, which shows as 40.
                    percentFileCopied = (double)offset / buffer.Length * 100;
                    progressBar1.Value = (int)percentFileCopied;

                }
                // The overall bar steps by 100 divided by the count for the list being sent, so
                // hasAttach must match the list the caller is walking.
                if (hasAttach)
                {
                    progressBar2.Value += 100 / totalFiles2;
                }
                else
                {
                    progressBar2.Value += 100 / totalFiles;
                }
            
                requestStream.Close();
            }
        }
        /// <summary>
        /// Fits the image inside maxWidth by maxHeight while keeping its aspect ratio, using the
        /// smaller of the two ratios; an image smaller than the box is enlarged. For 1800x2000 into
        /// 900x1238 the ratios are 0.5 and about 0.619, so 0.5 gives 900x1000. The caller owns the
        /// returned bitmap and must dispose it.
        /// </summary>
        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // The int cast truncates, so a side can come out up to one pixel short of the exact
            // product.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);
            using (Graphics graphics = Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            return newImage;
        }

        /// <summary>
        /// Returns the response body only when the status description is "OK". Any other status, or
        /// any exception, returns an empty string; an exception is shown in a message box, so a
        /// failed post is not taken for a saved letter.
        /// </summary>
        public string PostRequest(string ClientData, string PostURL)
        {
            string webPageContent = string.Empty;
            try
            {
                // Create a request using a URL that can receive a post. 
                WebRequest request = WebRequest.Create(PostURL);

                // Set the Method property of the request to POST.
                request.Method = "POST";

                //Getting the byte array of the data
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(ClientData);

                // Form encoding matches the name=value&name=value body that uploadBtn_Click builds
                // from escaped values.
                request.ContentType = "application/x-www-form-urlencoded";
                // Set the ContentLength property of the WebRequest.
                request.ContentLength = byteArray.Length;

                // Get the request stream.
                Stream dataStream = request.GetRequestStream();
                // Write the data to the request stream.
                dataStream.Write(byteArray, 0, byteArray.Length);
                // Close the Stream object.
                dataStream.Close();
                // Get the response.
                WebResponse response = request.GetResponse();
                // Display the status.
                if (((HttpWebResponse)response).StatusDescription == "OK")
                {
                    // Get the stream containing content returned by the server.
                    dataStream = response.GetResponseStream();
                    // Open the stream using a StreamReader for easy access.
                    StreamReader reader = new StreamReader(dataStream);
                    // Read the content.
                    webPageContent = reader.ReadToEnd();
                    // Shows the server's reply to the user before returning it.
                    MessageBox.Show(webPageContent);
                    // Clean up the streams.
                    reader.Close();
                    dataStream.Close();
                }
                //Close the response
                response.Close();
                return webPageContent;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return webPageContent;

        }


        /// <summary>
        /// Shrinks one picked image, saves it in the cache as a quality-60 JPEG and records its
        /// path. The name is the part of msgNum1 after "-" plus the selection index. With
        /// "100/91-57" and index 2 this gives "57(2).jpg", or "57(2EX).jpg" for attachments. Both
        /// lists count from 0, so the EX suffix keeps their names apart. If msgNum1 has no "-", the
        /// indexing throws, and doDialogBox's general catch drops that file and names it.
        /// </summary>
        private void VaryQualityLevel(string imgAddress, int countID, bool attachedItems = false)
        {
            ImageCodecInfo myImageCodecInfo;
            System.Drawing.Imaging.Encoder myEncoder;
            EncoderParameter myEncoderParameter;
            EncoderParameters myEncoderParameters;

            // Get an ImageCodecInfo object that represents the JPEG codec.
            myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);
            // Get an Encoder object that is based on the quality  
            // parameter for the codec.  
            myEncoder = System.Drawing.Imaging.Encoder.Quality;

            // Create an EncoderParameters object.  
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there is only one  
            // EncoderParameter object in the array.  
            myEncoderParameters = new EncoderParameters(1);

            // Save the bitmap as a JPEG file with quality level 60.  
            myEncoderParameter = new EncoderParameter(myEncoder, 60L);
            myEncoderParameters.Param[0] = myEncoderParameter;

            // Disposing the source image after the save releases the lock that Image.FromFile
            // keeps on the picked file.
            using (Image myImage = Image.FromFile(imgAddress))
            using (Image scaled = ScaleImage(myImage, 900, 1238))
            {
                String[] numberParts = Regex.Split(msgNum1.Text, "-");
                if (attachedItems)
                {
                    scaled.Save("c:\\__erpTools\\uploadCache\\" + numberParts[1] + "(" + countID + "EX).jpg", myImageCodecInfo, myEncoderParameters);
                    cachedFiles2.Add("c:\\__erpTools\\uploadCache\\" + numberParts[1] + "(" + countID + "EX).jpg");
                }
                else
                {
                    scaled.Save("c:\\__erpTools\\uploadCache\\" + numberParts[1] + "(" + countID + ").jpg", myImageCodecInfo, myEncoderParameters);
                    cachedFiles.Add("c:\\__erpTools\\uploadCache\\" + numberParts[1] + "(" + countID + ").jpg");
                }
            }

        }
        /// <summary>
        /// Scans GetImageDecoders and returns the first entry whose FormatID equals the format's
        /// Guid, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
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
        /// Reads the XML document and, for each lastID element with attributes, converts its id
        /// attribute to an integer and shows it after the prefix. If several elements match, the
        /// last one wins; if none does, msgNum1 keeps its text. VaryQualityLevel and
        /// uploadBtn_Click split on the dash in that prefix.
        /// </summary>
        private void lastID()
        {

                using (XmlReader reader = XmlReader.Create("http://erp.company.example/__dbex/lastIDImp.php"))
                {

                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element)
                        {

                            if (reader.Name == "lastID")
                            {

                                if (reader.HasAttributes)
                                {
                                    msgLastID = Convert.ToInt32(reader.GetAttribute("id"));
                                    msgNum1.Text = "100/91-" + msgLastID;
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Reloads both combo boxes from SQLite. Column 0 of each row is the display text, and
        /// column 1 is parsed with int.Parse into the item's Value, so a non-numeric id throws.
        /// Clearing first keeps repeat calls from doubling the items.
        /// </summary>
        public void Refresh()
        {
            SQLiteCommand cmd = dalobj.ListRefresh();
            contactsList.Items.Clear();
            var _dataAdapter = new SQLiteDataAdapter(cmd);
            DataTable _dataTable = new DataTable();
            _dataAdapter.Fill(_dataTable);
            foreach (DataRow row in _dataTable.Rows)
            {
                ComboboxItem items = new ComboboxItem();
                items.Text = row[0].ToString();
                items.Value = int.Parse(row[1].ToString());
                contactsList.Items.Add(items);
            }
            SQLiteCommand cmd2 = dalobj2.ListRefresh();
            projectsList.Items.Clear();
            var _dataAdapter2 = new SQLiteDataAdapter(cmd2);
            DataTable _dataTable2 = new DataTable();
            _dataAdapter2.Fill(_dataTable2);
            foreach (DataRow row in _dataTable2.Rows)
            {
                ComboboxItem items = new ComboboxItem();
                items.Text = row[0].ToString();
                items.Value = int.Parse(row[1].ToString());
                projectsList.Items.Add(items);
            }

        }
        /// <summary>
        /// Runs when the form first shows. It fetches the letter number, loads both lists and fills
        /// both date boxes, then adds five fixed categories with Values 1 to 5 for
        /// category_SelectedIndexChanged to read.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            lastID();
            Refresh();
            DateConverter();
            ComboboxItem items = new ComboboxItem();
            items.Text = "قرارداد و حق الزحمه";
            items.Value = 1;
            category.Items.Add(items);
            ComboboxItem items2 = new ComboboxItem();
            items2.Text = "طراحی";
            items2.Value = 2;
            category.Items.Add(items2);
            ComboboxItem items3 = new ComboboxItem();
            items3.Text = "ژئوتکنیک";
            items3.Value = 3;
            category.Items.Add(items3);  
            ComboboxItem items4 = new ComboboxItem();
            items4.Text = "فاز سه";
            items4.Value = 4;
            category.Items.Add(items4);   
            ComboboxItem items5 = new ComboboxItem();
            items5.Text = "سایر";
            items5.Value = 5;
            category.Items.Add(items5);
        }
        /// <summary>
        /// Shows the shared dialog; on Cancel nothing changes. On OK it ensures the cache folder
        /// exists, stores the picked count for the overall bar, and converts each file using its
        /// selection index as countID. countID rises even when a file fails, so names follow
        /// selection order with gaps: if the second of three fails, the files are (0) and (2).
        /// </summary>
        private void doDialogBox(bool attachmentHas = false)
        {
            DialogResult result = openFileDialog1.ShowDialog();

            if (result == DialogResult.OK) // Test result.
            {
                int countID = 0;
                // CreateDirectory does nothing if the folder already exists, so files from an
                // earlier pick stay on disk.
                System.IO.Directory.CreateDirectory(subPath);
                //Get the main file selected.
                if (attachmentHas)
                {
                    totalFiles2 = openFileDialog1.FileNames.Length;
                }
                else
                {
                    totalFiles = openFileDialog1.FileNames.Length;
                }
                foreach (string file in openFileDialog1.FileNames)
                {
                    try
                    {
                        // A file that GDI+ cannot read throws here. The general catch below
                        // reports it, and the loop moves on to the next file.
                        using (Image image = Image.FromFile(file))
                        using (PictureBox picture = new PictureBox())
                        {
                            picture.Height = image.Height;
                            picture.Width = image.Width;
                            picture.Image = image;
                            if (attachmentHas)
                            {
                                VaryQualityLevel(file, countID, true);
                            }
                            else
                            {
                                VaryQualityLevel(file, countID, false);
                            }
                        }
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        MessageBox.Show("Security error. Please contact your" +
                            " administrator for details.\n\n" +
                            "Error message: " + ex.Message + "\n\n" +
                            "Details (send to Support):\n\n" + ex.StackTrace);
                    }
                    catch (Exception ex)
                    {
                        // Could not load the image - probably related to Windows file system permissions.
                        MessageBox.Show("Could not load the image " + file + "\n\nError message: " + ex.Message);
                    }
                    // The index grows in the outer loop, after both catches, so it advances for
                    // every selected file.
                    countID++;

                }
            }
        }
        /// <summary>
        /// The new list is in place before the dialog opens, so cancelling also leaves the
        /// main-file list empty.
        /// </summary>
        private void openFiles_Click(object sender, EventArgs e)
        {
            cachedFiles = new List<string>();
            doDialogBox();
        }

        /// <summary>
        /// Same as openFiles_Click, but for the attachment list and the EX file names.
        /// </summary>
        private void attachmentFiles_Click(object sender, EventArgs e)
        {
            cachedFiles2 = new List<string>();
            doDialogBox(true);
        }
        
        /// <summary>
        /// Runs in a fixed order: main files, then attachments, then the form post. cachedFiles and
        /// cachedFiles2 are sent as they are and are not cleared afterwards.
        /// </summary>
        private void uploadBtn_Click(object sender, EventArgs e)
        {
            progressBar2.Value = 0;
            string pList_ID = "";
            string att_conNames = "";
            string att_conNames2 = "";
            // Joins the hidden id column of each chosen project, each followed by a slash, so ids
            // 3 and 7 give "3/7/".
            for (int i = 0; i < pList.Items.Count; i++)
            {
                pList_ID = pList_ID + pList.Items[i].SubItems[1].Text + "/";
            }
            foreach (string attFileName in cachedFiles)
            {
                string ftpString = "ftp://ftp.company.example";
                // Credentials are read from appSettings on every pass; ConfigurationManager
                // returns null for a missing key.
                string user = ConfigurationManager.AppSettings["ftpUser"];
                string pass = ConfigurationManager.AppSettings["ftpPassword"];
                FtpUpload(ftpString, attFileName, user, pass, false);
                // Keeps only the file name, followed by a comma, so two files give
                // "57(0).jpg,57(1).jpg,".
                att_conNames += attFileName.Replace(@"c:\__erpTools\uploadCache\", "");
                att_conNames += ",";
            }
            // The overall bar restarts for the attachments, which step it by their own count.
            progressBar2.Value = 0;
            foreach (string attFileName in cachedFiles2)
            {
                string ftpString = "ftp://ftp.company.example";
                string user = ConfigurationManager.AppSettings["ftpUser"];
                string pass = ConfigurationManager.AppSettings["ftpPassword"];
                FtpUpload(ftpString, attFileName, user, pass, true);
                att_conNames2 += attFileName.Replace(@"c:\__erpTools\uploadCache\", "");
                att_conNames2 += ",";
            }


            // numberParts[1] is the part after the dash, the same number used in the cached file
            // names.
            String[] numberParts = Regex.Split(msgNum1.Text, "-");
            // FormValue escapes every value so that spaces, ampersands and Persian text cannot
            // break the name=value pairs. authorID is always sent as 2.
            string attach = "subject=" + FormValue(subject.Text)
                + "&msgNum=" + FormValue(numberParts[1])
                + "&D1=" + FormValue(lDate.Text)
                + "&msgNum2=" + FormValue(msgN2.Text)
                + "&D2=" + FormValue(lDate2.Text)
                + "&contactID=" + FormValue(contactNID)
                + "&ProjectL=" + FormValue(pList_ID)
                + "&catN=" + FormValue(categoryN)
                + "&att1=" + FormValue(att_conNames)
                + "&att2=" + FormValue(att_conNames2)
                + "&other=" + FormValue(other.Text)
                + "&authorID=2&desc=" + FormValue(desc.Text);
            // The returned body is not used here, because PostRequest itself shows either the
            // reply or the error.
            PostRequest(attach, "http://erp.company.example/post.php");

        }

        /// <summary>
        /// Turns null into an empty value and percent-encodes everything else, so "a b&amp;c"
        /// becomes "a%20b%26c".
        /// </summary>
        private static string FormValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

        private void lineShape1_Click(object sender, EventArgs e)
        {

        }

        private void pList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void contactsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closes the open drop-down once an item is chosen.
            contactsList.DroppedDown = false;
        }

        /// <summary>
        /// Each time the list opens, it is refilled with rows that reNew returns for the text typed
        /// so far. Clearing the items also drops the current selection.
        /// </summary>
        private void contactsList_DropDown(object sender, EventArgs e)
        {
            SQLiteCommand cmd = dalobj.reNew(contactsList.Text);
            contactsList.Items.Clear();
            var _dataAdapter = new SQLiteDataAdapter(cmd);
            DataTable _dataTable = new DataTable();
            _dataAdapter.Fill(_dataTable);
            foreach (DataRow row in _dataTable.Rows)
            {
                ComboboxItem items = new ComboboxItem();
                items.Text = row[0].ToString();
                items.Value = int.Parse(row[1].ToString());
                contactsList.Items.Add(items);
            }
        }

        private void projectsList_DropDown(object sender, EventArgs e)
        {
            // Same filtering as contactsList_DropDown, applied to the project rows from dalobj2.
            SQLiteCommand cmd = dalobj2.reNew(projectsList.Text);
            projectsList.Items.Clear();
            var _dataAdapter = new SQLiteDataAdapter(cmd);
            DataTable _dataTable = new DataTable();
            _dataAdapter.Fill(_dataTable);
            foreach (DataRow row in _dataTable.Rows)
            {
                ComboboxItem items = new ComboboxItem();
                items.Text = row[0].ToString();
                items.Value = int.Parse(row[1].ToString());
                projectsList.Items.Add(items);
            }
        }

        /// <summary>
        /// Adds nothing when no item is selected in projectsList, for example after typing or a
        /// reload.
        /// </summary>
        private void addProject_Click(object sender, EventArgs e)
        {
            if (projectsList.SelectedItem == null)
                return;
            // Column 0 shows the project name. The id goes into the zero-width second column,
            // which uploadBtn_Click reads as SubItems[1]. The same project can be added twice, and
            // its id is then sent twice.
            ListViewItem item = new ListViewItem((projectsList.SelectedItem as ComboboxItem).Text);
            item.SubItems.Add((projectsList.SelectedItem as ComboboxItem).Value.ToString());
            pList.Items.Add(item);
        }

        private void removeProject_Click(object sender, EventArgs e)
        {
            if (pList.SelectedItems.Count > 0)
            {
                // Only the first selected row is removed when several rows are selected.
                pList.Items.Remove(pList.SelectedItems[0]);
            }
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
        /// Builds today's date in the Persian calendar as year/month/day, padding month and day to
        /// two digits so that 5 and 3 become 05 and 03. Both date boxes get the same text.
        /// </summary>
        public void DateConverter()
        {
            PersianCalendar pc = new PersianCalendar();
            string year = pc.GetYear(DateTime.Now).ToString();
            string day = pc.GetDayOfMonth(DateTime.Now).ToString();
            string month = pc.GetMonth(DateTime.Now).ToString();
            if (day.Length == 1)
                day = pc.GetDayOfMonth(DateTime.Now).ToString().Insert(0, "0");
            if (month.Length == 1)
            {
                month = pc.GetMonth(DateTime.Now).ToString().Insert(0, "0");
            }
            string date = year + '/' + month + '/' + day;
            lDate.Text = lDate2.Text = date;
        }

        private void category_SelectedIndexChanged(object sender, EventArgs e)

        {
            // Stores the Value of the chosen item, one of the five added in Form2_Load.
            categoryN = (category.SelectedItem as ComboboxItem).Value.ToString();
        }

        private void subject_TextChanged(object sender, EventArgs e)
        {

        }

        private void contactsList_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reloading the list clears the selection, which would make the cast below null.
            if (contactsList.SelectedItem == null)
                return;
            // Stores the item's integer Value as text, which the post sends as contactID.
            contactNID = (contactsList.SelectedItem as ComboboxItem).Value.ToString();
        }

        /// <summary>
        /// Disposes components only on an explicit Dispose, not from the finalizer. Here components
        /// stays null, so the base call is what releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and hooks its events, with SuspendLayout deferring
        /// layout until all controls are added. piD has width 0, so project ids stay hidden in
        /// pList but are still read on upload.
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
            this.msgNum1.Location = new System.Drawing.Point(667, 27);
            this.msgNum1.Name = "msgNum1";
            this.msgNum1.Size = new System.Drawing.Size(162, 21);
            this.msgNum1.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(25, 257);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(327, 10);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(25, 305);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(327, 16);
            this.progressBar2.TabIndex = 4;
            this.progressBar2.Click += new System.EventHandler(this.progressBar2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(293, 279);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "کل فایل ها";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(295, 231);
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
            this.uploadBtn.Location = new System.Drawing.Point(25, 338);
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Size = new System.Drawing.Size(327, 50);
            this.uploadBtn.TabIndex = 8;
            this.uploadBtn.Text = "ثبت نامه";
            this.uploadBtn.UseVisualStyleBackColor = true;
            this.uploadBtn.Click += new System.EventHandler(this.uploadBtn_Click);
            // 
            // lDate
            // 
            this.lDate.Location = new System.Drawing.Point(667, 56);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(162, 21);
            this.lDate.TabIndex = 9;
            // 
            // msgN2
            // 
            this.msgN2.Location = new System.Drawing.Point(361, 27);
            this.msgN2.Name = "msgN2";
            this.msgN2.Size = new System.Drawing.Size(162, 21);
            this.msgN2.TabIndex = 10;
            // 
            // lDate2
            // 
            this.lDate2.Location = new System.Drawing.Point(361, 54);
            this.lDate2.Name = "lDate2";
            this.lDate2.Size = new System.Drawing.Size(162, 21);
            this.lDate2.TabIndex = 11;
            // 
            // subject
            // 
            this.subject.Location = new System.Drawing.Point(439, 145);
            this.subject.Name = "subject";
            this.subject.Size = new System.Drawing.Size(390, 21);
            this.subject.TabIndex = 12;
            this.subject.TextChanged += new System.EventHandler(this.subject_TextChanged);
            // 
            // other
            // 
            this.other.Location = new System.Drawing.Point(439, 226);
            this.other.Name = "other";
            this.other.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.other.Size = new System.Drawing.Size(390, 21);
            this.other.TabIndex = 50;
            // 
            // contactsList
            // 
            this.contactsList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.contactsList.FormattingEnabled = true;
            this.contactsList.Location = new System.Drawing.Point(439, 188);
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
            this.pList.Location = new System.Drawing.Point(439, 287);
            this.pList.Name = "pList";
            this.pList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pList.RightToLeftLayout = true;
            this.pList.Size = new System.Drawing.Size(390, 101);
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
            this.projectsList.Location = new System.Drawing.Point(439, 260);
            this.projectsList.Name = "projectsList";
            this.projectsList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.projectsList.Size = new System.Drawing.Size(390, 21);
            this.projectsList.TabIndex = 45;
            this.projectsList.DropDown += new System.EventHandler(this.projectsList_DropDown);
            // 
            // removeProject
            // 
            this.removeProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeProject.Location = new System.Drawing.Point(402, 287);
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
            this.addProject.Location = new System.Drawing.Point(402, 260);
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
            this.category.Location = new System.Drawing.Point(662, 106);
            this.category.Name = "category";
            this.category.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.category.Size = new System.Drawing.Size(167, 21);
            this.category.TabIndex = 51;
            this.category.SelectedIndexChanged += new System.EventHandler(this.category_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(847, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 52;
            this.label3.Text = "شماره نامه";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(863, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 53;
            this.label4.Text = "تاریخ ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(847, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 54;
            this.label5.Text = "دسته بندی";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(861, 148);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 55;
            this.label6.Text = "عنوان";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(858, 188);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 56;
            this.label7.Text = "فرستنده";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(858, 234);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 57;
            this.label8.Text = "متفرقه";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(863, 263);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 58;
            this.label9.Text = "پروژه";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(550, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 13);
            this.label10.TabIndex = 59;
            this.label10.Text = "شماره درج شده";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(555, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 60;
            this.label11.Text = "تاریخ درج شده";
            // 
            // desc
            // 
            this.desc.Location = new System.Drawing.Point(26, 133);
            this.desc.Multiline = true;
            this.desc.Name = "desc";
            this.desc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.desc.Size = new System.Drawing.Size(323, 86);
            this.desc.TabIndex = 61;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(295, 106);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 62;
            this.label12.Text = "توضیحات";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 446);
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
            this.Name = "Form2";
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
