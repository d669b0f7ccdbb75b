/*
 * Pairs one question tick box with an answer field and keeps the host form's shared Count of
 * ticked questions. Initialize sets the question text and index, and typing keeps Answer in step
 * with the field. Ticking enables and focuses the field and sets UcEnabled, while unticking clears
 * and disables it. A click that would push Count past five is undone.
 */
using System;
using System.Windows.Forms;
using GALNOTIA.Forms;

namespace GALNOTIA.User_Controls
{
    public partial class ctlQuestionAnswer : UserControl
    {
        public string Question { get; private set; }

        public string QuesIndex { get; private set; }

        public string Answer { get; private set; }

        public bool UcEnabled { get; private set; }

        private object _clickBox;

        private frmModity2FaQuestions _parent;

        public ctlQuestionAnswer(frmModity2FaQuestions parent)
        {
            InitializeComponent();
            _parent = parent;
            txtAnswer.TextChanged += txtAnswer_TextChanged;
            txtAnswer.GotFocus += txtAnswer_GotFocus;
        }

        public void Initialize(string question, string quesIndex)
        {
            questionChb.Text = question;
            Question = question;
            QuesIndex = quesIndex;
        }

        private void txtAnswer_TextChanged(object sender, EventArgs e)
        {
            Answer = txtAnswer.Text;
        }

        private void questionChb_CheckedChanged(object sender, EventArgs e)
        {
            if (questionChb.Checked == true)
            {
                txtAnswer.Enabled = true;
                txtAnswer.Focus();
                UcEnabled = true;
            }
            else
            {
                txtAnswer.Clear();
                txtAnswer.Enabled = false;
                UcEnabled = false;
            }
        }

        private void txtAnswer_GotFocus(object sender, EventArgs e)
        {
            ((TextBox) sender).SelectAll();
        }

        /// <summary>
        /// Click is raised after the tick has toggled, so Checked already holds the new state: a
        /// tick adds one to Count and an untick takes one away. For example, with Count at 5 a
        /// sixth tick makes it 6, so the tick is undone and Count returns to 5.
        /// </summary>
        private void questionChb_Click(object sender, EventArgs e)
        {
            _clickBox = sender;
            foreach (var item in Controls)
            {
                if (item is CheckBox)
                {
                    var box = sender as CheckBox;
                    if ((box != null) && (box.Checked == true))
                    {
                        _parent.Count++;
                        if (_parent.Count <= 5) continue;
                        // Unticking raises CheckedChanged, which clears and disables the answer
                        // field.
                        box.Checked = false;
                        _parent.Count--;
                        MessageBox.Show(@"You have already selected 5 questions.", Global.AppName);
                        return;
                    }
                    _parent.Count--;
                }
            }
        }
    }
}
