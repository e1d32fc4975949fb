/*
 * Fixed dialog showing product name and version; OK or Enter returns OK.
 */
using System.Windows.Forms;

namespace OblivionCalculator{
	public class about : Form{
		Label lblAbout;
		Button btnOK;

		public about(){
			InitializeComponent();
		}

		void InitializeComponent() {
			this.lblAbout = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAbout
			// 
			this.lblAbout.Location = new System.Drawing.Point(12, 12);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(260, 40);
			this.lblAbout.TabIndex = 0;
			this.lblAbout.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// about
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 95);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAbout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "about";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
	}
}
