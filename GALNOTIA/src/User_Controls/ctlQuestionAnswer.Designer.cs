using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA.User_Controls
{
    partial class ctlQuestionAnswer
    {
        private System.ComponentModel.IContainer components = null;

        private CheckBox questionChb;

        private NTextBox txtAnswer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.questionChb = new CheckBox();
            this.txtAnswer = new NTextBox();
            this.SuspendLayout();
            // 
            // questionChb
            // 
            this.questionChb.BackColor = Color.Transparent;
            this.questionChb.Dock = DockStyle.Top;
            this.questionChb.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.questionChb.ForeColor = SystemColors.Control;
            this.questionChb.Location = new Point(0, 0);
            this.questionChb.Margin = new Padding(0);
            this.questionChb.Name = "questionChb";
            this.questionChb.Size = new Size(533, 20);
            this.questionChb.TabIndex = 0;
            this.questionChb.Text = "Question";
            this.questionChb.UseVisualStyleBackColor = false;
            this.questionChb.CheckedChanged += new System.EventHandler(this.questionChb_CheckedChanged);
            this.questionChb.Click += new System.EventHandler(this.questionChb_Click);
            // 
            // txtAnswer
            // 
            this.txtAnswer.Dock = DockStyle.Bottom;
            this.txtAnswer.Enabled = false;
            this.txtAnswer.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAnswer.Location = new Point(0, 15);
            this.txtAnswer.Margin = new Padding(0);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Palette.Scheme = (ColorScheme)5;
            this.txtAnswer.Size = new Size(533, 20);
            this.txtAnswer.TabIndex = 1;
            // 
            // ctlQuestionAnswer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.questionChb);
            this.Name = "ctlQuestionAnswer";
            this.Size = new Size(533, 35);
            this.ResumeLayout(false);
        }
    }
}
