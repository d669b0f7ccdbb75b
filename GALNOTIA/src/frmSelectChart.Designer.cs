namespace GALNOTIA
{
    partial class frmSelectChart
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cmdOK = new Nevron.UI.WinForm.Controls.NButton();
            this.infoLbl = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.daylbl = new System.Windows.Forms.Label();
            this.periodlbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dayNRB = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.hourNRB = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.minNRB = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nInterval9 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval8 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval7 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval6 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval5 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval4 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval3 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval2 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nInterval1 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.nRadioButton2 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday10 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday6 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday4 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday2 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday9 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday8 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday7 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday5 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday3 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nday1 = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.userInfolbl = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(253, 193);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.cmdOK.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.cmdOK.Size = new System.Drawing.Size(71, 30);
            this.cmdOK.TabIndex = 26;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // infoLbl
            // 
            this.infoLbl.AutoSize = true;
            this.infoLbl.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoLbl.Location = new System.Drawing.Point(2, 200);
            this.infoLbl.Name = "infoLbl";
            this.infoLbl.Size = new System.Drawing.Size(216, 15);
            this.infoLbl.TabIndex = 32;
            this.infoLbl.Text = "Use upto 60 days for optimum performance";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.Location = new System.Drawing.Point(23, 5);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(50, 17);
            this.Label4.TabIndex = 31;
            this.Label4.Text = "Interval";
            // 
            // daylbl
            // 
            this.daylbl.AutoSize = true;
            this.daylbl.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.daylbl.Location = new System.Drawing.Point(32, 5);
            this.daylbl.Name = "daylbl";
            this.daylbl.Size = new System.Drawing.Size(36, 17);
            this.daylbl.TabIndex = 29;
            this.daylbl.Text = "Days";
            // 
            // periodlbl
            // 
            this.periodlbl.AutoSize = true;
            this.periodlbl.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.periodlbl.Location = new System.Drawing.Point(10, 5);
            this.periodlbl.Name = "periodlbl";
            this.periodlbl.Size = new System.Drawing.Size(66, 17);
            this.periodlbl.TabIndex = 30;
            this.periodlbl.Text = "Periodicity";
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dayNRB);
            this.panel1.Controls.Add(this.hourNRB);
            this.panel1.Controls.Add(this.minNRB);
            this.panel1.Controls.Add(this.periodlbl);
            this.panel1.Location = new System.Drawing.Point(2, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(89, 152);
            this.panel1.TabIndex = 82;
            // 
            // dayNRB
            // 
            this.dayNRB.AutoSize = true;
            this.dayNRB.ButtonProperties.BorderOffset = 2;
            this.dayNRB.Location = new System.Drawing.Point(6, 126);
            this.dayNRB.Name = "dayNRB";
            this.dayNRB.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.dayNRB.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.dayNRB.Size = new System.Drawing.Size(45, 19);
            this.dayNRB.TabIndex = 81;
            this.dayNRB.Text = "Day";
            this.dayNRB.CheckedChanged += new System.EventHandler(this.periodicityCommon_CheckedChanged);
            // 
            // hourNRB
            // 
            this.hourNRB.AutoSize = true;
            this.hourNRB.ButtonProperties.BorderOffset = 2;
            this.hourNRB.Location = new System.Drawing.Point(5, 75);
            this.hourNRB.Name = "hourNRB";
            this.hourNRB.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.hourNRB.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.hourNRB.Size = new System.Drawing.Size(51, 19);
            this.hourNRB.TabIndex = 80;
            this.hourNRB.Text = "Hour";
            this.hourNRB.CheckedChanged += new System.EventHandler(this.periodicityCommon_CheckedChanged);
            // 
            // minNRB
            // 
            this.minNRB.AutoSize = true;
            this.minNRB.ButtonProperties.BorderOffset = 2;
            this.minNRB.Checked = true;
            this.minNRB.Location = new System.Drawing.Point(3, 25);
            this.minNRB.Name = "minNRB";
            this.minNRB.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.minNRB.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.minNRB.Size = new System.Drawing.Size(62, 19);
            this.minNRB.TabIndex = 79;
            this.minNRB.TabStop = true;
            this.minNRB.Text = "Minute";
            this.minNRB.CheckedChanged += new System.EventHandler(this.periodicityCommon_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.nInterval9);
            this.panel2.Controls.Add(this.nInterval8);
            this.panel2.Controls.Add(this.nInterval7);
            this.panel2.Controls.Add(this.nInterval6);
            this.panel2.Controls.Add(this.nInterval5);
            this.panel2.Controls.Add(this.nInterval4);
            this.panel2.Controls.Add(this.nInterval3);
            this.panel2.Controls.Add(this.nInterval2);
            this.panel2.Controls.Add(this.nInterval1);
            this.panel2.Controls.Add(this.Label4);
            this.panel2.Location = new System.Drawing.Point(97, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(103, 152);
            this.panel2.TabIndex = 83;
            // 
            // nInterval9
            // 
            this.nInterval9.AutoSize = true;
            this.nInterval9.ButtonProperties.BorderOffset = 2;
            this.nInterval9.Location = new System.Drawing.Point(3, 126);
            this.nInterval9.Name = "nInterval9";
            this.nInterval9.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval9.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval9.Size = new System.Drawing.Size(37, 19);
            this.nInterval9.TabIndex = 87;
            this.nInterval9.Text = "30";
            this.nInterval9.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval8
            // 
            this.nInterval8.AutoSize = true;
            this.nInterval8.ButtonProperties.BorderOffset = 2;
            this.nInterval8.Location = new System.Drawing.Point(49, 100);
            this.nInterval8.Name = "nInterval8";
            this.nInterval8.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval8.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval8.Size = new System.Drawing.Size(37, 19);
            this.nInterval8.TabIndex = 86;
            this.nInterval8.Text = "20";
            this.nInterval8.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval7
            // 
            this.nInterval7.AutoSize = true;
            this.nInterval7.ButtonProperties.BorderOffset = 2;
            this.nInterval7.Location = new System.Drawing.Point(3, 100);
            this.nInterval7.Name = "nInterval7";
            this.nInterval7.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval7.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval7.Size = new System.Drawing.Size(37, 19);
            this.nInterval7.TabIndex = 85;
            this.nInterval7.Text = "15";
            this.nInterval7.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval6
            // 
            this.nInterval6.AutoSize = true;
            this.nInterval6.ButtonProperties.BorderOffset = 2;
            this.nInterval6.Location = new System.Drawing.Point(49, 75);
            this.nInterval6.Name = "nInterval6";
            this.nInterval6.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval6.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval6.Size = new System.Drawing.Size(37, 19);
            this.nInterval6.TabIndex = 84;
            this.nInterval6.Text = "10";
            this.nInterval6.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval5
            // 
            this.nInterval5.AutoSize = true;
            this.nInterval5.ButtonProperties.BorderOffset = 2;
            this.nInterval5.Location = new System.Drawing.Point(3, 75);
            this.nInterval5.Name = "nInterval5";
            this.nInterval5.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval5.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval5.Size = new System.Drawing.Size(31, 19);
            this.nInterval5.TabIndex = 83;
            this.nInterval5.Text = "5";
            this.nInterval5.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval4
            // 
            this.nInterval4.AutoSize = true;
            this.nInterval4.ButtonProperties.BorderOffset = 2;
            this.nInterval4.Location = new System.Drawing.Point(49, 50);
            this.nInterval4.Name = "nInterval4";
            this.nInterval4.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval4.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval4.Size = new System.Drawing.Size(31, 19);
            this.nInterval4.TabIndex = 82;
            this.nInterval4.Text = "4";
            this.nInterval4.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval3
            // 
            this.nInterval3.AutoSize = true;
            this.nInterval3.ButtonProperties.BorderOffset = 2;
            this.nInterval3.Location = new System.Drawing.Point(3, 50);
            this.nInterval3.Name = "nInterval3";
            this.nInterval3.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval3.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval3.Size = new System.Drawing.Size(31, 19);
            this.nInterval3.TabIndex = 81;
            this.nInterval3.Text = "3";
            this.nInterval3.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval2
            // 
            this.nInterval2.AutoSize = true;
            this.nInterval2.ButtonProperties.BorderOffset = 2;
            this.nInterval2.Location = new System.Drawing.Point(49, 25);
            this.nInterval2.Name = "nInterval2";
            this.nInterval2.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval2.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval2.Size = new System.Drawing.Size(31, 19);
            this.nInterval2.TabIndex = 80;
            this.nInterval2.Text = "2";
            this.nInterval2.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // nInterval1
            // 
            this.nInterval1.AutoSize = true;
            this.nInterval1.ButtonProperties.BorderOffset = 2;
            this.nInterval1.Checked = true;
            this.nInterval1.Location = new System.Drawing.Point(3, 25);
            this.nInterval1.Name = "nInterval1";
            this.nInterval1.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nInterval1.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nInterval1.Size = new System.Drawing.Size(31, 19);
            this.nInterval1.TabIndex = 79;
            this.nInterval1.TabStop = true;
            this.nInterval1.Text = "1";
            this.nInterval1.CheckedChanged += new System.EventHandler(this.nIntervalCommon_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.nRadioButton2);
            this.panel3.Controls.Add(this.nday10);
            this.panel3.Controls.Add(this.nday6);
            this.panel3.Controls.Add(this.nday4);
            this.panel3.Controls.Add(this.nday2);
            this.panel3.Controls.Add(this.nday9);
            this.panel3.Controls.Add(this.nday8);
            this.panel3.Controls.Add(this.daylbl);
            this.panel3.Controls.Add(this.nday7);
            this.panel3.Controls.Add(this.nday5);
            this.panel3.Controls.Add(this.nday3);
            this.panel3.Controls.Add(this.nday1);
            this.panel3.Location = new System.Drawing.Point(206, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(118, 152);
            this.panel3.TabIndex = 84;
            // 
            // nRadioButton2
            // 
            this.nRadioButton2.AutoSize = true;
            this.nRadioButton2.ButtonProperties.BorderOffset = 2;
            this.nRadioButton2.Location = new System.Drawing.Point(-184, 129);
            this.nRadioButton2.Name = "nRadioButton2";
            this.nRadioButton2.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nRadioButton2.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nRadioButton2.Size = new System.Drawing.Size(45, 19);
            this.nRadioButton2.TabIndex = 81;
            this.nRadioButton2.Text = "Day";
            this.nRadioButton2.CheckedChanged += new System.EventHandler(this.periodicityCommon_CheckedChanged);
            // 
            // nday10
            // 
            this.nday10.AutoSize = true;
            this.nday10.ButtonProperties.BorderOffset = 2;
            this.nday10.Location = new System.Drawing.Point(59, 126);
            this.nday10.Name = "nday10";
            this.nday10.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday10.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday10.Size = new System.Drawing.Size(43, 19);
            this.nday10.TabIndex = 91;
            this.nday10.Text = "120";
            this.nday10.Visible = false;
            // 
            // nday6
            // 
            this.nday6.AutoSize = true;
            this.nday6.ButtonProperties.BorderOffset = 2;
            this.nday6.Location = new System.Drawing.Point(59, 75);
            this.nday6.Name = "nday6";
            this.nday6.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday6.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday6.Size = new System.Drawing.Size(37, 19);
            this.nday6.TabIndex = 90;
            this.nday6.Text = "30";
            this.nday6.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday4
            // 
            this.nday4.AutoSize = true;
            this.nday4.ButtonProperties.BorderOffset = 2;
            this.nday4.Location = new System.Drawing.Point(59, 50);
            this.nday4.Name = "nday4";
            this.nday4.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday4.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday4.Size = new System.Drawing.Size(37, 19);
            this.nday4.TabIndex = 89;
            this.nday4.Text = "10";
            this.nday4.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday2
            // 
            this.nday2.AutoSize = true;
            this.nday2.ButtonProperties.BorderOffset = 2;
            this.nday2.Location = new System.Drawing.Point(59, 25);
            this.nday2.Name = "nday2";
            this.nday2.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday2.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday2.Size = new System.Drawing.Size(31, 19);
            this.nday2.TabIndex = 88;
            this.nday2.Text = "2";
            this.nday2.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday9
            // 
            this.nday9.AutoSize = true;
            this.nday9.ButtonProperties.BorderOffset = 2;
            this.nday9.Location = new System.Drawing.Point(3, 126);
            this.nday9.Name = "nday9";
            this.nday9.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday9.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday9.Size = new System.Drawing.Size(37, 19);
            this.nday9.TabIndex = 85;
            this.nday9.Text = "90";
            this.nday9.Visible = false;
            this.nday9.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday8
            // 
            this.nday8.AutoSize = true;
            this.nday8.ButtonProperties.BorderOffset = 2;
            this.nday8.Location = new System.Drawing.Point(59, 100);
            this.nday8.Name = "nday8";
            this.nday8.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday8.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday8.Size = new System.Drawing.Size(37, 19);
            this.nday8.TabIndex = 84;
            this.nday8.Text = "60";
            this.nday8.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday7
            // 
            this.nday7.AutoSize = true;
            this.nday7.ButtonProperties.BorderOffset = 2;
            this.nday7.Location = new System.Drawing.Point(3, 100);
            this.nday7.Name = "nday7";
            this.nday7.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday7.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday7.Size = new System.Drawing.Size(37, 19);
            this.nday7.TabIndex = 82;
            this.nday7.Text = "45";
            this.nday7.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday5
            // 
            this.nday5.AutoSize = true;
            this.nday5.ButtonProperties.BorderOffset = 2;
            this.nday5.Location = new System.Drawing.Point(3, 75);
            this.nday5.Name = "nday5";
            this.nday5.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday5.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday5.Size = new System.Drawing.Size(37, 19);
            this.nday5.TabIndex = 81;
            this.nday5.Text = "15";
            this.nday5.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday3
            // 
            this.nday3.AutoSize = true;
            this.nday3.ButtonProperties.BorderOffset = 2;
            this.nday3.Location = new System.Drawing.Point(3, 50);
            this.nday3.Name = "nday3";
            this.nday3.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday3.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday3.Size = new System.Drawing.Size(31, 19);
            this.nday3.TabIndex = 80;
            this.nday3.Text = "5";
            this.nday3.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // nday1
            // 
            this.nday1.AutoSize = true;
            this.nday1.ButtonProperties.BorderOffset = 2;
            this.nday1.Checked = true;
            this.nday1.Location = new System.Drawing.Point(3, 25);
            this.nday1.Name = "nday1";
            this.nday1.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.nday1.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.nday1.Size = new System.Drawing.Size(31, 19);
            this.nday1.TabIndex = 79;
            this.nday1.TabStop = true;
            this.nday1.Text = "1";
            this.nday1.CheckedChanged += new System.EventHandler(this.ndayCommon_CheckedChanged);
            // 
            // userInfolbl
            // 
            this.userInfolbl.AutoSize = true;
            this.userInfolbl.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userInfolbl.Location = new System.Drawing.Point(4, 171);
            this.userInfolbl.Name = "userInfolbl";
            this.userInfolbl.Size = new System.Drawing.Size(0, 15);
            this.userInfolbl.TabIndex = 85;
            // 
            // frmSelectChart
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 224);
            this.Controls.Add(this.userInfolbl);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.infoLbl);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChart";
            this.Palette.BlendStyle = Nevron.UI.BlendStyle.Splendid;
            this.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Blue;
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chart Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectChart_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Nevron.UI.WinForm.Controls.NButton cmdOK;
        internal System.Windows.Forms.Label infoLbl;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label daylbl;
        internal System.Windows.Forms.Label periodlbl;
        private System.Windows.Forms.Panel panel1;
        private Nevron.UI.WinForm.Controls.NRadioButton hourNRB;
        private Nevron.UI.WinForm.Controls.NRadioButton minNRB;
        private Nevron.UI.WinForm.Controls.NRadioButton dayNRB;
        private System.Windows.Forms.Panel panel2;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval9;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval8;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval7;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval6;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval5;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval4;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval3;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval2;
        private Nevron.UI.WinForm.Controls.NRadioButton nInterval1;
        private System.Windows.Forms.Panel panel3;
        private Nevron.UI.WinForm.Controls.NRadioButton nday6;
        private Nevron.UI.WinForm.Controls.NRadioButton nday4;
        private Nevron.UI.WinForm.Controls.NRadioButton nday2;
        private Nevron.UI.WinForm.Controls.NRadioButton nday9;
        private Nevron.UI.WinForm.Controls.NRadioButton nday8;
        private Nevron.UI.WinForm.Controls.NRadioButton nday7;
        private Nevron.UI.WinForm.Controls.NRadioButton nday5;
        private Nevron.UI.WinForm.Controls.NRadioButton nday3;
        private Nevron.UI.WinForm.Controls.NRadioButton nday1;
        internal System.Windows.Forms.Label userInfolbl;
        private Nevron.UI.WinForm.Controls.NRadioButton nRadioButton2;
        private Nevron.UI.WinForm.Controls.NRadioButton nday10;
    }
}
