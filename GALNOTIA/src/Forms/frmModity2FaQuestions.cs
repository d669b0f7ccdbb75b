/*
 * Builds a dialog from a map of question ids to question texts, with one ctlQuestionAnswer row per
 * entry, and sends the chosen answers to the account server. The constructor creates the rows.
 * Save, or Enter through the form's key handler, gathers the first five enabled rows in row order,
 * checks that five were found and that each has an answer, then passes id and answer pairs to
 * Update2FA. Update2FA posts them for the user in Settings.Default.Username and closes the dialog
 * only when the JSON reply reports success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using M4.Properties;
using GALNOTIA.User_Controls;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using Ray;

namespace GALNOTIA.Forms
{
    public class frmModity2FaQuestions : NForm
    {
        /// <summary>
        /// One row per entry of the constructor's map, in the map's enumeration order;
        /// saveButton_Click reads them in this same order.
        /// </summary>
        private readonly ctlQuestionAnswer[] _mCtlQuestionAnswer;
        public int Count;
        private System.ComponentModel.IContainer components;
        private NButton saveButton;

        public frmModity2FaQuestions(Dictionary<int,string> ques)
        {
            InitializeComponent();
            if (new FileInfo(Global.IconPath).Exists)
            {
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            _mCtlQuestionAnswer = new ctlQuestionAnswer[ques.Count];
            int i = 0;
            foreach (KeyValuePair<int, string> que in ques)
            {
                _mCtlQuestionAnswer[i] = new ctlQuestionAnswer(this);
                // The map key is kept as a string on the row and is turned back into an int by
                // Convert.ToInt32 when the request is built.
                _mCtlQuestionAnswer[i].Initialize(que.Value, Convert.ToString(que.Key));
                _mCtlQuestionAnswer[i].Location = new System.Drawing.Point(8, 27);
                _mCtlQuestionAnswer[i].Name = "ctlQuestionAnswer" + i;
                _mCtlQuestionAnswer[i].Size = new System.Drawing.Size(533, 38);
                // Docking every row to the top makes layout stack them, so the shared Location set
                // above does not decide where a row ends up.
                _mCtlQuestionAnswer[i].Dock = System.Windows.Forms.DockStyle.Top;
                _mCtlQuestionAnswer[i].TabIndex = i;
                Controls.Add(_mCtlQuestionAnswer[i]);
                ResumeLayout(false);
                i++;
            }
            Size = new System.Drawing.Size(Size.Width, Size.Height + 100);
            // KeyPreview lets the form see Enter before the focused answer box does.
            KeyPreview = true;
            KeyDown += frmModity2FaQuestions_KeyDown;
        }


        private void frmModity2FaQuestions_Load(object sender, EventArgs e)
        {

        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            string[] question = new string[5];
            string[] index = new string[5];
            string[] answer = new string[5];
            // count is the number of rows still needed and the loop stops once it reaches zero.
            // With seven enabled rows only the first five are sent. With three enabled rows count
            // ends at 2 and the save is refused.
            int count = 5;
            int i = 0;
            List<Dictionary<string, object>> QueAns = new List<Dictionary<string, object>>();
            foreach (var t in _mCtlQuestionAnswer)
            {
                if (count <= 0) break;
                if (t.UcEnabled)
                {
                    question[i] = t.Question;
                    index[i] = t.QuesIndex;
                    answer[i] = t.Answer;
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("index", Convert.ToInt32(index[i]));
                    dict.Add("answer", answer[i]);
                    QueAns.Add(dict);
                    i++;
                    count--;
                }
            }

            if (count > 0)
            {
                MessageBox.Show("You need to select at-least 5 questions.", Global.AppName);
                return;
            }
            // Only the five collected slots are checked; when count has reached zero, all five
            // have been filled by the loop.
            if (answer.Any(ans => ans== null)|| answer.Any(ans => ans == "") )
            {
                MessageBox.Show("Please provide answer for all selected questions.", Global.AppName);
                return;
            }


            Update2FA(QueAns);
        }
        private void frmModity2FaQuestions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                saveButton.PerformClick();
                // SuppressKeyPress keeps the Enter from also reaching the focused control.
                e.SuppressKeyPress = true;
            }
        }
        private async void Update2FA( List<Dictionary<string, object>> QueAns)
        {
            try
            {
            var result =await
                 RayApi.Instance(Global.data_server,Global.feed_server)
                 .Set2FA(QueAns, Settings.Default.Username);
            var userDetails = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(result);
            // Any other status leaves the dialog open with no message.
            if (userDetails["status"] == "success")
            {
                MessageBox.Show("twofa successfully updated");
                // The login goes on with the questions just set; the server asks the first two.
                foreach (int id in Global.IdAndQuestionDic.Keys.Except(QueAns.Select(qa => (int)qa["index"])).ToList())
                    Global.IdAndQuestionDic.Remove(id);
                DialogResult = DialogResult.OK;
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModity2FaQuestions));
            saveButton = new NButton();
            SuspendLayout();
            // 
            // saveButton
            // 
            saveButton.Cursor = Cursors.Hand;
            saveButton.Dock = DockStyle.Bottom;
            saveButton.Location = new System.Drawing.Point(5, 478);
            saveButton.Name = "saveButton";
            saveButton.Palette.Scheme = (ColorScheme)5;
            saveButton.Size = new System.Drawing.Size(584, 27);
            saveButton.TabIndex = 0;
            saveButton.Text = "Save";
            saveButton.UseVisualStyleBackColor = false;
            saveButton.Click += saveButton_Click;
            // 
            // frmModity2FaQuestions
            // 
            AutoScaleDimensions = new SizeF(6F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new System.Drawing.Size(0, 480);
            ClientSize = new System.Drawing.Size(594, 511);
            Controls.Add(saveButton);
            Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmModity2FaQuestions";
            Padding = new Padding(5, 6, 5, 6);
            Palette.Scheme = (ColorScheme)5;
            Sizable = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modify 2FAuth Questions";
            ShowInTaskbar = false;
            Load += frmModity2FaQuestions_Load;
            ResumeLayout(false);
        }
    }
}
