/*
 * Shows a login dialog that sends the typed username and password to the server through RayApi,
 * parses the JSON reply, and then runs a second-factor step before closing with OK. cmdOK_Click
 * copies the reply's second-factor fields (type, token, question list in Global.IdAndQuestionDic)
 * into instance fields and then raises rayCall.OnTwoFaUpdate. RayApi_TwoFaUpdate is subscribed to
 * that event in the constructor and reads those fields, so they must be set before the event is
 * raised. The second-factor step shows frmSecondAuth in a loop until the server accepts an answer,
 * then LoginSucceeded fills the exchange code map, raises the login-success event and sets
 * DialogResult. The Login button stays disabled until a username is known, either from saved
 * settings at load or after the username box loses focus.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using M4.Properties;
using Ray;

namespace GALNOTIA.Zenberix {
    public class frmDataZenberixLogin : Nevron.UI.WinForm.Controls.NForm {
        /// <summary>
        /// Set once by the constructor; when true, Cancel ends the whole process instead of only
        /// closing the dialog.
        /// </summary>
        readonly bool _mExitOnCancel;
        /// <summary>
        /// Shared instance from RayCallBack.Instance(); this form subscribes to its TwoFaUpdate in
        /// the constructor and unsubscribes in Dispose.
        /// </summary>
        private DataFeed.RayCallBack rayCall = DataFeed.RayCallBack.Instance();
        /// <summary>
        /// Becomes true once a non-empty username is known (at load or on leaving the username
        /// box); cmdOK_Click does nothing while it is false.
        /// </summary>
        bool _initialized;
        public bool _authenticationSuccess = false;
        public int _initializedLogin;

        public string _serverResponse = "";
        /// <summary>
        /// Filled from the login reply's twofa object and sent back with every second-factor
        /// submission.
        /// </summary>
        internal string twofa_token;
        internal string alert;
        /// <summary>
        /// Second-factor type from the login reply; RayApi_TwoFaUpdate compares it against "PIN",
        /// "totp"/"TOTP" and "email_otp", and any other value goes to the question-answer
        /// submission.
        /// </summary>
        internal string type;
        /// <summary>
        /// When true, RayApi_TwoFaUpdate first shows the dialog for modifying the 2FA questions,
        /// and clears this flag once that dialog returns OK.
        /// </summary>
        internal bool reset_two_fa;
        internal bool reset_password;
        /// <summary>
        /// When false, and the type is not "PIN", no second factor is asked for and the login
        /// finishes at once.
        /// </summary>
        internal bool twofa_enabled;
        internal dynamic twofa;
        internal object response;
        private bool authToken;

        private System.ComponentModel.IContainer components;
        internal Nevron.UI.WinForm.Controls.NButton cmdOK;
        public System.Windows.Forms.Label _lblCaption_0;
        public System.Windows.Forms.Label _lblCaption_1;
        internal Nevron.UI.WinForm.Controls.NTextBox txtPassword;
        internal Nevron.UI.WinForm.Controls.NTextBox txtUsername;
        private System.Windows.Forms.Label stsLb;
        internal Nevron.UI.WinForm.Controls.NButton cmdCancel;
        private System.Windows.Forms.LinkLabel forgetPasswordLinkLabel;

        public frmDataZenberixLogin(bool exitOnCancel) {
            InitializeComponent();
            Text = Global.AppName;
            // ExtractAssociatedIcon throws on a missing file, so the icon is replaced only when
            // the file exists.
            if (new System.IO.FileInfo(Global.IconPath).Exists) {
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            _mExitOnCancel = exitOnCancel;
            if (frmMain.NevronPalette != null) {
                ApplyPalette(frmMain.NevronPalette);
            }
            // Outside the live environment the button caption shows that the login goes to the UAT
            // environment.
            if (!Global.IsLive) {
                cmdOK.Text = "UAT Login";
            }
            // Selecting all text on focus lets a new value replace the old one when the user
            // types.
            txtUsername.GotFocus += (sender, e) => {
                                        txtUsername.SelectAll();
                                    };
            txtPassword.GotFocus += (sender, e) => {
                                        txtPassword.SelectAll();
                                    };
            // KeyPreview lets the form see Enter from any child control, so Enter anywhere acts as
            // a click on Login.
            KeyPreview = true;
            KeyDown += frmDataZenberixLogin_KeyDown;
            rayCall.TwoFaUpdate += RayApi_TwoFaUpdate;
        }

        private void frmDataZenberixLogin_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                cmdOK.PerformClick();
            }
        }

        /// <summary>
        /// Async void handler: exceptions from the awaited call and from JSON parsing or casting
        /// are caught by the outer catch and shown in a message box.
        /// </summary>
        private async void cmdOK_Click(object sender, EventArgs e) {
            try {
            RayApi api = RayApi.Instance(Global.data_server, Global.feed_server);

            TopMost = false;

            if (_initialized) {
                // The username is trimmed before saving, but the password is saved exactly as
                // typed.
                Settings.Default.Username = txtUsername.Text.Trim();
                Settings.Default.Password = txtPassword.Text;

                UserProfile.LoginId = Settings.Default.Username;
                var loginReply = await api.LoginAsync(Settings.Default.Username, Settings.Default.Password, "web");
                // A reply containing "502 bad" in any letter case is reported and not parsed as
                // JSON.
                if (loginReply.ToLower().Contains("502 bad")) {
                    MessageBox.Show("502 Bad Gateway, please retry.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Top-level values are dynamic, so nested objects come back as JSON tokens and can
                // be indexed as in the lines below.
                var responseData = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(loginReply);
                if (responseData.ContainsKey("errors")) {

                    string errMessage = "Error occurred: ";

                    // The errors object is serialized back to text and parsed as a dictionary;
                    // only its "detail" entry is appended, so without it the message is just
                    // "Error occurred: ".
                    dynamic errors = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(responseData["errors"].ToString());
                    if (errors.ContainsKey("detail")) {
                        errMessage += errors["detail"];
                    }

                    MessageBox.Show(errMessage, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } else {
                    if (responseData["status"] == "success") {

                        // This object is created empty and passed with the event;
                        // RayApi_TwoFaUpdate does not read its argument.
                        DataFeed.LoginResponse _lResponse = new DataFeed.LoginResponse();

                        // The stored token is replaced only when the reply has a non-empty
                        // auth_token; otherwise Global.AuthToken keeps its previous value.
                        if (responseData["data"]["auth_token"] != null && (string)responseData["data"]["auth_token"] != "") {
                            Global.AuthToken = Convert.ToString(responseData["data"]["auth_token"]);
                        }

                        alert = (Convert.ToString(responseData["data"]["alert"]));

                        // These casts throw if a key is missing or null, which lands in the outer
                        // catch.
                        reset_two_fa = (bool)responseData["data"]["reset_two_fa"];
                        reset_password = (bool)responseData["data"]["reset_password"];
                        twofa_enabled = (bool)responseData["data"]["twofa_enabled"];
                        // exchanges is optional; when it is absent, UserProfile.Exchanges is left
                        // unchanged.
                        Newtonsoft.Json.Linq.JToken exchanges = responseData["data"]["exchanges"];
                        if (exchanges != null) UserProfile.Exchanges = exchanges.ToObject<List<string>>();

                        // The twofa object is serialized to text and parsed again as a dictionary;
                        // when it is empty, type, twofa_token and the question list keep their
                        // previous values.
                        twofa = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(Convert.ToString(responseData["data"]["twofa"]));

                        if (twofa.Count != 0) {
                            type = Convert.ToString(twofa["type"]);
                            // Global.TOTP is set only for the exact text "TOTP" and is never
                            // cleared in this form.
                            if (type == "TOTP") {
                                Global.TOTP = true;
                            }
                            twofa_token = Convert.ToString(twofa["twofa_token"]);
                            dynamic questions = Newtonsoft.Json.Linq.JArray.Parse(Convert.ToString(twofa["questions"]));

                            // The shared question list is cleared and refilled, and for duplicate
                            // ids the first question wins; for example, ids 7, 7, 9 give entries
                            // for 7 (the first text) and 9.
                            Global.IdAndQuestionDic.Clear();
                            foreach (var item in questions) {
                                int question_id = (int)item["question_id"];
                                var question = Convert.ToString(item["question"]);
                                if (!Global.IdAndQuestionDic.ContainsKey(question_id)) {
                                    Global.IdAndQuestionDic.Add(question_id, question);
                                }
                            }
                        }

                        // The event runs RayApi_TwoFaUpdate, which depends on the fields assigned
                        // above, so this call must stay after them.
                        rayCall.OnTwoFaUpdate(_lResponse);
                    } else if (responseData["status"] == "error") {

                        // The message is serialized as JSON, so a plain string is shown with its
                        // quotes; any message containing "timeout" gets the fixed retry text
                        // instead.
                        string loresponseData = Newtonsoft.Json.JsonConvert.SerializeObject(responseData["message"]);
                        if (loresponseData.Contains("timeout")) {
                            MessageBox.Show("Request timed out,please retry!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show(loresponseData, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            } catch (Exception ex) {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region twofa
        /// <summary>
        /// Picks the second-factor path from the fields set by cmdOK_Click: an optional question
        /// reset, then the PIN path, then the enabled-2FA path by type, or a direct finish when 2FA
        /// is off.
        /// </summary>
        private async void RayApi_TwoFaUpdate(DataFeed.LoginResponse responsedata) {
            try {
                if (reset_two_fa == true) {

                    // If this dialog is not confirmed with OK, the login dialog closes with Cancel
                    // and no second factor is tried.
                    using (var fm = new GALNOTIA.Forms.frmModity2FaQuestions(Global.IdAndQuestionDic)) {
                        fm.TopMost = true;
                        if (fm.ShowDialog() != DialogResult.OK) {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    reset_two_fa = false;
                }
                RayApi api = RayApi.Instance(Global.data_server, Global.feed_server);
                bool twofaDone = false;


                if (type == "PIN" && reset_two_fa == true) {


                    while (!twofaDone) {
                        using (var set = new DataFeed.frmSecondAuth(api, this)) {
                            set.TopMost = true;
                            if (set.ShowDialog() != DialogResult.OK) {
                                set.Close();
                                return;
                            }
                        }
                    }
                    return;
                }
                // Loops until the server accepts the answers; closing frmSecondAuth with anything
                // but OK leaves the handler without finishing the login.
                if (type == "PIN") {

                    while (!twofaDone) {
                        using (var set = new DataFeed.frmSecondAuth(api, this)) {
                            set.TopMost = true;
                            if (set.ShowDialog() != DialogResult.OK) {
                                set.Close();
                                return;
                            }
                        }

                        // Builds the answer map in the question list's enumeration order: the
                        // first question gets Global.TwoFAns1 and every later one gets
                        // Global.TwoFAns2. For example, questions 7 and 9 give {7: TwoFAns1, 9:
                        // TwoFAns2}.
                        Dictionary<int, string> idQuestionDic = new Dictionary<int, string>();
                        string[] anss = new string[Global.IdAndQuestionDic.Count];
                        int j = 0;
                        foreach (var kvp in Global.IdAndQuestionDic) {
                            if (j == 0) {
                                anss[j] = Global.TwoFAns1;
                            } else {
                                anss[j] = Global.TwoFAns2;
                            }
                            if (!idQuestionDic.ContainsKey(kvp.Key)) {
                                idQuestionDic.Add(kvp.Key, anss[j]);
                            }
                            ++j;
                        }

                        string _2FAresponse = await api.SubmitTwoFaAsync(Settings.Default.Username, idQuestionDic, twofa_token, type);

                        var twoFaReply = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(_2FAresponse);

                        // Only status "success" with the exact message "correct answers" ends the
                        // loop; any other reply shows its message and the answer dialog opens
                        // again.
                        if (twoFaReply["status"] == "success") {
                            if (twoFaReply["message"] == "correct answers") {

                                string loginResponseData = Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["data"]);

                                Console.WriteLine("Login success");

                                GALNOTIA.DataFeed.TwoFaResponseSuccess _qResponse;

                                _qResponse = JsonDeserialize<GALNOTIA.DataFeed.TwoFaResponseSuccess>(loginResponseData);
                                // The token from the second-factor reply replaces the one stored
                                // after the password step.
                                Global.AuthToken = _qResponse.auth_token;
                                UserProfile.Reset_password = _qResponse.reset_password;
                                twofaDone = true;
                                LoginSucceeded();

                            } else {
                                MessageBox.Show((string)Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["message"]), Global.AppName);
                            }
                        } else {
                            MessageBox.Show((string)Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["message"]), Global.AppName);
                        }
                    }
                    return;
                }
                // Same loop as the PIN path, but the submit call depends on type, and "correct
                // OTP" is accepted as well as "correct answers".
                if (twofa_enabled == true) {
                    twofaDone = false;
                    while (!twofaDone) {
                        using (var set = new DataFeed.frmSecondAuth(api, this)) {
                            set.TopMost = true;
                            if (set.ShowDialog() != DialogResult.OK) {
                                set.Close();
                                return;
                            }
                        }

                        Dictionary<int, string> idQuestionDic = new Dictionary<int, string>();
                        string[] anss = new string[Global.IdAndQuestionDic.Count];
                        int j = 0;
                        foreach (var kvp in Global.IdAndQuestionDic) {
                            if (j == 0) {
                                anss[j] = Global.TwoFAns1;
                            } else {
                                anss[j] = Global.TwoFAns2;
                            }
                            if (!idQuestionDic.ContainsKey(kvp.Key)) {
                                idQuestionDic.Add(kvp.Key, anss[j]);
                            }
                            ++j;
                        }

                        string _2FAresponse = string.Empty;

                        // TOTP and email OTP send only the first answer as the code, while other
                        // types send the question map built above.
                        if (type == "totp" || type == "TOTP") {
                            _2FAresponse = await api.ActivateTotp(UserProfile.LoginId, Global.TwoFAns1, twofa_token);
                            Global.TOTP = true;
                        } else if (type == "email_otp") {
                            _2FAresponse = await api.SubmitEmailAsync(Settings.Default.Username, Global.TwoFAns1, twofa_token);
                        } else {
                            _2FAresponse = await api.SubmitTwoFaAsync(Settings.Default.Username, idQuestionDic, twofa_token, type);
                        }

                        var twoFaReply = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(_2FAresponse);

                        if (twoFaReply["status"] == "success") {
                            if (twoFaReply["message"] == "correct answers" || twoFaReply["message"] == "correct OTP") {
                                string loginResponseData = Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["data"]);
                                Console.WriteLine("Login success");

                                GALNOTIA.DataFeed.TwoFaResponseSuccess _qResponse;
                                _qResponse = JsonDeserialize<GALNOTIA.DataFeed.TwoFaResponseSuccess>(loginResponseData);
                                Global.AuthToken = _qResponse.auth_token;
                                UserProfile.Reset_password = _qResponse.reset_password;
                                twofaDone = true;
                                LoginSucceeded();
                            } else {
                                string responseMessage = Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["message"]);
                                MessageBox.Show(responseMessage, Global.AppName);
                            }
                        } else {
                            string responseMessage = Newtonsoft.Json.JsonConvert.SerializeObject(twoFaReply["message"]);
                            MessageBox.Show(responseMessage, Global.AppName);
                        }
                    }
                } else {
                    // Without 2FA, the reset_password flag from the login reply is passed on
                    // directly.
                    UserProfile.Reset_password = reset_password;
                    LoginSucceeded();
                }
            } catch (Exception ex) {
                // Any failure in a dialog, request or parse is shown here, and the login dialog
                // stays open.
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps each DataFeed.Exchange name to its numeric value, raises the login-success event
        /// and closes the modal dialog with OK. The indexer assignment overwrites earlier entries,
        /// so calling this again does not throw on duplicate keys.
        /// </summary>
        private void LoginSucceeded() {
            foreach (DataFeed.Exchange exchange in Enum.GetValues(typeof(DataFeed.Exchange))) {
                Global.ExchangeCodeMap[exchange.ToString()] = (int)exchange;
            }
            rayCall.OnLoginSuccessUpdate();
            DialogResult = DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// Environment.Exit ends the process with code 0, so the lines after it only run when
        /// exitOnCancel was false.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e) {
            if (_mExitOnCancel) {
                Environment.Exit(0);
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// A saved username is put in the box and the password box gets focus, with Login enabled
        /// at once; otherwise focus starts in the username box and Login stays disabled.
        /// </summary>
        private void frmDataZenberixLogin_Load(object sender, EventArgs e) {
            txtUsername.Text = Settings.Default.Username;

            if ((txtUsername.Text != "") && (txtUsername.Text != null)) {
                ActiveControl = txtPassword;

                _initialized = true;
                cmdOK.Enabled = true;
            } else {
                ActiveControl = txtUsername;
            }
        }

        /// <summary>
        /// Opens the password-reset form as a modal dialog; its result is not used.
        /// </summary>
        private void forgetPasswordLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            using (var set = new GALNOTIA.DataFeed.ForgetPasswordForm(null)) {
                set.TopMost = true;
                set.ShowDialog();
            }
        }

        /// <summary>
        /// If called off the UI thread, the call is posted back to the UI thread and repeated
        /// there. A blank or whitespace-only name changes nothing; otherwise the untrimmed text is
        /// saved, and cmdOK_Click later saves the trimmed form.
        /// </summary>
        private void txtUsername_Leave(object sender, EventArgs e) {
            if (InvokeRequired) {
                BeginInvoke(new MethodInvoker(() => txtUsername_Leave(sender, e)));
                return;
            }

            if (txtUsername.Text.Trim() == "")
                return;

            Settings.Default.Username = txtUsername.Text;
            _initialized = true;
            cmdOK.Enabled = true;
        }

        /// <summary>
        /// Thin wrapper over Json.NET used to turn a second-factor reply's data into
        /// TwoFaResponseSuccess.
        /// </summary>
        public static T JsonDeserialize<T>(string response)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(response);
        }

        /// <summary>
        /// rayCall is a shared instance, so its event would keep a reference to this form after
        /// disposal unless the handler is removed here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                rayCall.TwoFaUpdate -= RayApi_TwoFaUpdate;
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: Login starts disabled, the username box converts input to upper
        /// case, the password box masks input, and the Leave and Load handlers are attached here.
        /// </summary>
        private void InitializeComponent() {
            cmdOK = new Nevron.UI.WinForm.Controls.NButton();
            _lblCaption_0 = new System.Windows.Forms.Label();
            _lblCaption_1 = new System.Windows.Forms.Label();
            txtPassword = new Nevron.UI.WinForm.Controls.NTextBox();
            txtUsername = new Nevron.UI.WinForm.Controls.NTextBox();
            stsLb = new System.Windows.Forms.Label();
            cmdCancel = new Nevron.UI.WinForm.Controls.NButton();
            forgetPasswordLinkLabel = new System.Windows.Forms.LinkLabel();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.ButtonProperties.BorderOffset = 1;
            cmdOK.ButtonRoundedEdgeValue = 3F;
            cmdOK.Enabled = false;
            cmdOK.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdOK.Location = new System.Drawing.Point(29, 165);
            cmdOK.Name = "cmdOK";
            cmdOK.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            cmdOK.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            cmdOK.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            cmdOK.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            cmdOK.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            cmdOK.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            cmdOK.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            cmdOK.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            cmdOK.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            cmdOK.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            cmdOK.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            cmdOK.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            cmdOK.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            cmdOK.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            cmdOK.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            cmdOK.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            cmdOK.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            cmdOK.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            cmdOK.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            cmdOK.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            cmdOK.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            cmdOK.Size = new System.Drawing.Size(185, 30);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "Login";
            cmdOK.UseVisualStyleBackColor = false;
            cmdOK.Click += new System.EventHandler(cmdOK_Click);
            // 
            // _lblCaption_0
            // 
            _lblCaption_0.BackColor = System.Drawing.Color.Transparent;
            _lblCaption_0.Cursor = System.Windows.Forms.Cursors.Default;
            _lblCaption_0.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblCaption_0.ForeColor = System.Drawing.SystemColors.Control;
            _lblCaption_0.Location = new System.Drawing.Point(29, 27);
            _lblCaption_0.Name = "_lblCaption_0";
            _lblCaption_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            _lblCaption_0.Size = new System.Drawing.Size(73, 20);
            _lblCaption_0.TabIndex = 38;
            _lblCaption_0.Text = "Client ID";
            // 
            // _lblCaption_1
            // 
            _lblCaption_1.BackColor = System.Drawing.Color.Transparent;
            _lblCaption_1.Cursor = System.Windows.Forms.Cursors.Default;
            _lblCaption_1.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblCaption_1.ForeColor = System.Drawing.SystemColors.Control;
            _lblCaption_1.Location = new System.Drawing.Point(29, 86);
            _lblCaption_1.Name = "_lblCaption_1";
            _lblCaption_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            _lblCaption_1.Size = new System.Drawing.Size(73, 19);
            _lblCaption_1.TabIndex = 37;
            _lblCaption_1.Text = "Password";
            // 
            // txtPassword
            // 
            txtPassword.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            txtPassword.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtPassword.Location = new System.Drawing.Point(29, 107);
            txtPassword.Name = "txtPassword";
            txtPassword.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            txtPassword.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            txtPassword.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtPassword.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            txtPassword.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            txtPassword.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            txtPassword.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            txtPassword.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            txtPassword.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            txtPassword.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtPassword.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            txtPassword.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            txtPassword.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            txtPassword.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            txtPassword.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            txtPassword.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtPassword.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            txtPassword.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            txtPassword.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            txtPassword.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            txtPassword.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(185, 25);
            txtPassword.TabIndex = 1;
            // 
            // txtUsername
            // 
            txtUsername.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            txtUsername.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtUsername.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtUsername.Location = new System.Drawing.Point(29, 49);
            txtUsername.Name = "txtUsername";
            txtUsername.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            txtUsername.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            txtUsername.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtUsername.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            txtUsername.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            txtUsername.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            txtUsername.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            txtUsername.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            txtUsername.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            txtUsername.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtUsername.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            txtUsername.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            txtUsername.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            txtUsername.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            txtUsername.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            txtUsername.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtUsername.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            txtUsername.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            txtUsername.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            txtUsername.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            txtUsername.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            txtUsername.Size = new System.Drawing.Size(185, 25);
            txtUsername.TabIndex = 0;
            txtUsername.Leave += new System.EventHandler(txtUsername_Leave);
            // 
            // stsLb
            // 
            stsLb.AutoSize = true;
            stsLb.ForeColor = System.Drawing.Color.Maroon;
            stsLb.Location = new System.Drawing.Point(103, 132);
            stsLb.Name = "stsLb";
            stsLb.Size = new System.Drawing.Size(0, 15);
            stsLb.TabIndex = 43;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(33, 234);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office2007Black;
            cmdCancel.Size = new System.Drawing.Size(87, 27);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "&Cancel";
            cmdCancel.UseVisualStyleBackColor = false;
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            // 
            // forgetPasswordLinkLabel
            // 
            forgetPasswordLinkLabel.AutoSize = true;
            forgetPasswordLinkLabel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            forgetPasswordLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            forgetPasswordLinkLabel.LinkColor = System.Drawing.Color.Gray;
            forgetPasswordLinkLabel.Location = new System.Drawing.Point(108, 136);
            forgetPasswordLinkLabel.Name = "forgetPasswordLinkLabel";
            forgetPasswordLinkLabel.Size = new System.Drawing.Size(105, 15);
            forgetPasswordLinkLabel.TabIndex = 44;
            forgetPasswordLinkLabel.TabStop = true;
            forgetPasswordLinkLabel.Text = "Forgot Password?";
            forgetPasswordLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(forgetPasswordLinkLabel_LinkClicked);
            // 
            // frmDataZenberixLogin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            ClientSize = new System.Drawing.Size(247, 230);
            Controls.Add(forgetPasswordLinkLabel);
            Controls.Add(stsLb);
            Controls.Add(cmdOK);
            Controls.Add(_lblCaption_0);
            Controls.Add(_lblCaption_1);
            Controls.Add(txtPassword);
            Controls.Add(txtUsername);
            Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "frmDataZenberixLogin";
            Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            Sizable = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Load += new System.EventHandler(frmDataZenberixLogin_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
