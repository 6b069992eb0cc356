/*
 * A modal login dialog that compares the typed name and password with FileOpreate.UserName and
 * FileOpreate.UserPassword. It records the outcome in LoginStatus, which the caller reads after
 * the dialog closes. Enter triggers the login button and Esc triggers cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalbeTro
{
    /// <summary>
    /// The login dialog; the name and password must match the user part of the settings.
    /// </summary>
    public class FrmLogin : Form
    {
        /// <summary>
        /// Starts false and becomes true only on a match, so closing the dialog from the title bar
        /// also leaves it false.
        /// </summary>
        public bool LoginStatus = false;

        private TextBox textBox_User;
        private TextBox textBox_Password;
        private Button button_Login;
        private Button button_Cancel;

        public FrmLogin()
        {
            this.Text = "用户登录";
            this.ClientSize = new Size(300, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            textBox_User = new TextBox { Location = new Point(100, 20), Size = new Size(170, 21) };
            textBox_Password = new TextBox { Location = new Point(100, 55), Size = new Size(170, 21), PasswordChar = '*' };
            button_Login = new Button { Text = "登录", Location = new Point(60, 100), Size = new Size(80, 28) };
            button_Cancel = new Button { Text = "取消", Location = new Point(160, 100), Size = new Size(80, 28) };
            button_Login.Click += button_Login_Click;
            button_Cancel.Click += button_Cancel_Click;

            this.Controls.Add(new Label { Text = "用户名：", Location = new Point(30, 23), AutoSize = true });
            this.Controls.Add(new Label { Text = "密  码：", Location = new Point(30, 58), AutoSize = true });
            this.Controls.Add(textBox_User);
            this.Controls.Add(textBox_Password);
            this.Controls.Add(button_Login);
            this.Controls.Add(button_Cancel);
            // Maps Enter to login and Esc to cancel.
            this.AcceptButton = button_Login;
            this.CancelButton = button_Cancel;
        }

        private void button_Login_Click(object sender, EventArgs e)
        {
            // An empty configured user name rejects every attempt, even blank input. Both
            // comparisons use string ==, so they are exact and case-sensitive.
            if (FileOpreate.UserName != "" && textBox_User.Text == FileOpreate.UserName && textBox_Password.Text == FileOpreate.UserPassword)
            {
                LoginStatus = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("用户名或密码错误！");
                // Only the password is cleared; the typed user name stays for the next try.
                textBox_Password.Text = "";
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            LoginStatus = false;
            this.Close();
        }
    }
}
