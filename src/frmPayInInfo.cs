/*
 * Edits one row of t_PayInInfo, a shop's pay-in record of cash, card, outgoing and total amounts,
 * through editors bound to one BindingSource. On load, BindData fills the shop lookup, loads the
 * row whose F_Id equals decID and, when bEdit is false, appends a new row with defaults. Changing
 * cash, card or out amounts recomputes the total as cash plus card minus out, unless bIsChang is
 * false. OK validates the fields, gives a new row an id and writes the table back through
 * SaveData. Other buttons pull unpaid sales totals into the row or print it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BaseClass;

namespace POS
{
    public partial class frmPayInInfo : BaseClass.frmBase
    {
        public frmPayInInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before the form loads: true edits the row decID names, false makes
        /// BindData add a new row and DoOk assign its id.
        /// </summary>
        public bool bEdit = false;

        /// <summary>
        /// Read by DoGetMoney; spGetData_Click clears it while it writes several columns, so their
        /// change events do not recompute the total part way through.
        /// </summary>
        private bool bIsChang = true;

        /// <summary>
        /// Key of the row to load and save; for a new row it stays 0 until DoOk sets it to the id
        /// just assigned, so the save query selects that row.
        /// </summary>
        public decimal decID = 0;

        /// <summary>
        /// 加载数据
        /// </summary>
        private void BindData()
        {
            POS.Class.Base Bobj = new POS.Class.Base();
            System.Data.DataSet dsShop = Bobj.GetDs("select F_ShopNum,F_ShopName from t_Shop");
            lupShop.Properties.DisplayMember = "F_ShopName";
            lupShop.Properties.ValueMember = "F_ShopNum";
            lupShop.Properties.DataSource = dsShop.Tables[0].DefaultView;

            // The table this query returns is also the one a new row is appended to and the one
            // DoOk saves.
            string SQLEdit = "Select * from t_PayInInfo where F_Id = " + decID.ToString();
            System.Data.DataSet dsEdit = Bobj.GetDs(SQLEdit);
            binEdit.DataSource = dsEdit.Tables[0].DefaultView;

            // Bindings are added only after binEdit has its data source, so each editor shows the
            // matching column of the current row.
            dtBillDate.DataBindings.Add("EditValue", binEdit, "F_BillDate");
            lupShop.DataBindings.Add("EditValue", binEdit, "F_ShopNum");
            spCash.DataBindings.Add("EditValue", binEdit, "F_Cash");
            spCard.DataBindings.Add("EditValue", binEdit, "F_Card");
            spEditOutMoney.DataBindings.Add("EditValue", binEdit, "F_OutMoney");
            spMoney.DataBindings.Add("EditValue", binEdit, "F_Money");
            meRemark.DataBindings.Add("EditValue", binEdit, "F_Remark");
            txtBillMan.DataBindings.Add("EditValue", binEdit, "F_BillMan");

            //增加一条空的
            if (!bEdit)
            {
                // AddNew makes the appended row current, so the editors bound above show the
                // defaults set next.
                binEdit.AddNew();

                System.Data.DataRow nRow = ((System.Data.DataRowView)binEdit.Current).Row;
                nRow["F_BillDate"] = POS.Class.SysVar.GetDateTime();
                nRow["F_ShopNum"] = POS.Class.SysVar.sShopID;
                nRow["F_Money"] = 0;
                nRow["F_Cash"] = 0;
                nRow["F_Card"] = 0;
                nRow["F_OutMoney"] = 0;

                nRow["F_BillMan"] = POS.Class.SysVar.sUName;

                // Committing the row and the binding source pushes the defaults into the editors
                // before the user types.
                nRow.EndEdit();
                binEdit.EndEdit();
            }
        }

        private void frmPayInInfo_Load(object sender, EventArgs e)
        {
            this.BindData();           
        }

        private void spCash_EditValueChanged(object sender, EventArgs e)
        {
            this.DoGetMoney();
        }

        private void spCard_EditValueChanged(object sender, EventArgs e)
        {
            this.DoGetMoney();
        }

        /// <summary>
        /// 自动计算金额
        /// </summary>
        private void DoGetMoney()
        {
            if (!bIsChang) return;

            // Convert.ToString gives "" for null or DBNull, so an empty editor skips the recompute
            // instead of failing the conversion. Example: cash 100, card 50, out 30 gives a total
            // of 120.
            if (Convert.ToString(this.spCard.EditValue) == "" || Convert.ToString(this.spCash.EditValue) == "" || Convert.ToString(this.spEditOutMoney.EditValue) == "")
                return;

            decimal decCard = Convert.ToDecimal(this.spCard.EditValue.ToString());
            decimal decCash = Convert.ToDecimal(this.spCash.EditValue.ToString());
            decimal decOutMoney = Convert.ToDecimal(this.spEditOutMoney.EditValue.ToString());

            this.spMoney.EditValue = decCard + decCash - decOutMoney;
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            this.DoOk();
        }

        private void DoOk()
        {
            // Each check shows a message, moves focus to the offending editor and returns without
            // saving.
            if (this.dtBillDate.Text.Length == 0)
            {
                POS.Class.BaseClass.YcMsg("请选择日期！");
                this.dtBillDate.Focus();
                this.dtBillDate.Select();
                return;
            }

            if (!(this.spCash.Text.Length > 0))
            {
                POS.Class.BaseClass.YcMsg("请填写实收现金！");
                this.spCash.Focus();
                this.spCash.Select();
                return;
            }

            if (!(this.spCard.Text.Length > 0))
            {
                POS.Class.BaseClass.YcMsg("请填写刷卡金额！");
                this.spCard.Focus();
                this.spCard.Select();
                return;
            }

            // spMoney is disabled, so its value comes only from DoGetMoney, spGetData or the bound
            // row; a zero total, such as cash 50, card 0, out 50, blocks saving.
            decimal decMoney = Convert.ToDecimal(this.spMoney.Text);

            if (decMoney == 0)
            {
                POS.Class.BaseClass.YcMsg("总金额不能为0！");
                this.spMoney.Focus();
                this.spMoney.Select();
                return;
            }

            //判断是否已经月结
            if (POS.Class.SysClass.IsMonthCheck(Convert.ToDateTime(this.dtBillDate.EditValue)))
            {
                POS.Class.BaseClass.YcMsg("该月已结帐，不能保存！");
                return;
            }

            POS.Class.Base Bobj = new POS.Class.Base();

            if (!bEdit)
            {
                //取编码最大值
                System.Data.DataSet dsMax = Bobj.GetDs("select isnull(max(F_Id),0)+1 as F_Max from t_PayInInfo");
                decimal decMax = Convert.ToDecimal(dsMax.Tables[0].Rows[0]["F_Max"]);

                System.Data.DataRow nRow = ((System.Data.DataRowView)binEdit.Current).Row;
                nRow.BeginEdit();
                nRow["F_Id"] = decMax;

                // The amounts are copied from the editors straight into the row before it is
                // committed.
                nRow["F_Cash"] = this.spCash.EditValue;
                nRow["F_Card"] = this.spCard.EditValue;
                nRow["F_Money"] = this.spMoney.EditValue;

                nRow.EndEdit();
                binEdit.EndEdit();

                this.decID = decMax;
            }
            else
            {
                foreach (Control c in new Control[] { spCash, spCard, spEditOutMoney, spMoney })
                    c.DataBindings[0].WriteValue(); // Mono: EndEdit does not pull the shown amounts
                binEdit.EndEdit();
            }

            // The whole DataSet behind the view goes to SaveData with a select on this row's key;
            // only a return of 0 closes the dialog with OK, any other value leaves the form open.
            System.Data.DataSet dsAll = ((System.Data.DataView)binEdit.DataSource).Table.DataSet;
            string strSQL = "select * from t_PayInInfo where F_Id = " + decID.ToString();

            int n = Bobj.SaveData(dsAll, strSQL);
            if ( n == 0)
                this.DialogResult = DialogResult.OK;
        }

        private void spGetData_Click(object sender, EventArgs e)
        {
            StringBuilder strSQL = new StringBuilder();

            // One batch: #tmp1 sums this shop's sales in t_Pos, matched on the first four
            // characters of F_BillNum; #tmp2 sums the shop's other pay-ins; the last select
            // returns sales minus paid-in. Example: sales cash 1000, diff 20, card 300 and earlier
            // pay-ins cash 500, card 100 give cash 480, card 200, total 680.
            strSQL.Append("select isnull(sum(F_CashMoney),0) - isnull(sum(F_DifMoney),0) as F_Cash, isnull(sum(F_CardMoney),0) as F_Card,");
            strSQL.Append("isnull(sum(F_CashMoney),0) - isnull(sum(F_DifMoney),0) + isnull(sum(F_CardMoney),0) as F_Money into #tmp1 from t_Pos ");
            strSQL.Append("Where left(F_BillNum,4) = '" + SqlText(POS.Class.SysVar.sShopID) + "' ");

            //注意 F_OutMoney = 0 不能取自动取
            strSQL.Append("select isnull(sum(F_Cash),0) as F_Cash,isnull(sum(F_Card),0) as F_Card,isnull(sum(F_OutMoney),0) as F_OutMoney,(isnull(sum(F_Cash),0) + isnull(sum(F_Card),0)) as F_Money ");
            // Leaving out the row with F_Id equal to decID keeps the record being edited from
            // counting as already paid in.
            strSQL.Append("into #tmp2 from t_PayInInfo where F_ShopNum='" + SqlText(POS.Class.SysVar.sShopID) + "' and F_Id <> " + decID);

            // Each temp table holds one aggregate row, so the cross join returns one row.
            strSQL.Append(" select (a.F_Cash - b.F_Cash) as F_Cash,(a.F_Card - b.F_Card) as F_Card,(a.F_Money - b.F_Money) as F_Money ");
            strSQL.Append("from #tmp1 a,#tmp2 b ");

            strSQL.Append("drop table #tmp1 ");
            strSQL.Append("drop table #tmp2 ");

            System.Data.DataSet ds = POS.Class.BaseClass.GetDataSet(strSQL.ToString());

            if (ds.Tables[0].Rows.Count > 0)
            {
                this.bIsChang = false;

                System.Data.DataRow nRow = ((System.Data.DataRowView)binEdit.Current).Row;
                nRow.BeginEdit();

                nRow["F_Cash"] = ds.Tables[0].Rows[0]["F_Cash"].ToString();
                nRow["F_Card"] = ds.Tables[0].Rows[0]["F_Card"].ToString();
                // Out is set to 0 so the fetched total, which has no outgoing amount in it, agrees
                // with cash plus card.
                nRow["F_OutMoney"] = 0;
                nRow["F_Money"] = ds.Tables[0].Rows[0]["F_Money"].ToString();

                nRow.EndEdit();

                this.bIsChang = true;

                POS.Class.BaseClass.YcMsg("操作成功！");
            }
        }

        /// <summary>
        /// Returns true when this shop has any pay-in row whose F_PayInDate, as yyyy-MM-dd, matches
        /// the date in dtBillDate.
        /// </summary>
        private bool DoExistsRecord()
        {
            bool bExists = false;

            string strSQL = "Select * from t_PayInInfo where F_ShopNum='" + SqlText(POS.Class.SysVar.sShopID)
                + "' and convert(varchar(10),F_PayInDate,126) = '" + this.dtBillDate.DateTime.ToString("yyyy-MM-dd") + "'";

            System.Data.DataSet ds = POS.Class.BaseClass.GetDataSet(strSQL);

            if (ds.Tables[0].Rows.Count > 0)
                bExists = true;

            return bExists;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
        /// returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void spEditOutMoney_EditValueChanged(object sender, EventArgs e)
        {
            this.DoGetMoney();
        }

        private void spBtnPrint_Click(object sender, EventArgs e)
        {
            // Commits pending edits so the copied table holds what the form shows.
            binEdit.EndEdit();

            System.Data.DataSet dsPrint = new System.Data.DataSet();
            // The print data is a copy of the whole bound table, renamed t_PayInInfo, kept apart
            // from the bound one.
            System.Data.DataTable ddt = ((System.Data.DataView)binEdit.DataSource).Table.Copy();
            ddt.TableName = "t_PayInInfo";
            dsPrint.Tables.Add(ddt);

            BaseClass.sysPrint BobjPrint = new BaseClass.sysPrint();
            BobjPrint.SetPrintData(dsPrint);

            // The shop name is wrapped in single quotes to form the parameter passed with
            // "ShopName" to the report call keyed by this form's Name.
            string Parameters = "'" + POS.Class.SysVar.sShopName + "'";

            BaseClass.BillPrint.RMDesigner(IntPtr.Zero, POS.Class.SysVar.sCon, this.Name, "ShopName", Parameters);
        }
    }
}
