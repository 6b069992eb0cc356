/*
 * Collects a stop type and a stop reason for one test run and sends them, with the run identifiers
 * given to the constructor, through the upload interface's writeEndTest. The returned code and
 * message are logged, and the dialog closes only when the code is "1". All controls are built in
 * code in the constructor, and the send handler reads them on each click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalbeTro
{
    /// <summary>
    /// Ends a test on the platform (JS002) with the stop type and reason the operator gives.
    /// </summary>
    public class FrmEndTest : Form
    {
        /// <summary>
        /// Run identifiers fixed at construction; used in the header label and in every send.
        /// </summary>
        private string jylsh, jycs, hphm, hpzl, lineid;
        /// <summary>
        /// May be null; the send handler checks it before each call.
        /// </summary>
        private Interface InterfaceUpload;

        private TextBox textBox_Zzlx;
        private TextBox textBox_Zzyy;
        private Button button_Send;

        public FrmEndTest(string jylsh, string jycs, string hphm, string hpzl, string lineid, Interface InterfaceUpload)
        {
            this.jylsh = jylsh;
            this.jycs = jycs;
            this.hphm = hphm;
            this.hpzl = hpzl;
            this.lineid = lineid;
            this.InterfaceUpload = InterfaceUpload;

            this.Text = "终止检测";
            this.ClientSize = new Size(360, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;

            textBox_Zzlx = new TextBox { Location = new Point(100, 60), Size = new Size(230, 21) };
            textBox_Zzyy = new TextBox { Location = new Point(100, 95), Size = new Size(230, 21) };
            button_Send = new Button { Text = "发送", Location = new Point(140, 145), Size = new Size(80, 28) };
            button_Send.Click += button_Send_Click;

            // The header text is composed once here and is not refreshed afterwards.
            this.Controls.Add(new Label { Text = "号牌：" + hphm + "（" + hpzl + "）  流水号：" + jylsh + "  次数：" + jycs, Location = new Point(20, 25), AutoSize = true });
            this.Controls.Add(new Label { Text = "终止类型：", Location = new Point(20, 63), AutoSize = true });
            this.Controls.Add(new Label { Text = "终止原因：", Location = new Point(20, 98), AutoSize = true });
            this.Controls.Add(textBox_Zzlx);
            this.Controls.Add(textBox_Zzyy);
            this.Controls.Add(button_Send);
        }

        private void button_Send_Click(object sender, EventArgs e)
        {
            if (InterfaceUpload == null)
            {
                MessageBox.Show("联网接口未初始化，无法终止检测！");
                return;
            }
            string code, message;
            // Both text boxes are sent exactly as typed, empty values included; no check is done
            // here.
            InterfaceUpload.writeEndTest(jylsh, jycs, hphm, hpzl, textBox_Zzlx.Text, textBox_Zzyy.Text, lineid, out code, out message);
            FileOpreate.SaveLog("流水号" + jylsh + "终止检测，返回：" + code + " " + message, "终止检测", 1);
            // Only the exact code "1" counts as success; on any other code the dialog stays open
            // so the operator can edit and send again.
            if (code == "1")
            {
                MessageBox.Show("终止检测成功！");
                this.Close();
            }
            else MessageBox.Show("终止检测失败：" + message);
        }
    }
}
