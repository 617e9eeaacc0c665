/*
 * Login prompt whose OK button closes with DialogResult.Yes, not OK; callers read the public user
 * and password boxes.
 */
using System;
using System.Windows.Forms;

namespace HG_MES1
{
    /// <summary>
    /// 解锁窗体: 输入用户名及密码
    /// </summary>
    public partial class unlock_form : Form
    {
        public unlock_form()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }
    }
}
