/*
 * Runs frmMain's menu handlers as a click would, answers the windows and message boxes they open
 * with scripted handlers, then checks the database directly through Session.Scalar. As and Job
 * sign in before building the Ui script, and Menu builds a new frmMain for each call and disposes
 * it when the handler returns. Tests create rows with unique text or values, find them by that
 * value, take them through add, edit and delete, and check afterwards that none are left. Locked
 * closes a month only while its job runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>Shop records, messages, users, reports, account set and registration, opened as frmMain opens them.</summary>
    public class FormsTests
    {
        /// <summary>Signs the user in, then scripts the windows the menu job opens.</summary>
        static Ui As(string uid, params Action<Form>[] h) { Session.SignIn(uid); return new Ui(h); }
        /// <summary>
        /// Most tests run their script as admin; only the rights test signs in as a cashier through
        /// As.
        /// </summary>
        static Ui Job(params Action<Form>[] h) { return As("admin", h); }
        /// <summary>
        /// Each call builds a new main form, so no form state carries over between tests. The
        /// handler is called with a null sender and null event args.
        /// </summary>
        static void Menu(string handler) { using (frmMain m = new frmMain()) Ui.Call(m, handler, null, null); }

        /// <summary>Focuses the list row whose column holds the value.</summary>
        static void Focus(Form f, string grid, string col, object val)
        {
            GridView gv = Ui.Get<GridView>(f, grid);
            // LocateByValue searches from row 0 and returns a negative handle when the value is
            // absent, so the assert stops the test before an action runs on another row.
            gv.FocusedRowHandle = gv.LocateByValue(0, gv.Columns.ColumnByFieldName(col), val);
            Assert.True(gv.FocusedRowHandle >= 0);
        }

        /// <summary>Closes the month of the date for this shop while the job runs.</summary>
        static void Locked(DateTime d, Action job)
        {
            Base b = new Base();
            // The row is hard-coded to shop 0002 and the yyyyMM key, so it closes that month only
            // for that shop. The finally block removes it even when the job throws.
            b.ExecuteSQL("insert into t_StorageCheckMain (YYMM, F_ShopNum) values (@p0, '0002')", d.ToString("yyyyMM"));
            try { job(); }
            finally { b.ExecuteSQL("delete from t_StorageCheckMain where YYMM = @p0", d.ToString("yyyyMM")); }
        }

        /// <summary>Types a value into a bound editor and leaves it, so the binding takes it.</summary>
        static void Type(Form f, string name, object v)
        {
            BaseEdit e = Ui.Get<BaseEdit>(f, name);
            e.EditValue = v;
            // WriteValue pushes the value into the bound data at once, so no focus change is
            // needed.
            foreach (Binding b in e.DataBindings) b.WriteValue();
        }

        /// <summary>
        /// Returns the scalar result as text; a null or DBNull result becomes an empty string.
        /// </summary>
        static string Count(string sql, params object[] args) { return Convert.ToString(Session.Scalar(sql, args)); }

        [Fact]
        public void BuyInfoIsAddedEditedAndDeleted()
        {
            // Text built from the tick count makes the remark unique, so the row this run adds can
            // be found by it.
            string note = "成交" + DateTime.Now.Ticks, id = null, edited = null;
            // The handlers follow the windows in the order they open: the list, the new-record
            // form, the edit form, then Yes to confirm the delete.
            using (Ui ui = Job(list =>
            {
                Ui.Call(list, "NewBill");
                // The new row's ID is looked up by its unique remark. It is parsed to a decimal
                // before focusing, to match the grid's value.
                id = Count("select F_ID from t_BuyInfo where F_Remark = @p0", note);
                Focus(list, "gvList", "F_ID", decimal.Parse(id));
                // EditBill opens the edit form, which this script saves with F5 rather than an OK
                // click.
                Ui.Call(list, "EditBill");
                edited = Count("select F_Remark from t_BuyInfo where F_ID = @p0", decimal.Parse(id));
                // The row is focused again before the delete, so the delete acts on it whatever
                // the edit left focused.
                Focus(list, "gvList", "F_ID", decimal.Parse(id));
                Ui.Call(list, "DelBill");
                list.Close();
            },
            f => { Ui.Get<MemoEdit>(f, "meRemark").Text = note; Ui.Call(f, "sbOK_Click", null, null); },
            f => { Ui.Get<MemoEdit>(f, "meRemark").Text = note + "改"; Ui.Key(f, Keys.F5); },
            Ui.Yes))
            {
                Menu("navBuyInfo_LinkClicked");
                Assert.Null(ui.Error);
            }
            Assert.NotEmpty(id);
            Assert.Equal(note + "改", edited);
            // A count of zero shows that the delete removed the row from t_BuyInfo itself.
            Assert.Equal("0", Count("select count(*) from t_BuyInfo where F_ID = @p0", decimal.Parse(id)));
        }

        [Fact]
        public void BuyInfoRefusesEmptyTextAndClosedMonth()
        {
            // A date one year back, whose month Locked closes for as long as the job runs.
            DateTime past = DateTime.Today.AddYears(-1);
            Locked(past, () =>
            {
                using (Ui ui = Job(list => { Ui.Call(list, "NewBill"); list.Close(); },
                    f =>
                    {
                        // The first OK, with an empty remark, gives the first message. The second
                        // OK has text but a date in the closed month, which gives the second
                        // message.
                        Ui.Call(f, "sbOK_Click", null, null);
                        Ui.Get<MemoEdit>(f, "meRemark").Text = "上月";
                        Ui.Get<DateEdit>(f, "dtBillDate").DateTime = past;
                        Ui.Call(f, "sbOK_Click", null, null);
                        f.Close();
                    }, Ui.Ok, Ui.Ok))
                {
                    Menu("navBuyInfo_LinkClicked");
                    Assert.Null(ui.Error);
                    Assert.Equal(new[] { "请填写成交信息！", "该月已结帐，不能保存！" }, ui.Messages);
                }
            });
            // Neither refused attempt left a row behind.
            Assert.Equal("0", Count("select count(*) from t_BuyInfo where F_Remark = '上月'"));
        }

        [Fact]
        public void PayInIsAddedFetchedPrintedAndDeleted()
        {
            string id = null, money = null, fetched = null, report = null;
            string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            string[] before = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir) : new string[0];
            using (Ui ui = Job(list =>
            {
                Ui.Call(list, "NewBill");
                // The new hand-in is found as the newest row whose total is 450.
                id = Count("select max(F_Id) from t_PayInInfo where F_Money = 450");
                Focus(list, "gvList", "F_Id", decimal.Parse(id));
                Ui.Call(list, "EditBill");
                fetched = Count("select F_Money from t_PayInInfo where F_Id = @p0", decimal.Parse(id));
                Focus(list, "gvList", "F_Id", decimal.Parse(id));
                Ui.Call(list, "DelBill");
                list.Close();
            },
            f =>
            {
                // Cash 300 plus card 200, less 50 paid out, gives the 450 read from spMoney, so
                // the total follows the three inputs as they are set.
                Ui.Get<SpinEdit>(f, "spCash").EditValue = 300m;
                Ui.Get<SpinEdit>(f, "spCard").EditValue = 200m;
                Ui.Get<SpinEdit>(f, "spEditOutMoney").EditValue = 50m;
                Ui.Get<MemoEdit>(f, "meRemark").Text = "T交款";
                money = Convert.ToString(Ui.Get<SpinEdit>(f, "spMoney").EditValue);
                Ui.Call(f, "sbOK_Click", null, null);
            },
            f =>
            {
                // Fetching fills the amounts from this shop's sales, and printing writes one
                // report file under Reports.
                Ui.Call(f, "spGetData_Click", null, null);
                Ui.Call(f, "spBtnPrint_Click", null, null);
                SpinEdit card = Ui.Get<SpinEdit>(f, "spCard");
                card.EditValue = card.Value + 100;   // the total shown follows and is saved
                Ui.Call(f, "sbOK_Click", null, null);
            },
            Ui.Ok, Ui.Yes))
            {
                Menu("NavPayInInfo_LinkClicked");
                Assert.Null(ui.Error);
                Assert.Contains("操作成功！", ui.Messages);
            }
            Assert.Equal(450m, decimal.Parse(money));
            // 自动取数: the shop's takings less what other hand-ins already hold
            decimal sales = Convert.ToDecimal(Session.Scalar("select coalesce(sum(F_CashMoney),0) - coalesce(sum(F_DifMoney),0) + coalesce(sum(F_CardMoney),0) from t_Pos where left(F_BillNum,4) = '0002'"));
            // For example, with takings of 1000 and 600 held by other hand-ins, the fetch gives
            // 400, and the saved total is 500 after the extra 100 on the card. F_DifMoney is
            // subtracted from the cash.
            decimal paid = Convert.ToDecimal(Session.Scalar("select coalesce(sum(F_Cash + F_Card),0) from t_PayInInfo where F_ShopNum = '0002' and F_Id <> @p0", decimal.Parse(id)));
            Assert.Equal(sales - paid + 100, decimal.Parse(fetched));
            // Exactly one new file must appear in Reports, which is why the files already there
            // were listed before the run.
            report = System.IO.Directory.GetFiles(dir).Except(before).Single();
            Assert.Contains("frmPayInInfo", System.IO.File.ReadAllText(report));
            Assert.Equal("0", Count("select count(*) from t_PayInInfo where F_Id = @p0", decimal.Parse(id)));
        }

        [Fact]
        public void PayInRefusesZeroTotalAndClosedMonth()
        {
            DateTime past = DateTime.Today.AddYears(-1);
            Locked(past, () =>
            {
                using (Ui ui = Job(list => { Ui.Call(list, "NewBill"); list.Close(); },
                    f =>
                    {
                        // Saving with nothing entered gives the zero-total message; a cash amount
                        // with a date in the closed month gives the closed-month message.
                        Ui.Call(f, "sbOK_Click", null, null);
                        Ui.Get<SpinEdit>(f, "spCash").EditValue = 100m;
                        Ui.Get<DateEdit>(f, "dtBillDate").DateTime = past;
                        Ui.Call(f, "sbOK_Click", null, null);
                        f.Close();
                    }, Ui.Ok, Ui.Ok))
                {
                    Menu("NavPayInInfo_LinkClicked");
                    Assert.Null(ui.Error);
                    Assert.Equal(new[] { "总金额不能为0！", "该月已结帐，不能保存！" }, ui.Messages);
                }
            });
        }

        [Fact]
        public void MessageIsWrittenForChosenShopsEditedAndDeleted()
        {
            // Text built from the tick count makes the message unique, so the row this run adds
            // can be found by it.
            string text = "通知" + DateTime.Now.Ticks, id = null, shops = null, edited = null;
            // The handlers follow the windows in order: the list, the new-message form, the shop
            // picker it opens, the OK after saving, the edit form, its OK, and the delete
            // confirmation.
            using (Ui ui = Job(list =>
            {
                Ui.Call(list, "NewBill");
                id = Count("select F_MessageNum from t_Message where F_Message = @p0", text);
                shops = Count("select string_agg(F_ShopNum, ',' order by F_ShopNum) from t_MessageDetail where F_MessageNum = @p0", decimal.Parse(id));
                Focus(list, "gvList", "F_MessageNum", decimal.Parse(id));
                Ui.Call(list, "EditBill");
                edited = Count("select F_MainPoint from t_Message where F_MessageNum = @p0", decimal.Parse(id));
                Focus(list, "gvList", "F_MessageNum", decimal.Parse(id));
                Ui.Call(list, "DelBill");
                list.Close();
            },
            f =>
            {
                Ui.Get<TextEdit>(f, "txtMain").Text = "主题";
                Ui.Get<MemoEdit>(f, "txtMessage").Text = text;
                Ui.Get<DateTimePicker>(f, "dtMsgDate").Value = DateTime.Now;   // listed though later than midnight
                Ui.Call(f, "btnGetShops_Click", null, null);
                // F2 saves the message after the picker has closed.
                Ui.Key(f, Keys.F2);
            },
            s =>
            {
                CheckedListBoxControl ck = ((frmSelShop)s).ckShop;
                Ui.Get<CheckEdit>(s, "ckSelectAll").Checked = true;
                Ui.Get<ComboBox>(s, "comBoxShopType").SelectedIndex = 1;   // select-all holds for the new list
                Assert.True(ck.ItemCount > 0 && ck.CheckedItems.Count == ck.ItemCount);
                Ui.Get<ComboBox>(s, "comBoxShopType").SelectedIndex = 0;
                // Only shops 0002 and 0003 stay ticked; each item's value is checked as a
                // substring of that pair.
                for (int i = 0; i < ck.ItemCount; i++)
                    ck.SetItemChecked(i, "0002,0003".Contains(ck.GetItemValue(i).ToString()));
                Ui.Call(s, "sbOK_Click", null, null);
            },
            Ui.Ok,
            f => { Ui.Get<TextEdit>(f, "txtMain").Text = "主题改"; Ui.Call(f, "btnOK_Click", null, null); },
            Ui.Ok, Ui.Yes))
            {
                Menu("linkMessage_OpenLink");
                Assert.Null(ui.Error);
            }
            // string_agg ordered by shop number gives 0002,0003, so only the two ticked shops got
            // detail rows.
            Assert.Equal("0002,0003", shops);
            Assert.Equal("主题改", edited);
            // The summed counts show that the delete removed the message and its per-shop rows
            // together.
            Assert.Equal("0", Count("select (select count(*) from t_Message where F_MessageNum = @p0) + (select count(*) from t_MessageDetail where F_MessageNum = @p0)", decimal.Parse(id)));
        }

        [Fact]
        public void MessageRefusesEmptyTextNoShopsAndPastDate()
        {
            using (Ui ui = Job(list => { Ui.Call(list, "NewBill"); list.Close(); },
                f =>
                {
                    // Three refusals in turn: no text, then text with no shops chosen, then a date
                    // before today.
                    Ui.Call(f, "btnOK_Click", null, null);
                    Ui.Get<MemoEdit>(f, "txtMessage").Text = "x";
                    Ui.Call(f, "btnOK_Click", null, null);
                    Ui.Get<DateTimePicker>(f, "dtMsgDate").Value = DateTime.Today.AddDays(-1);
                    Ui.Call(f, "btnOK_Click", null, null);
                    f.Close();
                }, Ui.Ok, Ui.Ok, Ui.Ok))
            {
                Menu("linkMessage_OpenLink");
                Assert.Null(ui.Error);
                Assert.Equal(new[] { "请先填写消息内容！", "请先选择目的店铺！", "消息日期不能小于当天日期，且失效日期必须大于消息日期！" }, ui.Messages);
            }
        }

        [Fact]
        public void NoticesOfTheShopAreShown()
        {
            Session.SignIn();
            // The notice window is still open after Menu returns, so it is taken from OpenForms;
            // Last picks the newest one.
            Menu("SelectClick");
            Form f = Application.OpenForms.OfType<frmMsgShow>().Last();
            try { Assert.Contains("盘点安排", Ui.Get<MemoEdit>(f, "meNotify").Text); }
            finally { f.Dispose(); }
        }

        [Fact]
        public void MessageRefreshIsSetInSetIni()
        {
            string ini = SysVar.sPath + "Set.INI";
            // Both the INI values and the static fields are saved first so the finally block can
            // restore them; the form changes both.
            string open = SysVar.IniReadValue("System", "OpenRefresh", ini), time = SysVar.IniReadValue("System", "RefreshTime", ini);
            bool bOpen = SysVar.bOpenRefresh; int iTime = SysVar.iRefreshTime;
            try
            {
                using (Ui ui = Job(f =>
                {
                    Ui.Get<CheckEdit>(f, "chkEditOpen").Checked = true;
                    Ui.Get<SpinEdit>(f, "spEditTime").EditValue = 45;
                    Ui.Call(f, "btnOk_Click", null, null);
                }))
                {
                    Menu("LinkEditRefersh_OpenLink");
                    Assert.Null(ui.Error);
                }
                // A ticked box is written as 1 and the spin value as text, and the static
                // iRefreshTime takes the new value at once.
                Assert.Equal("1", SysVar.IniReadValue("System", "OpenRefresh", ini));
                Assert.Equal("45", SysVar.IniReadValue("System", "RefreshTime", ini));
                Assert.Equal(45, SysVar.iRefreshTime);
            }
            finally
            {
                SysVar.IniWriteValue("System", "OpenRefresh", open, ini);
                SysVar.IniWriteValue("System", "RefreshTime", time, ini);
                SysVar.bOpenRefresh = bOpen; SysVar.iRefreshTime = iTime;
            }
        }

        [Fact]
        public void UserIsAddedGivenShopsRenamedNewPasswordSignsInAndDeleted()
        {
            string uid = null, name = null, shops = null, psw = null;
            // The handlers follow the windows in order: the user list, the new-user form, the OK
            // after saving, the shop form that follows, the password form, its OK, then the rename
            // form.
            using (Ui ui = Job(u =>
            {
                Ui.Call(u, "spBtnAdd_Click", null, null);
                // The new user's code is found by the unique name typed below.
                uid = Count("select F_UID from t_PosUser where F_Name = 'T新用户'");
                shops = Count("select string_agg(F_ShopNum, ',') from t_PosUserShop where F_UID = @p0", uid);
                Focus(u, "GVUser", "F_UID", uid);
                Ui.Call(u, "spBtnPsw_Click", null, null);
                psw = Count("select F_Psw from t_PosUser where F_UID = @p0", uid);
                Ui.Call(u, "spBtnEdit_Click", null, null);   // keeps the new password
                name = Count("select F_Name from t_PosUser where F_UID = @p0", uid);
                u.Close();
            },
            f =>
            {
                Type(f, "txtEdUserName", "T新用户");
                // The group is typed by its name into the bound lookup.
                Type(f, "LupEdGroup", "收银员");
                Ui.Call(f, "smpBtnOK_Click", null, null);
            },
            Ui.Ok,
            s =>
            {
                // Shop 0002 is focused, then added, so the new user is assigned that one shop.
                Focus(s, "GVUserShop", "F_ShopNum", "0002");
                Ui.Call(s, "spBtnAdd_Click", null, null);
                Ui.Call(s, "smpBtnOK_Click", null, null);
            },
            f =>
            {
                Ui.Get<TextEdit>(f, "txtOldPsw").Text = "123";
                Ui.Get<TextEdit>(f, "txtNewPsw").Text = "456";
                Ui.Get<TextEdit>(f, "txtCheckPsw").Text = "456";
                Ui.Call(f, "sbOK_Click", null, null);
            }, Ui.Ok,
            f => { Type(f, "txtEdUserName", "T改名"); Ui.Call(f, "smpBtnOK_Click", null, null); }))
            {
                Menu("barUserManage_ItemClick");
                Assert.Null(ui.Error);
            }
            try
            {
                Assert.Equal("0002", shops);
                Assert.Equal("T改名", name);
                // The stored password is 28 characters long, not the three characters typed, so it
                // is not stored as typed. Signing in with 456 below proves it still matches.
                Assert.Equal(28, psw.Length);
                // Signing in with the new password must succeed; the finally block returns to the
                // default sign-in whatever happens.
                Session.SignIn(uid, "456");
            }
            finally { Session.SignIn(); }
            // A second run, back as admin, deletes the user after the Yes answer.
            using (Ui ui = Job(u => { Focus(u, "GVUser", "F_UID", uid); Ui.Call(u, "spBtnDel_Click", null, null); u.Close(); }, Ui.Yes))
                Menu("barUserManage_ItemClick");
            Assert.Equal("0", Count("select count(*) from t_PosUser where F_UID = @p0", uid));
        }

        [Fact]
        public void UserFormsRefuseCashierEmptyFieldsAndWrongPassword()
        {
            try
            {
                // Cashier 1001 lacks the user-list right, so the menu answers with the no-right
                // message and frmUser never opens.
                using (Ui ui = As("1001", Ui.Ok))
                {
                    Menu("barUserManage_ItemClick");
                    Assert.Equal(new[] { "你没有此功能权限！" }, ui.Messages);
                    Assert.DoesNotContain("frmUser", ui.Windows);
                }
                // with the list's right (F18) alone: shop assignment needs the edit right too
                new Base().ExecuteSQL("update t_PosRight set F18 = true where F_Group = '收银员'");
                // With F18 granted to the cashier group the list opens, but the shop-assignment
                // button is still refused and its form never opens.
                using (Ui ui = As("1001", u => { Focus(u, "GVUser", "F_UID", "1001"); Ui.Call(u, "spBtnSetShop_Click", null, null); u.Close(); }, Ui.Ok))
                {
                    Menu("barUserManage_ItemClick");
                    Assert.Equal(new[] { "你没有此功能权限！" }, ui.Messages);
                    Assert.DoesNotContain("frmSetShop", ui.Windows);
                }
            }
            finally
            {
                // Removes the F18 grant and returns to the default sign-in, even if an assert
                // failed.
                new Base().ExecuteSQL("update t_PosRight set F18 = false where F_Group = '收银员'");
                Session.SignIn();
            }
            using (Ui ui = Job(u =>
            {
                Ui.Call(u, "spBtnAdd_Click", null, null);
                Focus(u, "GVUser", "F_UID", "1001");
                Ui.Call(u, "spBtnPsw_Click", null, null);
                u.Close();
            },
            f =>
            {
                // Each OK press fills one more field: first the code is empty, then the name, then
                // the group, which gives the three messages in that order.
                Ui.Get<TextEdit>(f, "txtEdUserNum").Text = "";
                Ui.Call(f, "smpBtnOK_Click", null, null);
                Ui.Get<TextEdit>(f, "txtEdUserNum").Text = "T9";
                Ui.Call(f, "smpBtnOK_Click", null, null);
                Ui.Get<TextEdit>(f, "txtEdUserName").Text = "T9";
                Ui.Call(f, "smpBtnOK_Click", null, null);
                f.Close();
            }, Ui.Ok, Ui.Ok, Ui.Ok,
            f =>
            {
                // The new and check passwords differ first; once they match, the wrong old
                // password is caught, so the match is checked before the old password.
                Ui.Get<TextEdit>(f, "txtOldPsw").Text = "999";
                Ui.Get<TextEdit>(f, "txtNewPsw").Text = "1";
                Ui.Get<TextEdit>(f, "txtCheckPsw").Text = "2";
                Ui.Call(f, "sbOK_Click", null, null);
                Ui.Get<TextEdit>(f, "txtCheckPsw").Text = "1";
                Ui.Call(f, "sbOK_Click", null, null);
                f.Close();
            }, Ui.Ok, Ui.Ok))
            {
                Menu("barUserManage_ItemClick");
                Assert.Null(ui.Error);
                Assert.Equal(new[] { "用户代码不能够为空！", "用户名称不能够为空！", "所属组不能够为空！", "校验密码错误！", "原密码错误！" }, ui.Messages);
            }
            // None of the refused attempts saved user T9.
            Assert.Equal("0", Count("select count(*) from t_PosUser where F_UID = 'T9'"));
        }

        [Fact]
        public void DayReportShowsTodaysSales()
        {
            decimal qty = -1;
            using (Ui ui = Job(f =>
            {
                // Switching to the second period and back makes the form query the default period
                // again.
                Ui.Get<uDateControl.uDate>(f, "ucDate").DateList.SelectedIndex = 1;
                Ui.Get<uDateControl.uDate>(f, "ucDate").DateList.SelectedIndex = 0;
                // Sums F_Qty over every row of the bound DataView.
                qty = ((DataView)Ui.Get<DevExpress.XtraGrid.GridControl>(f, "gcReport").DataSource).Cast<DataRowView>().Sum(r => Convert.ToDecimal(r["F_Qty"]));
                f.Close();
            }))
            {
                Menu("NavDayReport_LinkClicked");
                Assert.Null(ui.Error);
            }
            // The expected total comes from today's bills of shop 0002. Requiring it to be above
            // zero stops two empty totals from passing the equality.
            decimal want = Convert.ToDecimal(Session.Scalar("select sum(d.F_Qty) from t_Pos a join t_PosDetail d on a.F_BillNum = d.F_BillNum where left(a.F_BillNum,4) = '0002' and a.F_BillDate >= current_date"));
            Assert.True(want > 0);
            Assert.Equal(want, qty);
        }

        [Fact]
        public void AccountSetHiddenListIsToggledByCtrlShiftF5()
        {
            Base b = new Base();
            // Inserts a hidden account set; its last column is false, which keeps it out of the
            // default list.
            b.ExecuteSQL("insert into t_FZAccount values ('T99', '隐藏帐套', 'POSDB', false)");
            try
            {
                using (frmAccount f = new frmAccount())
                {
                    f.Show();
                    GridView gv = Ui.Get<GridView>(f, "gvMain");
                    // The set is not listed at first. Ctrl+Shift+F5 brings it into the list, and
                    // pressing the keys again hides it.
                    Assert.True(0 > gv.LocateByValue(0, gv.Columns.ColumnByFieldName("FID"), "T99"));
                    Ui.Key(f, Keys.F5 | Keys.Control | Keys.Shift);
                    Assert.True(gv.LocateByValue(0, gv.Columns.ColumnByFieldName("FID"), "T99") >= 0);
                    Ui.Key(f, Keys.F5 | Keys.Control | Keys.Shift);
                    Assert.True(0 > gv.LocateByValue(0, gv.Columns.ColumnByFieldName("FID"), "T99"));
                }
            }
            finally { b.ExecuteSQL("delete from t_FZAccount where FID = 'T99'"); }
        }

        [Fact]
        public void RegistrationRefusesAWrongKey()
        {
            using (Ui ui = Job(about => { Ui.Call(about, "sbReg_Click", null, null); about.Close(); },
                f =>
                {
                    // The machine code is already filled in when the form opens.
                    Assert.NotEmpty(Ui.Get<TextEdit>(f, "txtEdMachineCode").Text);
                    Ui.Get<TextEdit>(f, "txtEdRegKey").Text = "1234567890";
                    // The ten-digit key is refused with a single message, and the window list
                    // records that frmSysReg was opened.
                    Ui.Call(f, "btnReg_Click", null, null);
                    f.Close();
                }, Ui.Ok))
            {
                Menu("navAbout_LinkClicked");
                Assert.Null(ui.Error);
                Assert.Equal(new[] { "注册码不合法！" }, ui.Messages);
                Assert.Contains("frmSysReg", ui.Windows);
            }
        }
    }
}
