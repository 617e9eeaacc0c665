/*
 * Modal picker that shows a DataTable in a read-only grid and returns the confirmed row in dr,
 * closing with DialogResult OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HG_MES1
{
    /// <summary>
    /// 选择窗体: 列出数据表, 选中的行放在dr
    /// </summary>
    public partial class choose_form : Form
    {
        public DataRow dr = null;

        public choose_form(DataTable _dataTable)
        {
            InitializeComponent();
            dataGridView1.DataSource = _dataTable;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With no current row, for example on an empty table, the dialog stays open.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            dr = ((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
            this.DialogResult = DialogResult.OK;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report row index -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                button1_Click(sender, e);
            }
        }
    }
}
