/*
 * Exercises the data and settings layer against the demo databases, then opens several forms to
 * check how they retrieve data and route keys. The layer tests cover SysClass rights, parameters,
 * bill numbers, month-end locks and rounding, INI reads and writes, queries in both SQL dialects,
 * multi-table saving and the error returns. Most tests set SysVar.iConnect before calling the
 * shared code because that code reads the static. Each test that writes rows, INI lines or flags
 * undoes the change in a finally block, so later tests see the demo data as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>Data and settings layer (rights, parameters, bill numbers, month-end lock, rounding, Set.INI,
    /// both SQL dialects, saving, errors) and the base forms (period lists, reports, keys).</summary>
    public class DataTests
    {
        /// <summary>
        /// The admin account holds FPOS, and user 1001 holds FPOS but not F17, so GetRight must
        /// answer for each pair of user and right, not for the user alone.
        /// </summary>
        [Theory]
        [InlineData("admin", "FPOS", true)]
        [InlineData("1001", "FPOS", true)]
        [InlineData("1001", "F17", false)]
        public void RightsAsTheMenuChecksThem(string uid, string right, bool has)
        {
            SysVar.iConnect = 0;
            Assert.Equal(has, new SysClass().GetRight(uid, right));
        }

        [Fact]
        public void ParametersAreReadFromPosParm()
        {
            SysVar.iConnect = 0;
            SysClass sys = new SysClass();
            Assert.True(sys.GetBoolParm("FNeedBuyer"));
            Assert.False(sys.GetBoolParm("F_HeadCheck"));
            // ExecuteSQL answers 0 for this update, so here 0 marks success rather than a row
            // count; the failing-query test below shows -1 for an error.
            Assert.Equal(0, new Base().ExecuteSQL("update t_PosParm set F_HeadCheck = 1"));
            // The flag is read again after the update, so GetBoolParm must query t_PosParm on each
            // call instead of reusing an earlier answer. The finally block resets the flag for the
            // other tests.
            try { Assert.True(sys.GetBoolParm("F_HeadCheck")); }
            finally { new Base().ExecuteSQL("update t_PosParm set F_HeadCheck = 0"); }
        }

        [Fact]
        public void BillNumberFollowsTheLastSaved()
        {
            SysVar.iConnect = 0;
            SysClass sys = new SysClass();
            string b1 = sys.GetMaxBill("LS");
            DateTime now = SysVar.GetDateTime();
            // The bill number starts with the shop ID, the two-digit year, the bill type and the
            // month and day, and a serial follows that prefix.
            Assert.StartsWith(SysVar.sShopID + now.ToString("yy") + "LS" + now.ToString("MMdd"), b1);
            string l1 = sys.GetLocalMaxBill(now);
            try
            {
                // Saving b1 in the server table and l1 in the local one makes each of them the
                // last saved number, so the next call on each side must step past it. The server
                // insert uses getdate() and the local one uses Now, one for each dialect.
                Assert.Equal("", PosData.ExecutePosSQL("insert into t_Pos (F_BillNum, F_BillDate) values (@p0, getdate())", b1));
                Assert.Equal("", PosData.ExecuteLocalSQL("insert into t_Pos (F_BillNum, F_BillDate) values (@p0, Now)", l1));
                string b2 = sys.GetMaxBill("LS"), l2 = sys.GetLocalMaxBill(now);
                Assert.Equal(b1.Length, b2.Length);
                // Only the last four characters are parsed as the serial. For example, if b1 ends
                // in 0007, b2 must end in 0008 and keep the same overall length.
                Assert.Equal(int.Parse(b1.Substring(b1.Length - 4)) + 1, int.Parse(b2.Substring(b2.Length - 4)));
                Assert.Equal(int.Parse(l1.Substring(l1.Length - 4)) + 1, int.Parse(l2.Substring(l2.Length - 4)));
            }
            finally
            {
                PosData.ExecutePosSQL("delete from t_Pos where F_BillNum = @p0", b1);
                PosData.ExecuteLocalSQL("delete from t_Pos where F_BillNum = @p0", l1);
            }
        }

        [Fact]
        public void MonthEndLocksOnlyTheClosedMonthOfThisShop()
        {
            SysVar.iConnect = 0;
            DateTime mine = new DateTime(2001, 3, 15), other = new DateTime(2001, 4, 15);
            Assert.False(SysClass.IsMonthCheck(mine));
            try
            {
                // Two closed months are added: the first under this shop's ID and the next under
                // shop 0003, so a lock must match both the month and the shop.
                Assert.Equal(0, new Base().ExecuteSQL("insert into t_StorageCheckMain values ('200103', @p0), ('200104', '0003')", SysVar.sShopID));
                Assert.True(SysClass.IsMonthCheck(mine));
                // This date falls in a month that is closed only for another shop, so it stays
                // open here.
                Assert.False(SysClass.IsMonthCheck(other));
                // A month with no row in t_StorageCheckMain is not locked.
                Assert.False(SysClass.IsMonthCheck(new DateTime(2001, 5, 1)));
            }
            finally { new Base().ExecuteSQL("delete from t_StorageCheckMain where YYMM in ('200103', '200104')"); }
        }

        // PromSale: GetTiny(total / qty, 2, keep) and GetTiny(money, intTiny, intKeep); frmOrderList: GetTiny(price, intTiny, intKeep)
        [Theory]
        [InlineData(100, 3, 2, 0, 33.33)]
        [InlineData(200, 3, 2, 0, 66.67)]
        [InlineData(90, 1, 0, 0, 90)]
        [InlineData(1691, 20, 0, 0, 85)]
        public void TinyRoundsAsCallersPassIt(int num, int den, int tiny, int keep, double expected)
        {
            // Worked case: 1691 / 20 is 84.55, and with tiny 0 and keep 0 it comes out as 85. With
            // tiny 2, 100 / 3 gives 33.33 and 200 / 3 gives 66.67, so in these cases tiny sets the
            // number of decimals kept.
            Assert.Equal((decimal)expected, new SysClass().GetTiny((decimal)num / den, tiny, keep));
        }

        [Fact]
        public void IniWriteThenReadKeepsOtherLines()
        {
            string ini = SysVar.sPath + "Set.INI";
            string[] before = File.ReadAllLines(ini);
            try
            {
                // The three writes cover an existing key in an existing section, a new key in an
                // existing section, and a new section. The non-ASCII value checks that such text
                // survives the round trip.
                SysVar.IniWriteValue("Database", "Tag", "09", ini);
                SysVar.IniWriteValue("Page", "tdataKey", "值1", ini);
                SysVar.IniWriteValue("tdataSection", "K", "v", ini);
                Assert.Equal("09", SysVar.IniReadValue("Database", "Tag", ini));
                Assert.Equal("值1", SysVar.IniReadValue("Page", "tdataKey", ini));
                Assert.Equal("v", SysVar.IniReadValue("tdataSection", "K", ini));
                // A key that was not written keeps its old value, even though its section was just
                // written to.
                Assert.Equal("2000", SysVar.IniReadValue("Page", "PageNum", ini));
                string[] after = File.ReadAllLines(ini);
                // Apart from the changed Tag line and the three added lines, the file must hold
                // the same lines in the same order as before, so a write must not drop, move or
                // alter other lines.
                Assert.Equal(before.Where(l => !l.StartsWith("Tag=")), after.Where(l => !l.StartsWith("Tag=") && !l.Contains("tdata") && l != "K=v"));
            }
            finally { File.WriteAllLines(ini, before); }
        }

        [Fact]
        public void FirstCommitQueriesReturnDemoRows()
        {
            // Jet SQL (offline) and T-SQL (online) of frmBalance's stored-value check, card 8000002 (type 03, 500)
            frmBalance fb = new frmBalance();
            fb.sVipType = "03";
            fb.sVIPNum = "8000002";
            try
            {
                // The same frmBalance check runs under both iConnect values. decVIPMoney is
                // cleared before each pass, so the 500 from the first pass can't satisfy the
                // second.
                foreach (int conn in new[] { 1, 0 })
                {
                    SysVar.iConnect = conn;
                    fb.decVIPMoney = 0;
                    // The check must report true for card type 03 and fill decVIPMoney with the
                    // card's stored value.
                    Assert.True((bool)Ui.Call(fb, "TestVIPType"));
                    Assert.Equal(500m, fb.decVIPMoney);
                }
            }
            finally { SysVar.iConnect = 0; fb.Dispose(); }
            // On the local side, Jet's IIF and isnull turn a missing per-cent amount into 0. For
            // card 8000001's type the query yields 1.
            DataSet ds = PosData.GetLocalDataSet("select IIF(isnull(b.F_MoneyOfCent),0,b.F_MoneyOfCent) from t_VIPClient as a inner join t_VIPType as b on a.F_VIPTypeNum=b.F_VIPTypeNum where a.F_VIPNum='8000001'");
            Assert.Equal(1m, Convert.ToDecimal(ds.Tables[0].Rows[0][0]));
            // Convert style 120 gives yyyy-mm-dd text, so the substrings at positions 6 and 9 join
            // the month and day digits, as in 0315. top 1 with descending order picks card 8000002
            // from the two cards.
            ds = new Base().GetDs("select top 1 isnull(F_VIPMoney,0) as F_VIPMoney, substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar (10),F_BornDate,120),9,2) as F_Day from t_VIPClient where F_VIPNum in ('8000002', '8000001') order by F_VIPNum desc");
            Assert.Single(ds.Tables[0].Rows);
            Assert.Equal(500m, Convert.ToDecimal(ds.Tables[0].Rows[0]["F_VIPMoney"]));
            Assert.Equal("0315", ds.Tables[0].Rows[0]["F_Day"]);
        }

        [Fact]
        public void SavePosMuteDataSavesAllOrNothing()
        {
            SysVar.iConnect = 0;
            string bill = "TD" + DateTime.Now.Ticks;
            Func<string, DataSet> empty = t => PosData.GetPosDataSet("select * from " + t + " where 1=2");
            // Three datasets with the tables' columns and no rows: a header, one detail row, and a
            // second header that repeats the first header's bill number.
            DataSet m = empty("t_Pos"), d = empty("t_PosDetail"), dup = empty("t_Pos");
            m.Tables[0].Rows.Add(m.Tables[0].NewRow());
            m.Tables[0].Rows[0]["F_BillNum"] = bill;
            m.Tables[0].Rows[0]["F_BillDate"] = DateTime.Now;
            DataRow r = d.Tables[0].NewRow();
            r["F_BillNum"] = bill; r["F_GoodsNum"] = "A1001"; r["F_Qty"] = 1;
            d.Tables[0].Rows.Add(r);
            dup.Tables[0].Rows.Add(dup.Tables[0].NewRow());
            dup.Tables[0].Rows[0]["F_BillNum"] = bill;
            string[] sqls = { "select * from t_Pos", "select * from t_PosDetail", "select * from t_Pos" };
            try
            {
                // With the repeated header, the save returns an error text. The two counts below
                // show that neither the header nor the detail row was kept, so the three datasets
                // are saved as one unit.
                Assert.NotEqual("", PosData.SavePosMuteData(new[] { m, d, dup }, sqls));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from t_Pos where F_BillNum = @p0", bill)));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from t_PosDetail where F_BillNum = @p0", bill)));
                // A null in place of the third dataset is accepted and the other two are saved; an
                // empty string means success.
                Assert.Equal("", PosData.SavePosMuteData(new[] { m, d, null }, sqls));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from t_PosDetail where F_BillNum = @p0", bill)));
            }
            finally
            {
                PosData.ExecutePosSQL("delete from t_PosDetail where F_BillNum = @p0", bill);
                PosData.ExecutePosSQL("delete from t_Pos where F_BillNum = @p0", bill);
            }
        }

        [Fact]
        public void FailingQueriesReturnWhatCallersTest()
        {
            SysVar.iConnect = 0;
            const string bad = "select * from t_NoSuchTable";
            // The two Ok answers match the two message boxes that Base raises, one for each
            // failing call.
            using (Ui ui = new Ui(Ui.Ok, Ui.Ok))
            {
                Assert.Null(new Base().GetDs(bad));
                Assert.Equal(-1, new Base().ExecuteSQL("delete from t_NoSuchTable"));
                // Base shows a message for each failure and returns null from GetDs and -1 from
                // ExecuteSQL.
                Assert.Equal(2, ui.Messages.Count);
                // BaseClass and PosData report failure only through their return values: null for
                // datasets and a non-empty error text for commands. No further message is shown,
                // as the unchanged count of two proves.
                Assert.Null(POS.Class.BaseClass.GetDataSet(bad));
                Assert.NotEqual("", POS.Class.BaseClass.ExecuteSQL("delete from t_NoSuchTable"));
                Assert.Null(PosData.GetPosDataSet(bad));
                Assert.NotEqual("", PosData.ExecutePosSQL("delete from t_NoSuchTable"));
                Assert.NotEqual("", PosData.ExecuteLocalSQL("delete from t_NoSuchTable"));
                Assert.Equal(2, ui.Messages.Count);
                Assert.Null(ui.Error);
            }
        }

        static List<string> Column(DevExpress.XtraGrid.Views.Grid.GridView gv, string field)
        {
            // Reads one column of every row the view currently holds as text, so a test can look
            // for a value in it.
            return Enumerable.Range(0, gv.RowCount).Select(i => Convert.ToString(gv.GetRowCellValue(i, field))).ToList();
        }

        [Fact]
        public void BillListRetrievesOnLoadAndPeriodChange()
        {
            Session.SignIn();
            SysVar.iConnect = 0;
            // An ID between 900000 and 900059, taken from the current second.
            string id = (900000 + DateTime.Now.Second).ToString();
            // The hand-in is dated two days back, so the default period leaves it out and the
            // second period takes it in.
            Assert.Equal(0, new Base().ExecuteSQL("insert into t_PayInInfo (F_Id, F_BillDate, F_ShopNum, F_Money) values (@p0, current_date - 2, @p1, 1)", int.Parse(id), SysVar.sShopID));
            frmPayInInfoList f = new frmPayInInfoList();
            try
            {
                f.Show();
                var gv = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvList");
                var ud = Ui.Get<uDateControl.uDate>(f, "ucDate");
                Assert.NotNull(Ui.Get<DevExpress.XtraGrid.GridControl>(f, "gcList").DataSource);
                Assert.DoesNotContain(id, Column(gv, "F_Id"));
                // Changing only the period list's index must run the query again; the test makes
                // no refresh call.
                ud.DateList.SelectedIndex = 1;
                Assert.Contains(id, Column(gv, "F_Id"));
                // Going back to the first period drops the row again, so the grid's data is
                // replaced rather than added to.
                ud.DateList.SelectedIndex = 0;
                Assert.DoesNotContain(id, Column(gv, "F_Id"));
            }
            finally
            {
                f.Dispose();
                new Base().ExecuteSQL("delete from t_PayInInfo where F_Id = @p0", int.Parse(id));
            }
        }

        [Fact]
        public void ReportRetrievesOnLoadAndPeriodChange()
        {
            Session.SignIn();
            SysVar.iConnect = 0;
            string bill = SysVar.sShopID + "TD" + DateTime.Now.Ticks;
            frmDayReport f = new frmDayReport();
            try
            {
                f.Show();
                var gv = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvReport");
                var ud = Ui.Get<uDateControl.uDate>(f, "ucDate");
                // Totals the quantity of goods A1003 across every report row.
                Func<decimal> qty = () => Enumerable.Range(0, gv.RowCount).Where(i => Convert.ToString(gv.GetRowCellValue(i, "F_GoodsNum")) == "A1003")
                    .Sum(i => Convert.ToDecimal(gv.GetRowCellValue(i, "F_Qty")));
                Assert.NotNull(Ui.Get<DevExpress.XtraGrid.GridControl>(f, "gcReport").DataSource);
                decimal today = qty();
                // A bill two days old with seven of A1003 lies outside the default period and
                // inside the second one.
                Assert.Equal("", PosData.ExecutePosSQL("insert into t_Pos (F_BillNum, F_BillDate) values (@p0, current_date - 2)", bill));
                Assert.Equal("", PosData.ExecutePosSQL("insert into t_PosDetail (F_BillNum, F_GoodsNum, F_GoodsName, F_Qty, F_Money) values (@p0, 'A1003', 'x', 7, 1)", bill));
                ud.DateList.SelectedIndex = 1;
                decimal three = qty();
                ud.DateList.SelectedIndex = 0;
                Assert.Equal(today, qty());
                // The check uses >= because other sales in the wider period can add more than the
                // seven inserted.
                Assert.True(three >= today + 7);
            }
            finally
            {
                f.Dispose();
                PosData.ExecutePosSQL("delete from t_PosDetail where F_BillNum = @p0", bill);
                PosData.ExecutePosSQL("delete from t_Pos where F_BillNum = @p0", bill);
            }
        }

        /// <summary>Sends a key to the control that has the focus, as the keyboard's message does.</summary>
        static void KeyToFocused(Control root, Keys key)
        {
            Control c = Focused(root);
            Assert.NotNull(c);
            // 0x100 is WM_KEYDOWN, with the key code in wParam, addressed to the focused control's
            // own handle.
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage gives the control and its parent chain, up to the form, the first
            // look, as the message loop would. Only if none of them handles the key is the message
            // passed to the control's protected WndProc.
            if (!c.PreProcessMessage(ref m)) Ui.Call(c, "WndProc", m);
        }

        static Control Focused(Control c)
        {
            // The search is depth first, so a focused descendant wins over its parent and the
            // innermost focused control is returned.
            foreach (Control x in c.Controls)
            {
                Control f = Focused(x);
                if (f != null) return f;
            }
            // Returns null when nothing at or below c has focus; the caller asserts against that.
            return c.Focused ? c : null;
        }

        [Fact]
        public void FormKeyHandlerGetsKeysWhileAnEditorHasFocus()
        {
            frmErase f = new frmErase();
            f.decMoney = 100.5m;
            f.decTMoney = 100m;
            try
            {
                f.Show();
                f.Activate();
                // Focus followed by DoEvents lets the spin editor take focus, so the key is sent
                // from inside the editor rather than from the form.
                f.spErase.Focus();
                Application.DoEvents();
                // The first F5 ticks the check box and leaves the editor at decTMoney's 100.
                KeyToFocused(f.spErase, Keys.F5);
                Assert.True(f.chkEditCheck.Checked);
                Assert.Equal(100m, f.spErase.Value);
                // A second F5 clears the check box again.
                KeyToFocused(f.spErase, Keys.F5);
                Assert.False(f.chkEditCheck.Checked);
            }
            finally { f.Dispose(); }
        }
    }
}
