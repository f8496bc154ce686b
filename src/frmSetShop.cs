/*
 * Lets an operator pick the shops a user may work with by moving rows between two grids, then
 * replaces that user's shop assignments in the database. On load, the left grid gets active shops
 * not yet assigned to strSetUID and the right grid gets the shops already assigned. Add, add-all,
 * delete and delete-all copy rows between the two in-memory datasets and commit them at once.
 * Confirming with the button or F5 deletes every t_PosUserShop row for the user and saves one row
 * per shop left in the right grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using BaseClass;
using POS.Class;

namespace POS
{
    public partial class frmSetShop : frmBase
    {

        #region 变量
        /// <summary>
        /// The caller must set this before the form loads, since both queries and the final save
        /// filter on it.
        /// </summary>
        public string strSetUID="";
        /// <summary>
        /// Only used to build the window title on load.
        /// </summary>
        public string strSetUName="";
        private Class.Base myClass = new Class.Base();
        #endregion

        #region 窗体事件
        public frmSetShop()
        {
            InitializeComponent();
        }

        private void frmSetShop_Load(object sender, EventArgs e)
        {
            //'为可用门店列表绑定数据
            DoBindSetShop1();
            //'为已用门店列表绑定数据
            DoBindSetShop2();
            //'窗体标题
            this.Text = "用户门店【" + strSetUName + "】";
        }
        #endregion

        #region 自定义事件
        //'SQL 字符串转义
        private static string SqlQuote(object value)
        {
            // Doubles each single quote so a value like O'Brien becomes O''Brien inside a quoted
            // SQL literal; a null value becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }
        //'为可用门店列表绑定数据
        private void DoBindSetShop1()
        {
            string SQL1 = "SELECT F_ShopNum,F_ShopName FROM t_Shop WHERE F_Use=1 and F_ShopNum "
                     + " NOT IN (SELECT F_ShopNum FROM t_PosUserShop where F_UID='" + SqlQuote(this.strSetUID) + "') "
                     + "Order by F_ShopNum";
            // A nonzero version flag switches to shops whose client number is the current client
            // or is paired with it in t_MatchClient, still excluding shops the user already has;
            // this variant has no ORDER BY.
            if(POS.Class.SysVar.iVersionFlag!=0)
            {
                SQL1 = @" select F_ShopNum,F_ShopName from t_Shop where F_MClientNum in(" +
                              " select F_MClientNum from t_MatchClient where F_MClientNum = '{0}' or F_PClientNum = '{0}') " +
                              " and F_Use=1 and F_ShopNum not in (SELECT F_ShopNum FROM t_PosUserShop where F_UID='{1}')";
            }
            // Both arguments are always passed to string.Format; the default query has no
            // placeholders, so they are ignored, while the other query puts the current client
            // number in {0} and the user id in {1}.
            this.dsUserShop1 = myClass.GetDs(string.Format(SQL1, SqlQuote(POS.Class.SysVar.GetMClient()), SqlQuote(this.strSetUID)));
            // Binding through the first table's DefaultView makes rows added or deleted in the
            // dataset appear in the grid directly.
            this.bsUserShop1.DataSource = this.dsUserShop1.Tables[0].DefaultView;
            this.GCUserShop.DataSource = this.bsUserShop1;    
        }
        //'为已用门店列表绑定数据
        private void DoBindSetShop2()
        {
            string SQL2 = "select a.F_ShopNum,a.F_ShopName from t_Shop a inner join t_PosUserShop b "
                            + "on a.F_ShopNum=b.F_ShopNum where F_UID='" + SqlQuote(this.strSetUID) + "' order by a.F_ShopNum";
            // Replacing the field means later moves and DoOk work on this freshly loaded dataset,
            // not the designer's empty one.
            this.dsUserShop2 = myClass.GetDs(SQL2);
            this.bsUserShop2.DataSource = this.dsUserShop2.Tables[0].DefaultView;
            this.GCUserShop2.DataSource = this.bsUserShop2;
        }
        //'添加
        private void DoAdd()
        {
            // Rows are compared by reference in the loop, so at most one row, the focused one,
            // moves to the right-hand list.
            DataRow dR = this.GVUserShop.GetDataRow(this.GVUserShop.FocusedRowHandle);
            foreach (DataRow dr in dsUserShop1.Tables[0].Rows)
            {
                if (dR == dr)
                {
                    DataRow dR2 = dsUserShop2.Tables[0].NewRow();
                    dR2["F_ShopNum"] = dr["F_ShopNum"];
                    dR2["F_ShopName"] = dr["F_ShopName"];
                    dsUserShop2.Tables[0].Rows.Add(dR2);
                    // Delete only marks the row during the loop; the AcceptChanges calls below
                    // remove it and commit the added copy, leaving both tables with no pending
                    // changes.
                    dr.Delete();
                }
            }
            this.dsUserShop1.AcceptChanges();
            this.dsUserShop2.AcceptChanges();
        }
        //'全添
        private void DoAddAll()
        {
            foreach (DataRow dr in dsUserShop1.Tables[0].Rows)
            {
                DataRow dR2 = dsUserShop2.Tables[0].NewRow();
                dR2["F_ShopNum"] = dr["F_ShopNum"];
                dR2["F_ShopName"] = dr["F_ShopName"];
                dsUserShop2.Tables[0].Rows.Add(dR2);
            }
            // Every row has already been copied, so clearing the source empties the left list in
            // one step.
            dsUserShop1.Clear();
            this.dsUserShop1.AcceptChanges();
            this.dsUserShop2.AcceptChanges();
        }
        //'删除
        private void DoDel()
        {
            // Mirrors DoAdd in the other direction, returning the focused shop to the available
            // list.
            DataRow dR = this.GVUserShop2.GetDataRow(this.GVUserShop2.FocusedRowHandle);

            foreach (DataRow dr in dsUserShop2.Tables[0].Rows)
            {
                if (dR == dr)
                {
                    DataRow dR1 = dsUserShop1.Tables[0].NewRow();
                    dR1["F_ShopNum"] = dr["F_ShopNum"];
                    dR1["F_ShopName"] = dr["F_ShopName"];
                    dsUserShop1.Tables[0].Rows.Add(dR1);
                    dr.Delete();
                }
            }
            this.dsUserShop1.AcceptChanges();
            this.dsUserShop2.AcceptChanges();
        }
        //'全删
        private void DoDelAll()
        {
            foreach (DataRow dr in dsUserShop2.Tables[0].Rows)
            {
                DataRow dR = dsUserShop1.Tables[0].NewRow();
                dR["F_ShopNum"] = dr["F_ShopNum"];
                dR["F_ShopName"] = dr["F_ShopName"];
                dsUserShop1.Tables[0].Rows.Add(dR);
            }
            dsUserShop2.Clear();
            this.dsUserShop1.AcceptChanges();
            this.dsUserShop2.AcceptChanges();
        }
        //'确定
        private void DoOk()
        {
            this.bsUserShop2.EndEdit();
            // This is dsUserShop2, reached through the binding source; its rows after all moves
            // are the complete set to save.
            DataSet ds = ((DataView)this.bsUserShop2.DataSource).Table.DataSet;

            // The always-false condition returns no rows but yields a table with t_PosUserShop's
            // columns, so the new rows match the target table.
            DataSet ds2 = myClass.GetDs("select * from t_PosUserShop where 1=2");
            foreach (DataRow dRow in ds.Tables[0].Rows)
            {
                DataRow dRow2 = ds2.Tables[0].NewRow();
                dRow2["F_UID"] = this.strSetUID;
                dRow2["F_ShopNum"] = dRow["F_ShopNum"];
                dRow2["F_Selected"] = true;
                ds2.Tables[0].Rows.Add(dRow2);
            }
            // The old assignments are removed first so that the saved set replaces them entirely;
            // a return of -1 from either call leaves the form open with no result set.
            if (myClass.ExecuteSQL("delete t_PosUserShop where F_UID='" + SqlQuote(this.strSetUID) + "'") != -1)
            {
                string strSQL2 = "select * from t_PosUserShop where F_UID='" + SqlQuote(this.strSetUID) + "'";
                if (myClass.SaveData(ds2, strSQL2) != -1)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion

        #region 窗体按钮事件
        //'添加
        private void spBtnAdd_Click(object sender, EventArgs e)
        {
            DoAdd();
        }
        //'全添
        private void spBtnAddAll_Click(object sender, EventArgs e)
        {
            DoAddAll();
        }
        //'删除
        private void spBtnDel_Click(object sender, EventArgs e)
        {
            DoDel();
        }
        //'全删
        private void spBtnDelAll_Click(object sender, EventArgs e)
        {
            DoDelAll();
        }
        //'确定
        private void smpBtnOK_Click(object sender, EventArgs e)
        {
            DoOk();
        }
        //'取消
        private void smpBtnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void frmSetShop_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 and Esc repeat the OK and Cancel buttons.
            if (e.KeyCode == Keys.F5) DoOk();
            if (e.KeyCode == Keys.Escape) this.Close();
        }
 
    }
}
