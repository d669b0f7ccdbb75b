/*
 * Shows a web page inside a user control and reports its loading state in the main window's status
 * bar. When navigation starts, the status shows an opening message with the page title, and when
 * the document finishes loading the message is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
	public class ctlWeb : UserControl {
		System.ComponentModel.IContainer components;

		private readonly frmMain m_frmMain;
		internal WebBrowser WebBrowser1;

		public string Title, URL;

		/// <summary>
		/// oMain must not be null, because both navigation handlers report status through it.
		/// </summary>
		public ctlWeb(string sURL, string sTitle, frmMain oMain) {
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_frmMain = oMain;
			WebBrowser1.Navigate(sURL);
			URL = sURL;
			Title = sTitle;
		}

		private void WebBrowser1_DocumentCompleted(object sender, 
													WebBrowserDocumentCompletedEventArgs e) {
			// An empty string clears the status text once the page has finished loading.
			m_frmMain.ShowStatus("");
		}

		private void WebBrowser1_Navigating(object sender, 
											WebBrowserNavigatingEventArgs e) {
			m_frmMain.ShowStatus("Opening " + Title + "...", Color.Black);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			WebBrowser1 = new System.Windows.Forms.WebBrowser();
			SuspendLayout();
			// 
			// WebBrowser1
			// 
			WebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			WebBrowser1.IsWebBrowserContextMenuEnabled = false;
			WebBrowser1.Location = new System.Drawing.Point(0, 0);
			WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			WebBrowser1.Name = "WebBrowser1";
			WebBrowser1.ScriptErrorsSuppressed = true;
			WebBrowser1.Size = new System.Drawing.Size(636, 443);
			WebBrowser1.TabIndex = 138;
			WebBrowser1.Url = new System.Uri("about:blank", System.UriKind.Absolute);
			WebBrowser1.WebBrowserShortcutsEnabled = false;
			WebBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(WebBrowser1_Navigating);
			WebBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(WebBrowser1_DocumentCompleted);
			// 
			// ctlWeb
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(WebBrowser1);
			Name = "ctlWeb";
			Size = new System.Drawing.Size(636, 443);
			ResumeLayout(false);

		}
		#endregion
	}
}
