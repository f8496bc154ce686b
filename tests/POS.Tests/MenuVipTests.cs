/*
 * Exercises the member-card, attendance, report and master-data screens by calling frmMain's menu
 * handlers by name, giving each window that opens a scripted action through Ui, then checking the
 * message boxes shown and the rows written. Menu builds a fresh main window for each call and
 * fails on a recorded Ui error. Rows walks a form's control tree to count the rows of its first
 * grid. NewCard inserts a member card with a number of its own, so tests never share a card. Tests
 * that change Set.INI, t_PosParm, an employee's clock password or shop data put the old values
 * back in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>Member cards, attendance, reports and master data, each opened through frmMain's menu handler.</summary>
    public class MenuVipTests
    {
        /// <summary>Calls menu handler on a new main window; the windows it opens get script.</summary>
        static Ui Menu(string handler, params Action<Form>[] script)
        {
            // The main window and the Ui are both disposed on return, so callers only read what
            // the returned Ui recorded.
            using (frmMain m = Session.Main())
            using (Ui ui = new Ui(script))
            {
                // The handler gets null sender and arguments. The scripts line up, in order, with
                // the windows and message boxes it opens; GenVip below passes its form script,
                // then Ui.Yes for the confirm box, then Ui.Ok for the result box.
                Ui.Call(m, handler, null, null);
                // A recorded Ui.Error fails the test here, so no caller has to check it before
                // asserting on messages.
                Assert.Null(ui.Error);
                return ui;
            }
        }

        /// <summary>
        /// Depth-first search that returns the row count of the first GridControl met, or -1 if the
        /// tree has none. A DataTable source is counted by its rows; any other source must cast to
        /// ICollection, as a DataView does.
        /// </summary>
        static int Rows(Control c)
        {
            foreach (Control x in c.Controls)
            {
                if (x is DevExpress.XtraGrid.GridControl g)
                    return g.DataSource is DataTable t ? t.Rows.Count : ((ICollection)g.DataSource).Count;
                // A grid with zero rows returns 0, and 0 >= 0 ends the search, so an empty grid is
                // reported as 0 rather than skipped.
                int n = Rows(x);
                if (n >= 0) return n;
            }
            return -1;
        }

        static object Val(string sql, params object[] args) { return Session.Scalar(sql, args); }
        /// <summary>
        /// Converts the single scalar value; callers use it for counts, points and money columns.
        /// </summary>
        static decimal Num(string sql, params object[] args) { return Convert.ToDecimal(Val(sql, args)); }
        static T G<T>(Form f, string name) { return Ui.Get<T>(f, name); }
        /// <summary>
        /// Presses a form's button by handler name, btOK_Click unless another is given.
        /// </summary>
        static void Ok(Form f, string handler = "btOK_Click") { Ui.Call(f, handler, null, null); }

        /// <summary>
        /// Counter appended to card numbers so that two cards made in the same millisecond still
        /// differ.
        /// </summary>
        static int seq;
        /// <summary>A card of its own for a test (type, points, issue date; null: now).</summary>
        static string NewCard(decimal cent, string type = "01", DateTime? begin = null, decimal money = 0)
        {
            // For example, the second card made at 14:30:15.123 gets "T" + "143015123" + "2" =
            // "T1430151232".
            string num = "T" + DateTime.Now.ToString("HHmmssfff") + (++seq);
            // Inserts an active card (F_Flag 1) issued by shop 0002, with the given points and
            // balance. coalesce puts the server's getdate() in F_BeginDate when no date is passed.
            // The test treats 0 from ExecuteSQL as success.
            Assert.Equal(0, new Base().ExecuteSQL("insert into t_VIPClient (F_VIPNum,F_VIPName,F_VIPTypeNum,F_BeginDate,F_Flag,F_SendShop,F_Cent,F_VIPMoney,F_Money) values ("
                + "@p0,'测试',@p1,coalesce(@p2,getdate()),1,'0002',@p3,@p4,0)", num, type, begin, cent, money));
            return num;
        }

        /// <summary>
        /// Every handler must open its screen without any message box and show at least one row of
        /// demo data.
        /// </summary>
        [Theory]
        [InlineData("navVIPFillRecord_LinkClicked")]       // 充值卡报表
        [InlineData("navEmpInfo_LinkClicked")]        // 员工提成报表
        [InlineData("navBuyInfoRpt_LinkClicked")]       // 成交指数分析
        [InlineData("navPayInInfoReport_LinkClicked")]
        [InlineData("navPosDateEndSms_LinkClicked")]
        [InlineData("navcbSell_LinkClicked")]
        [InlineData("navStorageSum_LinkClicked")]     // 日进销存
        [InlineData("navDayInOut_LinkClicked")]       // 区域日进销存
        [InlineData("navStoreReport_LinkClicked")]    // 货品库存报表
        [InlineData("NavStorageInfo_LinkClicked")]    // 库存查询
        [InlineData("navStoreInOut_LinkClicked")]     // 仓库流水帐
        [InlineData("navReliefReport_LinkClicked")]
        [InlineData("navPromSaleReport_LinkClicked")]       // 货品促销情况表
        [InlineData("navStockRptAge_LinkClicked")]
        [InlineData("navTargetAnly_LinkClicked")]
        [InlineData("navPosDelete_LinkClicked")]      // 前台作废单
        [InlineData("navZeroStore_LinkClicked")]
        [InlineData("nvGoodsAnalyseEx_LinkClicked")]
        [InlineData("barMatchClient_ItemClick")]
        [InlineData("barShop_ItemClick")]
        [InlineData("barBtnItmFlag_ItemClick")]
        [InlineData("barGroupManage_ItemClick")]
        [InlineData("barStorage_ItemClick")]
        [InlineData("btnDepartment_ItemClick")]
        [InlineData("btnEmployee_ItemClick")]
        public void ReportOrListShowsTheDemoRows(string handler)
        {
            int rows = -1;
            Ui ui = Menu(handler, f =>
            {
                // Only screens that have a ucDate control get item 4 of its list, the range the
                // inline comment names, before counting. Other screens are counted as they open.
                uDateControl.uDate d = f.Controls.Find("ucDate", true).OfType<uDateControl.uDate>().FirstOrDefault();
                if (d != null) d.DateList.SelectedIndex = 4;   // 最近一月
                // The count is taken inside the script because the form is closed straight after
                // and is gone once Menu returns.
                rows = Rows(f);
                f.Close();
            });
            Assert.Empty(ui.Messages);
            Assert.True(rows > 0, handler + " rows: " + rows);
        }

        [Fact]
        public void ProfitLossIsTakingsLessCost()
        {
            DataView dv = null;
            Menu("navProfitLoss_LinkClicked", f => { dv = (DataView)G<DevExpress.XtraGrid.GridControl>(f, "gcReport").DataSource; f.Close(); });
            Assert.NotEmpty(dv);
            // F_Profit must equal F_Money minus F_CostMoney on every row. Assert.NotEmpty above
            // keeps this loop from passing with no rows.
            foreach (DataRowView r in dv)   // a sale whose goods have no cost price counts at cost 0
                Assert.Equal(Convert.ToDecimal(r["F_Money"]) - Convert.ToDecimal(r["F_CostMoney"]), Convert.ToDecimal(r["F_Profit"]));
        }

        [Fact]
        public void MemberRemindersListTheMembersStandByCounts()
        {
            // Reads the two INI values first so the finally block can write them back.
            string ini = SysVar.sPath + "Set.INI", cent = SysVar.IniReadValue("Database", "VIPCent", ini), awoke = SysVar.IniReadValue("Database", "VIPCentAwoke", ini);
            // 6000 points is above both limits tried below, so the points reminder has at least
            // this member each time.
            NewCard(6000);
            try
            {
                // Each limit gets a new main window, so StandBy reads the value just written to
                // Set.INI.
                foreach (string limit in new[] { "5000", "1000" })
                {
                    SysVar.IniWriteValue("Database", "VIPCent", limit, ini);
                    SysVar.IniWriteValue("Database", "VIPCentAwoke", "1", ini);
                    using (frmMain m = Session.Main())
                    {
                        m.StandBy();
                        string[] items = G<ImageListBoxControl>(m, "lbStandBy").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                        foreach (var r in new[] { new[] { "nvVIPInfoQuery_LinkClicked", "会员即将到期" }, new[] { "navBirthdayReminder_LinkClicked", "会员即将生日" },
                            new[] { "navBarVipCentQuery_LinkClicked", "会员积分达到" + limit } })
                        {
                            // Each reminder is found in lbStandBy by its text, then its menu
                            // handler is run and the grid's row count must appear in that text.
                            // For example, 12 rows require "你有12个" in the item.
                            string item = items.FirstOrDefault(s => s.Contains(r[1]));
                            Assert.True(item != null, r[1] + " not in " + string.Join("|", items));
                            int rows = -1;
                            using (Ui ui = new Ui(f => { rows = Rows(f); f.Close(); }))
                                Ui.Call(m, r[0], null, null);
                            Assert.Contains("你有" + rows + "个", item);
                        }
                    }
                }
                // points reminders are switched off by VIPCentAwoke=0: no reminder, and the menu refuses
                SysVar.IniWriteValue("Database", "VIPCentAwoke", "0", ini);
                // A fresh main window again, so StandBy sees VIPCentAwoke=0.
                using (frmMain m = Session.Main())
                {
                    m.StandBy();
                    Assert.DoesNotContain(G<ImageListBoxControl>(m, "lbStandBy").Items.Cast<object>(), o => o.ToString().Contains("积分"));
                }
                // Ui.Ok answers the refusal box. Its text is the one message allowed.
                Ui u = Menu("navBarVipCentQuery_LinkClicked", Ui.Ok);
                Assert.Equal(new[] { "你没有此功能权限！" }, u.Messages);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the INI as it was.
                SysVar.IniWriteValue("Database", "VIPCent", cent, ini);
                SysVar.IniWriteValue("Database", "VIPCentAwoke", awoke, ini);
            }
        }

        [Fact]
        public void VipInfoIssuesACardAndRefusesEmptyOrTakenNumbers()
        {
            // The time of day to the millisecond keeps the new card number from clashing with
            // earlier runs.
            string num = "V" + DateTime.Now.ToString("HHmmssfff");
            Ui ui = Menu("navSendCard_LinkClicked", f =>
            {
                // Save with nothing filled in gives the first message. The number 8000001 is a
                // card that already exists, which gives the second.
                Ok(f, "btSave_Click");                                   // empty
                G<TextEdit>(f, "txtVIPNum").Text = "8000001";
                G<TextEdit>(f, "txtName").Text = "新会员";
                G<LookUpEdit>(f, "luType").EditValue = "02";
                Ok(f, "btSave_Click");                                   // taken
                G<TextEdit>(f, "txtVIPNum").Text = num;
                G<TextEdit>(f, "txtTel").Text = "13911112222";
                Ok(f, "btSave_Click");
                f.Close();
            });
            Assert.Equal(new[] { "卡号、姓名和卡类型不能为空！", "卡号【8000001】已存在！", "会员【新会员】发卡成功！" }, ui.Messages);
            // Name, type, phone, flag and issuing shop are joined into one string so a single
            // query checks the whole saved row.
            Assert.Equal("新会员|02|13911112222|1|0002", Val("select F_VIPName+'|'+F_VIPTypeNum+'|'+F_Tel+'|'+cast(F_Flag as varchar)+'|'+F_SendShop from t_VIPClient where F_VIPNum=@p0", num));
        }

        [Fact]
        public void GenVipMakesARunOfCardsOnce()
        {
            // The prefix is unique per run, so the three generated numbers are new.
            string pre = "G" + DateTime.Now.ToString("HHmmssfff");
            Action<Form> run = f =>
            {
                G<TextEdit>(f, "txtPrefix").Text = pre;
                // Start 8, length 2 and count 3 give the serials 08, 09 and 10, zero-padded to two
                // digits. The confirm text checked below names pre+"08" to pre+"10".
                G<SpinEdit>(f, "spStart").Value = 8;
                G<SpinEdit>(f, "spLen").Value = 2;
                G<SpinEdit>(f, "spCount").Value = 3;
                G<LookUpEdit>(f, "luType").EditValue = "01";
                Ok(f);
            };
            Ui ui = Menu("navGenVip_LinkClicked", f => { run(f); f.Close(); }, Ui.Yes, Ui.Ok);
            Assert.Equal(new[] { "确定制作卡号" + pre + "08至" + pre + "10共3张卡吗？", "成功制卡3张！" }, ui.Messages);
            Assert.Equal(3, Convert.ToInt32(Val("select count(*) from t_VIPClient where F_VIPTypeNum='01' and F_Flag=1 and F_VIPNum in (@p0,@p1,@p2)", pre + "08", pre + "09", pre + "10")));
            // the same run again, a run past its digits, no type
            ui = Menu("navGenVip_LinkClicked", f =>
            {
                // The second window first repeats the run, which meets the existing pre+"08".
                // Start 98 with count 3 reaches 100, which needs three digits and is refused. Then
                // the type is cleared.
                run(f);
                G<SpinEdit>(f, "spStart").Value = 98;
                Ok(f);
                G<LookUpEdit>(f, "luType").EditValue = null;
                Ok(f);
                f.Close();
            });
            Assert.Equal(new[] { "卡号【" + pre + "08】已存在！", "流水号超出位数！", "请选择卡类型！" }, ui.Messages);
        }

        /// <summary>
        /// Builds a script that types the card number, runs set and presses OK. set runs after the
        /// number is typed, so it can change any field before the press.
        /// </summary>
        static Action<Form> Card(string num, Action<Form> set)
        {
            return f => { G<TextEdit>(f, "txtVIPNum").Text = num; set(f); Ok(f); };
        }

        [Fact]
        public void ChangeCardMovesTheMemberToANewNumber()
        {
            // The new number is the old one plus "N", so it is free because the old one is.
            string old = NewCard(10), nw = old + "N";
            Ui ui = Menu("navChangeCard_LinkClicked", f =>
            {
                // Each step's message comes in order: unknown card, no new number, a taken new
                // number (8000001), then the move.
                Card("X" + old, g => { })(f);                                               // unknown card
                Card(old, g => { })(f);                                                      // no new number
                Card(old, g => G<TextEdit>(g, "txtNewNum").Text = "8000001")(f);           // taken
                Card(old, g => G<TextEdit>(g, "txtNewNum").Text = nw)(f);
                f.Close();
            });
            Assert.Equal(new[] { "卡号【X" + old + "】不存在！", "请输入新卡号！", "新卡号【8000001】已存在！", "会员【测试】已换为新卡【" + nw + "】！" }, ui.Messages);
            // The old number must be gone and its 10 points must be on the new number.
            Assert.Equal(0, Convert.ToInt32(Val("select count(*) from t_VIPClient where F_VIPNum=@p0", old)));
            Assert.Equal(10m, Num("select F_Cent from t_VIPClient where F_VIPNum=@p0", nw));
        }

        [Fact]
        public void ChangeCardStatusStopsACard()
        {
            string num = NewCard(0);
            Ui ui = Menu("navChangeStatus_LinkClicked", f =>
            {
                // A new card has F_Flag 1, so OK with the status unchanged is refused. Index 1 of
                // cbFlag stops the card, which leaves F_Flag 0.
                Card(num, g => { })(f);                                                      // already 正常
                Card(num, g => G<ComboBoxEdit>(g, "cbFlag").SelectedIndex = 1)(f);
                f.Close();
            });
            Assert.Equal(new[] { "该卡已是正常状态！", "卡【" + num + "】已改为停用！" }, ui.Messages);
            Assert.Equal(0, Convert.ToInt32(Val("select F_Flag from t_VIPClient where F_VIPNum=@p0", num)));
        }

        [Fact]
        public void ChangeCardTypeGivesAnotherType()
        {
            string num = NewCard(0);
            Ui ui = Menu("navChangeType_LinkClicked", f =>
            {
                // NewCard's default type is "01", so choosing "01" is refused as the same type and
                // only "02" changes it.
                Card(num, g => { })(f);                                                      // none chosen
                Card(num, g => G<LookUpEdit>(g, "luType").EditValue = "01")(f);            // same type
                Card(num, g => G<LookUpEdit>(g, "luType").EditValue = "02")(f);
                f.Close();
            });
            Assert.Equal(new[] { "请选择新类型！", "该卡已是此类型！", "卡【" + num + "】已改为金卡！" }, ui.Messages);
            Assert.Equal("02", Val("select F_VIPTypeNum from t_VIPClient where F_VIPNum=@p0", num));
        }

        [Fact]
        public void ChangeCardCentExchangesPointsByTheParameter()
        {
            string num = NewCard(1000), stopped = NewCard(500);
            // This second card is stopped so the exchange can be refused on it.
            new Base().ExecuteSQL("update t_VIPClient set F_Flag=0 where F_VIPNum=@p0", stopped);
            Ui ui = Menu("navChangeCent_LinkClicked", f =>
            {
                Assert.Equal("frmChangeCardCent", f.Name);
                // In order: the stopped card is refused, 0 points is refused, 1001 exceeds the
                // 1000 held, and 300 leaves 1000 - 300 = 700.
                Card(stopped, g => G<SpinEdit>(g, "spCent").Value = 10)(f);
                Card(num, g => G<SpinEdit>(g, "spCent").Value = 0)(f);
                Card(num, g => G<SpinEdit>(g, "spCent").Value = 1001)(f);
                Card(num, g => { G<SpinEdit>(g, "spCent").Value = 300; G<TextEdit>(g, "txtRemark").Text = "换购"; })(f);
                f.Close();
            });
            Assert.Equal(new[] { "该卡已停用，不能兑换积分！", "兑换积分必须大于0！", "积分不足！现有积分1000", "会员【测试】兑换积分300，剩余积分700！" }, ui.Messages);
            Assert.Equal(700m, Num("select F_Cent from t_VIPClient where F_VIPNum=@p0", num));
            // The exchange is recorded in t_VIPCent as -300, and its remark joins the fixed text
            // with the remark typed.
            Assert.Equal("-300.00|积分兑换 换购", Val("select cast(F_Cent as varchar)+'|'+F_Remark from t_VIPCent where F_VIPNum=@p0", num));
            // F_ChageCardCent on: the exchange names the goods category
            object tp = Val("select min(F_TypeParentNum) from t_TypeParent"), tpName = Val("select F_TypeParentName from t_TypeParent where F_TypeParentNum=@p0", tp);
            // With F_ChageCardCent=1 the same menu opens frmChangeCardCentOfTypeParent instead, as
            // the form-name assertions show. The finally block sets the flag back to 0.
            new Base().ExecuteSQL("update t_PosParm set F_ChageCardCent=1");
            try
            {
                ui = Menu("navChangeCent_LinkClicked", f =>
                {
                    Assert.Equal("frmChangeCardCentOfTypeParent", f.Name);
                    // Without a category the exchange is refused. Card does not clear spCent, so
                    // the second OK takes the same 100 points: 700 - 100 = 600.
                    Card(num, g => G<SpinEdit>(g, "spCent").Value = 100)(f);
                    Card(num, g => G<LookUpEdit>(g, "luTypeParent").EditValue = tp)(f);
                    f.Close();
                });
            }
            finally { new Base().ExecuteSQL("update t_PosParm set F_ChageCardCent=0"); }
            Assert.Equal("请选择兑换大类！", ui.Messages[0]);
            Assert.Equal(600m, Num("select F_Cent from t_VIPClient where F_VIPNum=@p0", num));
            Assert.Equal("积分兑换(" + tpName + ")", Val("select F_Remark from t_VIPCent where F_VIPNum=@p0 and F_Cent=-100", num));
        }

        [Fact]
        public void ChangeVipTypeCentTakesPointsOffATypeForAPeriod()
        {
            // cards of their own, issued on a past day no other card has
            DateTime day = new DateTime(1990, 1, 1);
            // Starts at 1990-01-01 and moves in 3-day steps until a day has no issued card, so the
            // period below holds only the cards made here.
            while (Num("select count(*) from t_VIPClient where F_BeginDate >= @p0 and F_BeginDate < @p1", day, day.AddDays(1)) > 0)
                day = day.AddDays(3);
            // 10:00 on that day. The test relies on a period that both starts and ends on that day
            // including it. The third card at day+2 lies outside it.
            DateTime d = day.AddHours(10);
            string a = NewCard(500, "03", d), b = NewCard(100, "03", d), other = NewCard(500, "03", day.AddDays(2));
            Action<Form> set = f =>
            {
                G<LookUpEdit>(f, "luType").EditValue = "03";
                G<DateEdit>(f, "dtStart").DateTime = day;
                G<DateEdit>(f, "dtEnd").DateTime = day;
            };
            Ui ui = Menu("navChangeVipTypeCent_LinkClicked", f =>
            {
                set(f);
                // An end date before the start finds nobody, which gives the first message.
                G<DateEdit>(f, "dtEnd").DateTime = day.AddDays(-1);
                Ok(f);                                                   // nobody in the period
                set(f);
                // Taking 300 leaves a at 500 - 300 = 200 and b at 0 from 100, not -200. t_VIPCent
                // records only what was taken: -300 - 100 = -400, and other keeps 500.
                G<SpinEdit>(f, "spCent").Value = 300;
                Ok(f);
                f.Close();
            }, Ui.Ok, Ui.Yes, Ui.Ok);
            Assert.Equal(new[] { "没有符合条件的会员！", "共2个会员，确定冲减积分吗？", "已冲减2个会员的积分！" }, ui.Messages);
            Assert.Equal(new[] { 200m, 0m, 500m }, new[] { a, b, other }.Select(n => Num("select F_Cent from t_VIPClient where F_VIPNum=@p0", n)));
            Assert.Equal(-400m, Num("select sum(F_Cent) from t_VIPCent where F_VIPNum in (@p0,@p1,@p2)", a, b, other));
        }

        [Fact]
        public void VipFillMoneyTopsUpAndRecordsIt()
        {
            // The card starts with a balance of 50, so the 200 top-up leaves 250.
            string num = NewCard(0, "03", null, 50);
            Ui ui = Menu("navVIPFill_LinkClicked", f =>
            {
                G<TextEdit>(f, "txtVipNum").Text = "X" + num;
                Ok(f, "sbOK_Click");                                     // unknown card
                G<TextEdit>(f, "txtVipNum").Text = num;
                Ok(f, "sbOK_Click");                                     // no amount
                G<SpinEdit>(f, "spMoney").Value = 200;
                Ok(f, "sbOK_Click");
            });
            Assert.Equal(new[] { "此会员卡号不存在！", "充值金额必须大于零！", "充值成功，当前余额为：250.00元。" }, ui.Messages);
            Assert.Equal(250m, Num("select F_VIPMoney from t_VIPClient where F_VIPNum=@p0", num));
            // The top-up record keeps the amount, the shop and the operator, under a bill number
            // that starts with the shop number and contains CZ.
            Assert.Equal("200.00|0002|admin", Val("select cast(F_Money as varchar)+'|'+F_ShopNum+'|'+F_Opertor from t_VIPMRecord where F_VIPNum=@p0 and F_BillNum like '0002%CZ%'", num));
        }

        static Action<Form> Punch(string emp, string psw)
        {
            // cbFlag index 1 is the punch type that Duties counts as '下班'.
            return f => { G<TextEdit>(f, "txtEmpNum").Text = emp; G<TextEdit>(f, "txtPsw").Text = psw; G<ComboBoxEdit>(f, "cbFlag").SelectedIndex = 1; Ok(f); };
        }

        /// <summary>
        /// Counts every such punch for E01. Punches pile up across runs, so tests compare the count
        /// before and after.
        /// </summary>
        static int Duties() { return Convert.ToInt32(Val("select count(*) from t_Duty where F_UID='E01' and F_Type='下班'")); }

        [Fact]
        public void DutyPunchesWithTheClockPasswordAndTheReportListsIt()
        {
            int before = Duties();
            Ui ui = Menu("NavKQ_LinkClicked", f =>
            {
                // An empty number, a wrong password, then the right one. Only the last adds a
                // t_Duty row.
                Punch("", "123")(f);
                Punch("E01", "999")(f);
                Punch("E01", "123")(f);
                f.Close();
            });
            Assert.Equal(new[] { "员工编号不能为空！", "员工编号或打卡密码错误！", "员工【李娜】下班打卡成功！" }, ui.Messages);
            Assert.Equal(before + 1, Duties());
            bool listed = false;
            // The duty report must list a punch for E01 of the same type.
            Menu("NavDutyReport_LinkClicked", f =>
            {
                DataView dv = (DataView)Ui.Get<DevExpress.XtraGrid.GridControl>(f, "gcReport").DataSource;
                listed = dv.Cast<DataRowView>().Any(r => r["F_UID"].ToString() == "E01" && r["F_Type"].ToString() == "下班");
                f.Close();
            });
            Assert.True(listed);
        }

        [Fact]
        public void EmpPswChangesTheClockPasswordDutyThenAccepts()
        {
            // Fills the employee, old password, new password and its confirmation, then presses
            // OK.
            Action<Form> set(string old, string nw, string nw2) => f =>
            {
                G<TextEdit>(f, "txtEmpNum").Text = "E01";
                G<TextEdit>(f, "txtOld").Text = old;
                G<TextEdit>(f, "txtNew").Text = nw;
                G<TextEdit>(f, "txtNew2").Text = nw2;
                Ok(f);
            };
            try
            {
                Ui ui = Menu("navEmpPsw_LinkClicked", f =>
                {
                    set("123", "456", "457")(f);
                    set("123", "", "")(f);
                    set("999", "456", "456")(f);
                    set("123", "456", "456")(f);
                });
                Assert.Equal(new[] { "校验密码错误！", "新密码不能够为空！", "员工编号或原密码错误！", "员工【E01】打卡密码修改成功！" }, ui.Messages);
                int before = Duties();
                // After the change the old password 123 is refused and 456 punches.
                ui = Menu("NavKQ_LinkClicked", f => { Punch("E01", "123")(f); Punch("E01", "456")(f); f.Close(); });
                Assert.Equal(new[] { "员工编号或打卡密码错误！", "员工【李娜】下班打卡成功！" }, ui.Messages);
                Assert.Equal(before + 1, Duties());
            }
            finally
            {
                // Puts back the stored password for 123 through EmpPsw.Hash, the same form the
                // change writes, even when an assertion failed.
                new Base().ExecuteSQL("update t_Employee set F_KQPsw=@p0 where F_EmployeeNum='E01'", Personnel.Template.EmpPsw.Hash("123"));
            }
        }

        [Fact]
        public void SetShopRightSavesTheShopsSettings()
        {
            // Keeps the shop's phone and the two SysVar values so they can be restored.
            object tel = Val("select F_Tel from t_Shop where F_ShopNum='0002'");
            string name = SysVar.sShopName, sTel = SysVar.sShopTel;
            try
            {
                Ui ui = Menu("navBarItemSetShopRight_LinkClicked", f =>
                {
                    // The form opens on the current shop, 0002.
                    Assert.Equal("0002", G<TextEdit>(f, "txtShopNum").Text);
                    string shop = G<TextEdit>(f, "txtShopName").Text;
                    G<TextEdit>(f, "txtShopName").Text = "";
                    Ok(f, "btSave_Click");
                    // The empty name is refused first. The name is then put back, so only the
                    // phone changes in the saved row.
                    G<TextEdit>(f, "txtShopName").Text = shop;
                    G<TextEdit>(f, "txtTel").Text = "0571-7654321";
                    Ok(f, "btSave_Click");
                    f.Close();
                });
                Assert.Equal(new[] { "店铺名称不能为空！", "门店设置保存成功！" }, ui.Messages);
                Assert.Equal("0571-7654321|中山路店", Val("select F_Tel+'|'+F_ShopName from t_Shop where F_ShopNum='0002'"));
            }
            finally
            {
                // tel as string turns a DBNull phone into null, so a shop that had no phone gets
                // null back.
                new Base().ExecuteSQL("update t_Shop set F_Tel=@p0 where F_ShopNum='0002'", tel as string);
                SysVar.sShopName = name;
                SysVar.sShopTel = sTel;
            }
        }
    }
}
