/*
 * Dialog for purchase and registration. The ID button shows a machine ID built from the volume
 * serial number of the drive that holds the entry assembly. The register button strips spaces from
 * the typed password and compares it with the MD5 hex of that same ID. On a match it shows Form2,
 * then exits the process if the registration read back afterwards is confirmed. ON_Load fills the
 * password box from UserRegKey, and registerpass_Click writes the typed text there before checking
 * it.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace talveno
{
    public class frmSet : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button registerpass;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox cmpassword;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox RegTxtOut;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button5;

        public frmSet()
        {
            this.InitializeComponent();
        }

        private void minimize1_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void ON_Load(object sender, System.EventArgs e)
        {

            UserRegKey regKey = new UserRegKey();
            cmpassword.Text = regKey.cmpassword;

        }

        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while building the ID, such as a WMI error, is swallowed and leaves
                // the box unchanged.
                this.RegTxtOut.Text = "ID["+getId() +"]";
                this.RegTxtOut.Focus();
                this.RegTxtOut.SelectAll();
            }
            catch (Exception)
            {
            }
        }

        public static string getId()
        {
            Assembly myAssembly = Assembly.GetEntryAssembly();
            // Takes the first two characters of the entry assembly path, e.g. C: for a path on
            // drive C, and quotes them for the WMI object path.
            string myLocation = "\"" + myAssembly.Location.Substring(0, 2) + "\"";
            ManagementObject sdisk = new ManagementObject("Win32_LogicalDisk.DeviceID=" + myLocation);
            foreach (PropertyData property in sdisk.Properties)
            {
                if (property.Name.Equals("VolumeSerialNumber"))
                {
                    return "PLAY"+property.Value.ToString();
                }
            }
            // Reached when no VolumeSerialNumber property is found; the caller then shows an empty
            // ID between the brackets.
            return string.Empty;
        }

        public static string getHsshStrig(string str)
        {
            // Non-ASCII characters become question marks before hashing; the 16-byte MD5 digest is
            // written as 32 lowercase hex digits, e.g. byte 0x0A as 0a.
            byte[] bs = System.Text.Encoding.ASCII.GetBytes(str);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] bs2 = md5.ComputeHash(bs);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bs2)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();

        }

        private void registerpass_Click(object sender, EventArgs e)
        {
            UserRegKey regKey = new UserRegKey();
            if (regKey.confirmed)
            {
                MessageBox.Show("すでに登録されています．", "登録");
                return;
            }
            string cmpass = cmpassword.Text;
            // Removes ASCII spaces and full-width U+3000 spaces, so a password pasted with padding
            // still matches.
            cmpass = cmpass.Replace(" ", "");
            cmpass = cmpass.Replace("　", "");

            // The text is stored as typed, spaces included, and written before validation.
            regKey.cmpassword = cmpassword.Text;
            regKey.WriteRegKey();
            if (!cmpass.Equals(getHsshStrig(getId())))
            {
                MessageBox.Show("このパスワードは無効です．", "登録");
                return;
            }
            Form2 fm = new Form2();
            fm.ShowDialog();
            // A fresh UserRegKey is built after Form2 closes, and the success message and exit
            // follow only when its confirmed flag is set.
            regKey = new UserRegKey();
            if (!regKey.confirmed)
            {
                return;
            }

            MessageBox.Show("登録が完了しました．プログラムを再起動して下さい．", "Connecting Manager");
            Terminate();
        }
        private void Terminate()
        {
            // Ends the whole process with exit code 0 rather than just closing the dialog.
            System.Environment.Exit(0);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.registerpass = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.cmpassword = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.RegTxtOut = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(252, 232);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 25);
            this.cancel.TabIndex = 11;
            this.cancel.Text = "閉じる";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.minimize1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.registerpass);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.cmpassword);
            this.groupBox8.Location = new System.Drawing.Point(12, 134);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(311, 91);
            this.groupBox8.TabIndex = 22;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "登録";
            // 
            // registerpass
            // 
            this.registerpass.Location = new System.Drawing.Point(216, 60);
            this.registerpass.Name = "registerpass";
            this.registerpass.Size = new System.Drawing.Size(59, 25);
            this.registerpass.TabIndex = 17;
            this.registerpass.Text = "登録";
            this.registerpass.UseVisualStyleBackColor = true;
            this.registerpass.Click += new System.EventHandler(this.registerpass_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(121, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "アプリケーションパスワード";
            // 
            // cmpassword
            // 
            this.cmpassword.Location = new System.Drawing.Point(8, 36);
            this.cmpassword.Name = "cmpassword";
            this.cmpassword.PasswordChar = '*';
            this.cmpassword.Size = new System.Drawing.Size(267, 19);
            this.cmpassword.TabIndex = 15;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.RegTxtOut);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.button5);
            this.groupBox7.Location = new System.Drawing.Point(12, 12);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(311, 102);
            this.groupBox7.TabIndex = 21;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "購入";
            // 
            // RegTxtOut
            // 
            this.RegTxtOut.Location = new System.Drawing.Point(116, 61);
            this.RegTxtOut.Name = "RegTxtOut";
            this.RegTxtOut.ReadOnly = true;
            this.RegTxtOut.Size = new System.Drawing.Size(189, 19);
            this.RegTxtOut.TabIndex = 18;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(299, 40);
            this.label18.TabIndex = 17;
            this.label18.Text = "購入用ID発行ボタンをクリックして、表示される文字列をそのまま利用者連絡欄にコピーしてください。";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(9, 57);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(101, 23);
            this.button5.TabIndex = 16;
            this.button5.Text = "購入用ID発行";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // frmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(331, 265);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSet";
            this.ShowInTaskbar = false;
            this.Text = "購入・登録";
            this.Load += new System.EventHandler(this.ON_Load);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
