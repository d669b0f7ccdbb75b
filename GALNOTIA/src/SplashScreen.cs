/*
 * Shows a borderless, topmost startup window with an optional image, a status line, a credit line
 * and a random quote from Quotes.txt. The constructor loads the image and creates the async
 * operation through which SetStatus and SetVisible post their updates. After the 1000 ms timer
 * fires, the tick reads the quote file once, fills the two rich labels, restores the cursor, stops
 * the timer and sets Finished. Dragging the picture moves the whole window.
 */
namespace GALNOTIA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using Nevron.GraphicsCore;
    using Nevron.UI;
    using Nevron.UI.WinForm.Controls;

    public class SplashScreen : Form, IBootTimeInformer
    {
        /// <summary>
        /// Every update in SetStatus and SetVisible is posted through this one operation, created
        /// once in the constructor.
        /// </summary>
        private readonly AsyncOperation _asynOp;
        /// <summary>
        /// Set only in the tick's finally block, so it becomes true about a second after the timer
        /// starts even when Quotes.txt is missing or unreadable; nothing in this class sets it back
        /// to false.
        /// </summary>
        public bool Finished;

        /// <summary>
        /// Sent together with HT_CAPTION from PictureBox1_MouseDown, so the press is handled as a
        /// left-button press on a title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        #region Private Declarations
        private IContainer components;
        internal Timer tmrUnload;
        internal PictureBox PictureBox1;
        internal Label lblStatus;
        private NRichTextLabel authorNameNRichTXB;
        private NRichTextLabel splashScreenNRichTXB;
        internal Label MelbeNiaLBL;
        #endregion

        private readonly Dictionary<int, Tuple<string, string>> _quoteDic = new Dictionary<int, Tuple<string, string>>();
        
        public SplashScreen()
        {
            InitializeComponent();

            // The image is optional: without the file the picture box keeps its green background
            // colour.
            var fileinfo = new FileInfo(Path.Combine(Directory.GetCurrentDirectory(), Global.Splash));
            if (fileinfo.Exists)
            {
                // Image.FromFile keeps the file open for as long as the image is alive.
                this.PictureBox1.Image = Image.FromFile(Global.Splash);
            }
            this._asynOp = AsyncHelper.CreateOperation();
        }

        #region Private Functions
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            // The busy cursor stays until the tick's finally block puts the arrow back.
            Cursor = Cursors.AppStarting;
        }

        private void tmrUnload_Tick(object sender, EventArgs e)
        {
            int lNoQuote = 0;
            // Built from the startup folder, whereas the splash image is checked against the
            // current directory; the two differ when the program starts from another working
            // folder.
            string strFullPath = Application.StartupPath + "\\Quotes.txt";
            string lLine;
            Random Rand = new Random();
            try
            {
                // ISO-8859-1 maps each byte to one character, so Latin-1 accents in the file
                // decode as written. There is no catch, so if the file is missing the finally
                // block still runs and the exception then leaves the handler.
                using (StreamReader lQuoteReader = new StreamReader(strFullPath, Encoding.GetEncoding("iso-8859-1")))
                {
                    while ((lLine = lQuoteReader.ReadLine()) != null)
                    {
                        // Blank and whitespace-only lines are skipped. The parts are not trimmed,
                        // so "text | author" keeps the spaces around the bar.
                        if (lLine.Trim() != "")
                        {
                            var strArr = lLine.Split('|');
                            // Only lines with exactly one '|' count: "text|author" gives Item1 "text" and
                            // Item2 "author", while "a|b|c" or a line without '|' is skipped.
                            if (strArr.Length == 2)
                            {                      
                                // Keys run 0, 1, 2 and so on with no gaps, which the random lookup below
                                // relies on.
                                _quoteDic.Add(lNoQuote, new Tuple<string, string>(strArr[0], strArr[1]));
                                lNoQuote++;
                            }
                        }
                    }
                }

                // With no valid lines, both rich labels keep their empty text.
                if (_quoteDic.Count > 0)
                {
                    // The upper bound is exclusive, so with 3 quotes the key is 0, 1 or 2 and is
                    // always present.
                    int lQuoteId = Rand.Next(0, _quoteDic.Count);
                    Tuple<string, string> t1 = _quoteDic[lQuoteId];
                    // A Windows Forms timer raises Tick on the UI thread, so the labels are set
                    // directly here instead of being posted.
                    splashScreenNRichTXB.Text = t1.Item1;
                    authorNameNRichTXB.Text = t1.Item2;
                }
            }
            finally
            {
                // This runs whether or not reading succeeded, so the cursor, the timer and
                // Finished are always updated.
                this.Cursor = Cursors.Arrow;
                // Disabling the timer makes this body run only once, so the dictionary is filled only
                // once.
                tmrUnload.Enabled = false;
                this.Finished = true;         
            }
        }

        /// <summary>
        /// Both label texts are posted through the operation, but the credit line's colour is set
        /// by whatever thread calls this method. Every call writes the same credit text again.
        /// </summary>
        public void SetStatus(string text)
        {
            AsyncHelper.Post(this._asynOp, () => this.lblStatus.Text = text);
            AsyncHelper.Post(this._asynOp, () => this.MelbeNiaLBL.Text = "Powered by Melbenia Software (P) Ltd.");
            this.MelbeNiaLBL.ForeColor = Color.DarkGray;
        }

        public void SetVisible(bool visible)
        {
            // The show or hide is posted like the status text, so it takes effect when the posted
            // action runs, not when this method returns.
            AsyncHelper.Post(this._asynOp, () => this.Visible = visible);
        }
        #endregion

        private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Other buttons do nothing, so only a left-button drag moves the window.
            if (e.Button == MouseButtons.Left)
            {
                // With no border there is no caption to drag, so releasing the mouse capture and
                // sending a caption click makes Windows start moving the form.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        
        #region Dispose
        /// <summary>
        ///   Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it stops further ticks.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call releases the form's own handle and its child controls.
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tmrUnload = new Timer(this.components);
            this.PictureBox1 = new PictureBox();
            this.lblStatus = new Label();
            this.authorNameNRichTXB = new NRichTextLabel();
            this.splashScreenNRichTXB = new NRichTextLabel();
            this.MelbeNiaLBL = new Label();
            ((ISupportInitialize)(this.PictureBox1)).BeginInit();
            ((ISupportInitialize)(this.authorNameNRichTXB)).BeginInit();
            ((ISupportInitialize)(this.splashScreenNRichTXB)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrUnload
            // 
            this.tmrUnload.Enabled = true;
            this.tmrUnload.Interval = 1000;
            this.tmrUnload.Tick += new EventHandler(this.tmrUnload_Tick);
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = Color.FromArgb(84, 205, 53);
            this.PictureBox1.ErrorImage = null;
            this.PictureBox1.InitialImage = null;
            this.PictureBox1.Location = new Point(0, -1);
            this.PictureBox1.Margin = new Padding(0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(602, 402);
            this.PictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.PictureBox1.TabIndex = 7;
            this.PictureBox1.TabStop = false;
            this.PictureBox1.MouseDown += new MouseEventHandler(this.PictureBox1_MouseDown);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = AnchorStyles.None;
            this.lblStatus.BackColor = Color.FromArgb(31, 32, 32);
            this.lblStatus.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.lblStatus.ForeColor = Color.FromArgb(136, 136, 136);
            this.lblStatus.Location = new Point(229, 298);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(320, 17);
            this.lblStatus.TabIndex = 8;
            // 
            // authorNameNRichTXB
            // 
            this.authorNameNRichTXB.BackColor = Color.FromArgb(32, 31, 31);
            this.authorNameNRichTXB.FillInfo.Color = Color.FromArgb(32, 31, 31);
            this.authorNameNRichTXB.FillInfo.Draw = false;
            this.authorNameNRichTXB.Font = new Font("Mistral", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.authorNameNRichTXB.ForeColor = Color.Red;
            this.authorNameNRichTXB.Item.ContentAlign = ContentAlignment.TopCenter;
            this.authorNameNRichTXB.Item.Style.FontInfo = new NThemeFontInfo("Open Sans Light", 8F, FontStyleEx.Regular);
            this.authorNameNRichTXB.Item.TextAlign = ContentAlignment.TopRight;
            this.authorNameNRichTXB.Location = new Point(419, 93);
            this.authorNameNRichTXB.Name = "authorNameNRichTXB";
            this.authorNameNRichTXB.Palette.Border = Color.FromArgb(51, 51, 51);
            this.authorNameNRichTXB.Palette.Caption = Color.FromArgb(11, 11, 11);
            this.authorNameNRichTXB.Palette.CaptionText = Color.FromArgb(204, 204, 204);
            this.authorNameNRichTXB.Palette.CheckedDark = Color.FromArgb(80, 80, 80);
            this.authorNameNRichTXB.Palette.CheckedLight = Color.FromArgb(58, 58, 58);
            this.authorNameNRichTXB.Palette.Control = Color.FromArgb(68, 68, 68);
            this.authorNameNRichTXB.Palette.ControlBorder = Color.FromArgb(51, 51, 51);
            this.authorNameNRichTXB.Palette.ControlDark = Color.FromArgb(34, 34, 34);
            this.authorNameNRichTXB.Palette.ControlLight = Color.FromArgb(68, 68, 68);
            this.authorNameNRichTXB.Palette.ControlText = Color.FromArgb(204, 204, 204);
            this.authorNameNRichTXB.Palette.Highlight = Color.FromArgb(80, 80, 80);
            this.authorNameNRichTXB.Palette.HighlightDark = Color.FromArgb(68, 68, 68);
            this.authorNameNRichTXB.Palette.HighlightLight = Color.FromArgb(80, 80, 80);
            this.authorNameNRichTXB.Palette.HighlightText = Color.FromArgb(255, 255, 255);
            this.authorNameNRichTXB.Palette.Menu = Color.FromArgb(51, 51, 51);
            this.authorNameNRichTXB.Palette.MenuText = Color.FromArgb(204, 204, 204);
            this.authorNameNRichTXB.Palette.PressedDark = Color.FromArgb(123, 123, 123);
            this.authorNameNRichTXB.Palette.PressedLight = Color.FromArgb(34, 34, 34);
            this.authorNameNRichTXB.Palette.SelectedBorder = Color.FromArgb(102, 102, 102);
            this.authorNameNRichTXB.Palette.Window = Color.FromArgb(51, 51, 51);
            this.authorNameNRichTXB.Palette.WindowText = Color.FromArgb(204, 204, 204);
            this.authorNameNRichTXB.ShadowInfo.Draw = false;
            this.authorNameNRichTXB.Size = new Size(171, 22);
            this.authorNameNRichTXB.StrokeInfo.Draw = false;
            this.authorNameNRichTXB.TabIndex = 10;
            // 
            // splashScreenNRichTXB
            // 
            this.splashScreenNRichTXB.BackColor = Color.FromArgb(32, 31, 31);
            this.splashScreenNRichTXB.FillInfo.Color = Color.FromArgb(32, 31, 31);
            this.splashScreenNRichTXB.FillInfo.Draw = false;
            this.splashScreenNRichTXB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.splashScreenNRichTXB.ForeColor = Color.Red;
            this.splashScreenNRichTXB.Item.Style.FontInfo = new NThemeFontInfo("Open Sans Light", 8F, FontStyleEx.Regular);
            this.splashScreenNRichTXB.Item.TextAlign = ContentAlignment.TopLeft;
            this.splashScreenNRichTXB.Location = new Point(232, 14);
            this.splashScreenNRichTXB.Name = "splashScreenNRichTXB";
            this.splashScreenNRichTXB.Palette.Border = Color.FromArgb(51, 51, 51);
            this.splashScreenNRichTXB.Palette.Caption = Color.FromArgb(11, 11, 11);
            this.splashScreenNRichTXB.Palette.CaptionText = Color.FromArgb(204, 204, 204);
            this.splashScreenNRichTXB.Palette.CheckedDark = Color.FromArgb(80, 80, 80);
            this.splashScreenNRichTXB.Palette.CheckedLight = Color.FromArgb(58, 58, 58);
            this.splashScreenNRichTXB.Palette.Control = Color.FromArgb(68, 68, 68);
            this.splashScreenNRichTXB.Palette.ControlBorder = Color.FromArgb(51, 51, 51);
            this.splashScreenNRichTXB.Palette.ControlDark = Color.FromArgb(34, 34, 34);
            this.splashScreenNRichTXB.Palette.ControlLight = Color.FromArgb(68, 68, 68);
            this.splashScreenNRichTXB.Palette.ControlText = Color.FromArgb(204, 204, 204);
            this.splashScreenNRichTXB.Palette.Highlight = Color.FromArgb(80, 80, 80);
            this.splashScreenNRichTXB.Palette.HighlightDark = Color.FromArgb(68, 68, 68);
            this.splashScreenNRichTXB.Palette.HighlightLight = Color.FromArgb(80, 80, 80);
            this.splashScreenNRichTXB.Palette.HighlightText = Color.FromArgb(255, 255, 255);
            this.splashScreenNRichTXB.Palette.Menu = Color.FromArgb(51, 51, 51);
            this.splashScreenNRichTXB.Palette.MenuText = Color.FromArgb(204, 204, 204);
            this.splashScreenNRichTXB.Palette.PressedDark = Color.FromArgb(123, 123, 123);
            this.splashScreenNRichTXB.Palette.PressedLight = Color.FromArgb(34, 34, 34);
            this.splashScreenNRichTXB.Palette.SelectedBorder = Color.FromArgb(102, 102, 102);
            this.splashScreenNRichTXB.Palette.Window = Color.FromArgb(51, 51, 51);
            this.splashScreenNRichTXB.Palette.WindowText = Color.FromArgb(204, 204, 204);
            this.splashScreenNRichTXB.ShadowInfo.Draw = false;
            this.splashScreenNRichTXB.Size = new Size(358, 73);
            this.splashScreenNRichTXB.StrokeInfo.Draw = false;
            this.splashScreenNRichTXB.TabIndex = 11;
            // 
            // MelbeNiaLBL
            // 
            this.MelbeNiaLBL.Anchor = AnchorStyles.None;
            this.MelbeNiaLBL.BackColor = Color.FromArgb(31, 32, 32);
            this.MelbeNiaLBL.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.MelbeNiaLBL.ForeColor = Color.FromArgb(136, 136, 136);
            this.MelbeNiaLBL.Location = new Point(232, 380);
            this.MelbeNiaLBL.Name = "MelbeNiaLBL";
            this.MelbeNiaLBL.Size = new Size(367, 18);
            this.MelbeNiaLBL.TabIndex = 12;
            this.MelbeNiaLBL.TextAlign = ContentAlignment.MiddleRight;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(602, 402);
            this.Controls.Add(this.MelbeNiaLBL);
            this.Controls.Add(this.splashScreenNRichTXB);
            this.Controls.Add(this.authorNameNRichTXB);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.PictureBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new EventHandler(this.SplashScreen_Load);
            ((ISupportInitialize)(this.PictureBox1)).EndInit();
            ((ISupportInitialize)(this.authorNameNRichTXB)).EndInit();
            ((ISupportInitialize)(this.splashScreenNRichTXB)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
