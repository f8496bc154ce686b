/*
 * Opens purchasing, transfer, replenishment and stock-count forms from the main window's menu
 * handlers or its reminder list, scripting each form's answers, and checks the grid rows they show
 * and the database changes they make. Rows finds a form's grid data, Reminder selects a reminder
 * and reads its count, and Take and Line build answers that pick a bill or enter a goods line.
 * Each test builds its main window with Session.Main, disposes it in finally, and makes its row
 * assertions afterwards on data captured while the form was open. Test rows are inserted through
 * Exec with time-stamped bill numbers or cleared beforehand.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>The purchasing, transfer, replenishment and stock-count forms, opened from frmMain's menu or reminders.</summary>
    public class MenuStockTests
    {
        /// <summary>The rows of the form's grid.</summary>
        static DataView Rows(Control c)
        {
            // Searches depth first in control order and returns the first GridControl's DataView,
            // or null when there is none; the cast throws if a grid is bound to something other
            // than a DataView.
            foreach (Control x in c.Controls)
            {
                DataView dv = x is GridControl ? (DataView)((GridControl)x).DataSource : Rows(x);
                if (dv != null) return dv;
            }
            return null;
        }

        static void Exec(string sql, params object[] args) { Assert.Equal(0, new Base().ExecuteSQL(sql, args)); }

        /// <summary>The reminder whose text holds phrase, and the count it gives (0 when it is gone).</summary>
        static int Reminder(frmMain m, string phrase)
        {
            ListBox lb = m.lbStandBy;
            for (int i = 0; i < lb.Items.Count; i++)
                if (lb.Items[i].ToString().Contains(phrase))
                {
                    // Selecting the item lets ExeWake act on it later.
                    lb.SelectedIndex = i;
                    // Takes the first run of digits in the item's text: for "ab12c3" it skips
                    // "ab", takes "12" and returns 12; int.Parse throws if the text holds no
                    // digit.
                    return int.Parse(new string(lb.Items[i].ToString().SkipWhile(ch => !char.IsDigit(ch)).TakeWhile(char.IsDigit).ToArray()));
                }
            return 0;
        }

        [Theory]
        [InlineData("navPriceChange_LinkClicked", "F_GoodsNum", "A1001")]
        [InlineData("NavBarCode_LinkClicked", "F_Entry", "6900100101")]
        [InlineData("navParmSale_LinkClicked", "FAID", "2")]
        [InlineData("navStockOrder_LinkClicked", "F_BillNum", "000002CD9001")]
        [InlineData("navStockIn_LinkClicked", "F_BillNum", "000002JH9001")]
        [InlineData("navStockPay_LinkClicked", "F_BillNum", "000002FK9001")]
        [InlineData("navStockBack_LinkClicked", "F_BillNum", "000002TH9001")]
        [InlineData("BarItmBackInput_LinkClicked", "F_BillNum", "000002TS9001")]
        [InlineData("navCostPriceDetail_LinkClicked", "F_GoodsNum", "A1009")]
        [InlineData("navExchangeOrder_LinkClicked", "F_BillNum", "000002EO9001")]
        [InlineData("NavExchange_LinkClicked", "F_BillNum", "000002DB9003")]
        [InlineData("NavExchange_LinkClicked", "F_BillNum", "000002DB9003", 2)]
        [InlineData("navAttemperEx_LinkClicked", "F_BillNum", "000002YC9004")]
        [InlineData("navExchangeIncome_LinkClicked", "F_BillNum", "000002SK9001")]
        [InlineData("navOtherAccept_LinkClicked", "F_BillNum", "000002SZ9001")]
        [InlineData("navRecoupAnly_LinkClicked", "F_GoodsNum", "A1001")]
        [InlineData("navRecoup_LinkClicked", "F_BillNum", "000002EO9002")]
        [InlineData("navAttemperReport_LinkClicked", "F_GoodsNum", "A1001")]
        [InlineData("navRecoupReport_LinkClicked", "F_BillNum", "000002EO9002")]
        [InlineData("navShopExchageGoods_LinkClicked", "F_BillNum", "000002TZ9003")]
        [InlineData("navBarGoodsDiversity_LinkClicked", "F_BillNum", "000002EO9001")]
        [InlineData("navClientAccountFH_LinkClicked", "F_ShopNum", "0001")]
        [InlineData("barMatchAccount_LinkClicked", "F_BillNum", "000002DB9003")]
        [InlineData("navCheckInput1_LinkClicked", "F_BillNum", "000002PD9001")]
        public void MenuOpensFormWithTheShopsRows(string handler, string column, string value, int versionFlag = 0)
        {
            frmMain m = Session.Main();
            int oldFlag = SysVar.iVersionFlag;
            // The version flag defaults to 0; the second NavExchange case repeats the first with
            // flag 2, and the old flag is restored in finally.
            SysVar.iVersionFlag = versionFlag;
            DataView dv = null;
            bool? buyer = null;
            try
            {
                // For each opened form: picks the last week in every date control, captures the
                // grid rows, records whether F_Buyer is a column when the form has a public
                // bNeedBuyer field, then closes it.
                using (Ui ui = new Ui(f =>
                {
                    // the user chooses the last week (the demo rows are of today and yesterday)
                    foreach (uDateControl.uDate u in f.Controls.Find("ucDate", true)) u.DateList.SelectedIndex = 2;
                    dv = Rows(f);
                    if (f.GetType().GetField("bNeedBuyer") != null) buyer = dv.Table.Columns.Contains("F_Buyer");
                    f.Close();
                }))
                {
                    Ui.Call(m, handler, null, null);
                    Assert.Null(ui.Error);
                    // Opening must raise no error and show no message box.
                    Assert.Empty(ui.Messages);
                }
            }
            finally { SysVar.iVersionFlag = oldFlag; m.Dispose(); }
            // Checked after disposal on the captured view; the demo shop's known row must be among
            // the rows.
            Assert.Contains(dv.Cast<DataRowView>(), r => r[column].ToString() == value);
            // Whether the F_Buyer column is shown must match the FNeedBuyer system parameter.
            if (buyer != null) Assert.Equal(new SysClass().GetBoolParm("FNeedBuyer"), buyer);
        }

        [Theory]
        [InlineData("完成收货", "000002DB9002")]
        [InlineData("未生成调拨单", "000002EO9001")]
        [InlineData("未生成配送通知单", "000002EO9001")]
        public void ReminderOpensItsRows(string phrase, string bill)
        {
            frmMain m = Session.Main();
            DataView dv = null;
            try
            {
                // Reminder both requires a non-zero count and selects the item that ExeWake opens.
                Assert.NotEqual(0, Reminder(m, phrase));
                using (Ui ui = new Ui(f => { dv = Rows(f); f.Close(); }))
                {
                    m.ExeWake(m.lbStandBy);
                    Assert.Null(ui.Error);
                }
            }
            finally { m.Dispose(); }
            Assert.Contains(dv.Cast<DataRowView>(), r => r["F_BillNum"].ToString() == bill);
        }

        /// <summary>Picks bill in the reminder's form and presses its OK button, confirming.</summary>
        static Action<Form> Take(string bill)
        {
            return f =>
            {
                DataView dv = Rows(f);
                var gv = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvMain");
                // The bill's index in the DataView becomes the focused row handle; FindIndex gives
                // -1 when the bill is not listed.
                gv.FocusedRowHandle = dv.Cast<DataRowView>().ToList().FindIndex(r => r["F_BillNum"].ToString() == bill);
                Ui.Call(f, "sbOK_Click", null, null);
                f.Close();
            };
        }

        [Fact]
        public void ReceivingATransferAddsStockAndLeavesItsReminder()
        {
            // The time-stamped bill number keeps rows from repeated runs from clashing.
            string bill = "000002DB" + DateTime.Now.ToString("HHmmssfff");
            Exec("insert into t_Exchange (F_BillNum, F_Flag, F_Type, F_Finish, F_OffFlag, F_HeadCheck, F_OutShop, F_InShop, F_BillDate) values ("
                + "@p0, 1, 0, 0, 0, 1, '0001', '0002', getdate())", bill);
            // two lines of one goods and size, and one whose stock row does not exist yet (into the shop's storage 0002)
            Exec("insert into t_ExchangeDetail (F_BillNum, F_GoodsNum, F_SizeNum, F_Qty) values (@p0, 'A1002', '02', 2), (@p0, 'A1002', '02', 1), (@p0, 'A1001', '04', 4)", bill);
            // Deleting the A1001/04 stock row means receiving must create it, so its stock ends at
            // exactly 4.
            Exec("delete from t_StorageGoodsDetail where F_ShopNum = '0002' and F_GoodsNum = 'A1001' and F_SizeNum = '04'");
            Func<string, string, decimal> stock = (g, z) => Convert.ToDecimal(Session.Scalar("select coalesce(sum(F_Num),0) from t_StorageGoodsDetail "
                + "where F_ShopNum = '0002' and F_StorageNum = '0002' and F_GoodsNum = @p0 and F_SizeNum = @p1", g, z));
            // The two A1002/02 lines (2 and 1) must add 3 to this starting stock.
            decimal before = stock("A1002", "02");
            frmMain m = Session.Main();
            try
            {
                int n = Reminder(m, "未入库");
                Assert.NotEqual(0, n);
                // Take picks and confirms the bill in the reminder's form, and Yes answers the
                // confirmation.
                using (Ui ui = new Ui(Take(bill), Ui.Yes))
                {
                    m.ExeWake(m.lbStandBy);
                    Assert.Null(ui.Error);
                }
                // Receiving one bill must lower the unreceived count by one.
                Assert.Equal(n - 1, Reminder(m, "未入库"));
            }
            finally { m.Dispose(); }
            Assert.Equal(true, Session.Scalar("select F_Finish from t_Exchange where F_BillNum = @p0", bill));
            Assert.Equal(before + 3, stock("A1002", "02"));
            // The missing stock row for A1001/04 is created holding the full line quantity of 4.
            Assert.Equal(4m, stock("A1001", "04"));
        }

        [Fact]
        public void ConfirmingADeliveryNoticeLeavesItsReminder()
        {
            // A delivery notice of bill type 002, unconfirmed (F_Flag 0), from shop 0001 to 0002.
            string bill = "000002TZ" + DateTime.Now.ToString("HHmmssfff");
            Exec("insert into t_ExchangeOrder (F_BillNum, F_BillType, F_Flag, F_OffFlag, F_EndFlag, F_OutShop, F_InShop, F_BillDate) values ("
                + "@p0, '002', 0, 0, 0, '0001', '0002', getdate())", bill);
            frmMain m = Session.Main();
            try
            {
                int n = Reminder(m, "配送通知单待确认");
                Assert.NotEqual(0, n);
                using (Ui ui = new Ui(Take(bill), Ui.Yes))
                {
                    m.ExeWake(m.lbStandBy);
                    Assert.Null(ui.Error);
                }
                // The list is rebuilt by hand here before counting again.
                m.StandBy();
                Assert.Equal(n - 1, Reminder(m, "配送通知单待确认"));
            }
            finally { m.Dispose(); }
            // Confirming must set the notice's F_Flag to 1.
            Assert.Equal(1, Convert.ToInt32(Session.Scalar("select F_Flag from t_ExchangeOrder where F_BillNum = @p0", bill)));
        }

        /// <summary>Answers frmGoodsInput: goods code, size and quantity, saved with F5.</summary>
        static Action<Form> Line(string code, string size, decimal qty)
        {
            // Fills code, size and quantity, then presses F5 to save the line.
            return f =>
            {
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtCode").Text = code;
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtSize").Text = size;
                Ui.Get<DevExpress.XtraEditors.SpinEdit>(f, "spQty").Value = qty;
                Ui.Key(f, Keys.F5);
            };
        }

        [Fact]
        public void ReturnRequestIsEnteredAtCostPriceAndDeleted()
        {
            frmMain m = Session.Main();
            DataView dv = null;
            int rows = 0;
            try
            {
                // The answers serve the request form, the goods input opened by NewBill, then a
                // Yes for the delete, in the order the test expects them.
                using (Ui ui = new Ui(f =>
                {
                    Ui.Call(f, "NewBill");
                    dv = Rows(f);
                    // The row count after NewBill's line is added is the base for the delete
                    // check.
                    rows = dv.Count;
                    Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvList").FocusedRowHandle = dv.Cast<DataRowView>().ToList().FindIndex(x => x["F_GoodsNum"].ToString() == "A1003");
                    Ui.Call(f, "DelBill");
                    // DelBill must remove one row from the form's grid.
                    Assert.Equal(rows - 1, Rows(f).Count);
                    f.Close();
                }, Line("A1003", "03", 2), Ui.Yes))
                {
                    Ui.Call(m, "BarItmBackInput_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
            }
            finally { m.Dispose(); }
            // The entered line is found on the view captured after NewBill: provider P01, size 03,
            // and money of 2 units at 160 cost each, 320.
            DataRowView r = dv.Cast<DataRowView>().Single(x => x["F_GoodsNum"].ToString() == "A1003");
            Assert.Equal("P01", r["F_ProviderNum"]);
            Assert.Equal("03", r["F_SizeNum"]);
            Assert.Equal(2 * 160m, Convert.ToDecimal(r["F_Money"]));
        }

        [Fact]
        public void CountLockBeginsAndEnds()
        {
            // With no lock row for shop 0002, ending a count must first be refused with the
            // not-started message.
            Exec("delete from t_LockCheck where F_ShopNum = '0002'");
            frmMain m = Session.Main();
            Action<Form> ok = f => Ui.Call(f, "sbOK_Click", null, null);
            try
            {
                using (Ui ui = new Ui(Ui.Ok))
                {
                    Ui.Call(m, "navEndCheck_LinkClicked", null, null);
                    Assert.Equal(new[] { "未设定开始盘点状态！" }, ui.Messages);
                }
                using (Ui ui = new Ui(ok, Ui.Yes))
                {
                    Ui.Call(m, "navBeginCheck_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
                // Beginning the count must add a lock row for shop 0002, and ending it must remove
                // the row again.
                Assert.Equal("0002", Session.Scalar("select F_ShopNum from t_LockCheck where F_ShopNum = '0002'"));
                using (Ui ui = new Ui(ok, Ui.Yes))
                {
                    Ui.Call(m, "navEndCheck_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
                Assert.Null(Session.Scalar("select F_ShopNum from t_LockCheck where F_ShopNum = '0002'"));
            }
            finally { m.Dispose(); }
        }

        [Fact]
        public void StockCountIsPreparedMergedAndListed()
        {
            frmMain m = Session.Main();
            Action<Form> ok = f => Ui.Call(f, "sbOK_Click", null, null);
            DataView dv = null;
            try
            {
                // Preparation is answered with OK on its form, Yes to confirm, then Ok to the
                // closing message.
                using (Ui ui = new Ui(ok, Ui.Yes, Ui.Ok))
                {
                    Ui.Call(m, "navCheckPre1_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
                // Each stock row of shop 0002 must get one prepared count row with F_CheckNum 0.
                Assert.Equal(Session.Scalar("select count(*) from t_StorageGoodsDetail where F_ShopNum = '0002'").ToString(),
                    Session.Scalar("select count(*) from t_CheckStock where F_ShopNum = '0002' and F_CheckNum = 0").ToString());
                // Marks every existing count input of the shop with F_Flag 1, which the delete
                // below must refuse as already merged.
                Exec("update t_CheckInput set F_Flag = 1 where F_ShopNum = '0002'");
                // 录入: a code that does not exist is refused, then one line by barcode and one by goods number + size;
                // a merged line cannot be deleted
                using (Ui ui = new Ui(f =>
                {
                    // Three entries: X9999 is refused with a message, the barcode line adds 3, and
                    // A1001 in size S adds 2.
                    Ui.Call(f, "NewBill");
                    Ui.Call(f, "NewBill");
                    Ui.Call(f, "NewBill");
                    // The first row is focused so DelBill targets an input line whose flag was set
                    // above.
                    Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvList").FocusedRowHandle = 0;
                    Ui.Call(f, "DelBill");
                    f.Close();
                }, f => { Line("X9999", "", 1)(f); f.Close(); }, Ui.Ok, Line("6900100202", "", 3), Line("A1001", "S", 2), Ui.Ok))
                {
                    Ui.Call(m, "navCheckInput1_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                    Assert.Equal(new[] { "没有此货品！", "该盘点数据已合并，不能删除！" }, ui.Messages);
                }
                using (Ui ui = new Ui(ok, Ui.Yes, Ui.Ok))
                {
                    // Merging the inputs into the count is answered with OK, Yes and Ok like the
                    // preparation.
                    Ui.Call(m, "navComCheck_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
                using (Ui ui = new Ui(f => { dv = Rows(f); f.Close(); }))
                {
                    Ui.Call(m, "navCheck1_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
            }
            finally { m.Dispose(); }
            // The barcode line is listed as A1002/02 with a count of 3, and its difference must be
            // 3 minus the book stock F_Num.
            DataRowView r = dv.Cast<DataRowView>().Single(x => x["F_GoodsNum"].ToString() == "A1002" && x["F_SizeNum"].ToString() == "02");
            Assert.Equal(3m, Convert.ToDecimal(r["F_CheckNum"]));
            Assert.Equal(3m - Convert.ToDecimal(r["F_Num"]), Convert.ToDecimal(r["F_DifNum"]));
            // The A1001 line entered in size S appears under size 01 with a count of 2.
            Assert.Equal(2m, Convert.ToDecimal(dv.Cast<DataRowView>().Single(x => x["F_GoodsNum"].ToString() == "A1001" && x["F_SizeNum"].ToString() == "01")["F_CheckNum"]));
        }
    }
}
