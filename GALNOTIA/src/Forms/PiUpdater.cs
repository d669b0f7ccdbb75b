/*
 * Shows a fixed-size updater prompt that downloads a zip package from a link given to the
 * constructor, unpacks it into a temp folder and runs a script found there. Clicking Update starts
 * the background worker, which streams the file while reporting percentages to the progress bar.
 * When the worker finishes, the completion handler launches the script. The worker field doubles
 * as a flag: the exit path and the download failure path set it to null, which tells the
 * completion handler not to run the script.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA.Forms {
    public class PiUpdater : NForm {
        private const Int32 MF_BYPOSITION = 1024;
        [DllImport("User32", EntryPoint = "RemoveMenu")]
        private static extern Int32 RemoveMenu(IntPtr hMenu, Int32 nPosition, Int32 wFlags);
        [DllImport("User32", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, Boolean bRevert);
        [DllImport("User32", EntryPoint = "GetMenuItemCount")]
        private static extern Int32 GetMenuItemCount(IntPtr hWnd);
        /// <summary>
        /// Temp folder path, set in the worker and read again by the completion handler to find
        /// patch.vbs.
        /// </summary>
        private string _pitemppath;
        /// <summary>
        /// Full path of the downloaded zip inside the temp folder; it is deleted after extraction.
        /// </summary>
        private string _piupdatefile;
        /// <summary>
        /// Download address, kept from the constructor and used for both requests in the worker.
        /// </summary>
        private string _updateLink;
        private System.ComponentModel.IContainer components;
        public NButton piupdaterYes;
        public NButton piupdaterNo;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ProgressBar piupdaterprogressBar1;
        private System.Windows.Forms.Label PiupdaterText4;
        public System.Windows.Forms.Label PiupdaterText1;
        public System.Windows.Forms.Label PiupdaterText2;
        #region Pi Updater
        public PiUpdater(String ul) {
            this._updateLink = ul;
            InitializeComponent();
            this.Text = Global.AppName + " Updater";
            if (new FileInfo(Global.IconPath).Exists) {
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            // Turns off WinForms' cross-thread access check for this form's controls.
            CheckForIllegalCrossThreadCalls = false;
            // Removes the last entry of the window's system menu by position; the count is read
            // first because RemoveMenu with MF_BYPOSITION needs a zero-based index.
            var hMenu = GetSystemMenu(this.Handle, false);
            var n = GetMenuItemCount(hMenu);
            RemoveMenu(hMenu, n - 1, MF_BYPOSITION);
        }
        #endregion
        #region Pi Updater Yes
        /// <summary>
        /// Hides the Update button so the worker can only be started once, then shows the progress
        /// bar and starts the download.
        /// </summary>
        private void piupdaterYes_Click(object sender, EventArgs e) {
            this.piupdaterprogressBar1.Visible = true;
            this.PiupdaterText1.Text = "";
            this.PiupdaterText2.Location = new System.Drawing.Point(40, 61);
            this.PiupdaterText2.Text = "Downloading update, please wait";
            this.piupdaterYes.Visible = false;
            this.backgroundWorker1.RunWorkerAsync();
        }
        #endregion
        #region Pi Updater No
        private void piupdaterNo_Click(object sender, EventArgs e) {
            // Only for the Exit or Later captions, the worker is cancelled and the field is set to
            // null. This null also keeps a still-running worker's completion handler from
            // launching the script.
            if (this.piupdaterNo.Text.Contains("Exit") || this.piupdaterNo.Text == "Later") {
                this.backgroundWorker1.CancelAsync();
                this.backgroundWorker1.Dispose();
                this.backgroundWorker1 = null;
                GC.Collect();
            }
            if (this.piupdaterNo.Text.Contains("Later")) {
                this.Dispose();
            } else if (this.piupdaterNo.Text.Contains("Exit")) {
                Environment.Exit(0);
            }
        }
        #endregion
        #region Pi Updater Background worker
        /// <summary>
        /// Recreates master_temp under the system temp path, so each run starts from an empty
        /// folder holding only 1.zip and its extracted files.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            this._pitemppath = Path.GetTempPath() + "master_temp";
            if (Directory.Exists(this._pitemppath)) {
                Directory.Delete(this._pitemppath, true);
            }
            Directory.CreateDirectory(this._pitemppath);
            this._piupdatefile = this._pitemppath + @"\1.zip";
            //Download udate to temp directory
            try {
                String url = this._updateLink;
                var webRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                webRequest.KeepAlive = false;
                //We only want to get the file size, we don't want to read the web server response
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                webResponse.Close();
                //Get the file Size
                long fileSize = webResponse.ContentLength;
                long totalBytesDownloaded = 0;
                //Create Http client for downloading file
                using (WebClient client = new WebClient()) {
                    //Read bytes from web response
                    using (Stream stream = client.OpenRead(new Uri(url))) {
                        //Read bytes to local file
                        using (Stream file = new FileStream(this._piupdatefile, FileMode.Create, FileAccess.Write, FileShare.None)) {
                            //Create read buffer
                            int bytesRead = 0;
                            // A known size gives one buffer of the whole file length. An unknown
                            // size (ContentLength of -1) falls back to 4096 bytes, and no progress
                            // is reported in that case.
                            byte[] buffer = new byte[fileSize > 0 ? fileSize : 4096];
                            //Read bytes into buffer
                            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0) {
                                //Write buffer to local file
                                file.Write(buffer, 0, bytesRead);
                                //Recalculate total bytes downloaded, calculate % and call event handler UpdateProgress
                                totalBytesDownloaded = totalBytesDownloaded + bytesRead;
                                var size = (double)totalBytesDownloaded;
                                var totalSize = (double)buffer.Length;
                                // When the size is known, buffer.Length equals fileSize. For
                                // example, 500,000 of 2,000,000 bytes gives 25.
                                var progressPercentage = (int)(size / totalSize * 100);
                                if (fileSize > 0) {
                                    this.backgroundWorker1.ReportProgress(progressPercentage);
                                }
                            }
                            file.Close();
                        }
                        stream.Close();
                    }
                }
                // Unpacks into the same temp folder, which is where RunWorkerCompleted expects
                // patch.vbs, then removes the zip.
                System.IO.Compression.ZipFile.ExtractToDirectory(this._piupdatefile, this._pitemppath);
                new FileInfo(this._piupdatefile).Delete();
            } catch (Exception) {
                // A null worker means the user already chose Exit or Later, so no message is
                // shown. Otherwise the field is nulled here so the completion handler skips the
                // script.
                if (this.backgroundWorker1 != null) {
                    MessageBox.Show("Could not download " + Global.AppName + " Update, please download it from Backoffice.", Global.AppName);
                    this.backgroundWorker1.CancelAsync();
                    this.backgroundWorker1.Dispose();
                    this.backgroundWorker1 = null;
                    GC.Collect();
                }
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Queues the label and progress bar updates onto the form's thread through
            // BeginInvoke.
            this.BeginInvoke((MethodInvoker)delegate {
                this.PiupdaterText2.Text = "Downloading update, please wait..";
                this.piupdaterprogressBar1.Value = e.ProgressPercentage;
                this.PiupdaterText4.Text = e.ProgressPercentage + " %";
            });
        }
        /// <summary>
        /// Runs after success, failure or cancellation alike. The script is started only while the
        /// worker field is non-null, and the form is disposed in every case.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.Hide();
            if (this.backgroundWorker1 != null) {
                // Only process if the background worker has not been canceled.
                try {
                    System.Diagnostics.Process.Start(this._pitemppath + @"\patch.vbs");
                } catch (Exception) {
                    MessageBox.Show("Could not install " + Global.AppName + " Update, please download it from Backoffice.", Global.AppName);
                }
            }
            this.Dispose();
        }
        #endregion
        /// <summary>
        /// While the No button reads Exit or Later, closing the window is refused. The form then
        /// ends only through Dispose or Environment.Exit in the handlers.
        /// </summary>
        private void PiUpdater_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.piupdaterNo.Text.Contains("Exit") || this.piupdaterNo.Text == "Later") {
                e.Cancel = true;
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PiUpdater));
            this.piupdaterYes = new NButton();
            this.piupdaterNo = new NButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.piupdaterprogressBar1 = new System.Windows.Forms.ProgressBar();
            this.PiupdaterText4 = new System.Windows.Forms.Label();
            this.PiupdaterText1 = new System.Windows.Forms.Label();
            this.PiupdaterText2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // piupdaterYes
            // 
            this.piupdaterYes.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.piupdaterYes.Location = new System.Drawing.Point(45, 134);
            this.piupdaterYes.Name = "piupdaterYes";
            this.piupdaterYes.Size = new System.Drawing.Size(75, 23);
            this.piupdaterYes.TabIndex = 0;
            this.piupdaterYes.Text = "Update";
            this.piupdaterYes.UseVisualStyleBackColor = false;
            this.piupdaterYes.Click += new System.EventHandler(this.piupdaterYes_Click);
            // 
            // piupdaterNo
            // 
            this.piupdaterNo.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.piupdaterNo.Location = new System.Drawing.Point(167, 134);
            this.piupdaterNo.Name = "piupdaterNo";
            this.piupdaterNo.Size = new System.Drawing.Size(75, 23);
            this.piupdaterNo.TabIndex = 1;
            this.piupdaterNo.Text = "Exit";
            this.piupdaterNo.UseVisualStyleBackColor = false;
            this.piupdaterNo.Click += new System.EventHandler(this.piupdaterNo_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // piupdaterprogressBar1
            // 
            this.piupdaterprogressBar1.Location = new System.Drawing.Point(40, 96);
            this.piupdaterprogressBar1.Name = "piupdaterprogressBar1";
            this.piupdaterprogressBar1.Size = new System.Drawing.Size(197, 14);
            this.piupdaterprogressBar1.TabIndex = 3;
            this.piupdaterprogressBar1.Visible = false;
            // 
            // PiupdaterText4
            // 
            this.PiupdaterText4.AutoSize = true;
            this.PiupdaterText4.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PiupdaterText4.Location = new System.Drawing.Point(240, 96);
            this.PiupdaterText4.Name = "PiupdaterText4";
            this.PiupdaterText4.Size = new System.Drawing.Size(0, 15);
            this.PiupdaterText4.TabIndex = 4;
            // 
            // PiupdaterText1
            // 
            this.PiupdaterText1.AutoSize = true;
            this.PiupdaterText1.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PiupdaterText1.Location = new System.Drawing.Point(57, 23);
            this.PiupdaterText1.Name = "PiupdaterText1";
            this.PiupdaterText1.Size = new System.Drawing.Size(166, 18);
            this.PiupdaterText1.TabIndex = 2;
            this.PiupdaterText1.Text = "New Pi Update is available.";
            // 
            // PiupdaterText2
            // 
            this.PiupdaterText2.AutoSize = true;
            this.PiupdaterText2.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PiupdaterText2.Location = new System.Drawing.Point(57, 81);
            this.PiupdaterText2.Name = "PiupdaterText2";
            this.PiupdaterText2.Size = new System.Drawing.Size(167, 18);
            this.PiupdaterText2.TabIndex = 5;
            this.PiupdaterText2.Text = "Please update to continue.";
            // 
            // PiUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 189);
            this.Controls.Add(this.PiupdaterText2);
            this.Controls.Add(this.PiupdaterText4);
            this.Controls.Add(this.piupdaterprogressBar1);
            this.Controls.Add(this.PiupdaterText1);
            this.Controls.Add(this.piupdaterNo);
            this.Controls.Add(this.piupdaterYes);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 228);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 228);
            this.Name = "PiUpdater";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pi Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PiUpdater_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
