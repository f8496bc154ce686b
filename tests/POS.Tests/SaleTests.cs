/*
 * Runs whole sales the way a cashier does: frmPos is filled in and keyed, F12 opens frmBalance,
 * and a Pay script tenders and saves. The tests then check the saved t_Pos and t_PosDetail rows,
 * stock in shop 0002's storage, member points, vouchers, deposit orders and the device logs. Sale
 * shows the screen inside one Ui whose scripts answer, in order, each window and box the sale
 * raises. The bill number comes out through a one-element array written by the script. Offline
 * tests go offline with Ctrl+L, and Online puts the till back online however they end.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>The sale: frmPos typed into and keyed as the cashier does, checkout through frmBalance.</summary>
    public class SaleTests
    {
        static void Scan(frmPos pos, string code, decimal qty = 1)
        {
            Ui.Get<SpinEdit>(pos, "spQty").Value = qty;
            Ui.Get<TextEdit>(pos, "txtCode").Text = code;
            // The Enter handler gets a null sender, so it reads the code from txtCode rather than
            // from the sender.
            Ui.Call(pos, "txtCode_KeyDown", null, new KeyEventArgs(Keys.Enter));
        }

        static void Member(frmPos pos, string vip)
        {
            Ui.Get<TextEdit>(pos, "txtVIP").Text = vip;
            Ui.Call(pos, "txtVIP_KeyDown", null, new KeyEventArgs(Keys.Enter));
        }

        static decimal Num(string sql, params object[] args)
        {
            object o = Session.Scalar(sql, args);
            // A missing row (null) or a NULL column reads as 0, so goods with no stock row count
            // as 0.
            return o == null || o is DBNull ? 0 : Convert.ToDecimal(o);
        }

        static decimal Stock(string goods, string size)
        {
            // Stock of a goods and size in storage 0002 of shop 0002.
            return Num("select F_Num from t_StorageGoodsDetail where F_ShopNum='0002' and F_StorageNum='0002' and F_GoodsNum=@p0 and F_SizeNum=@p1", goods, size);
        }

        static string Pos(string bill, string col)
        {
            // The column name is pasted into the query. Convert.ToString gives money columns as
            // text such as "298.00".
            return Convert.ToString(Session.Scalar("select " + col + " from t_Pos where F_BillNum=@p0", bill));
        }

        /// <summary>Puts a till a test left offline back online (the head office as current server).</summary>
        static void Online()
        {
            // Does nothing unless the till is offline (iConnect 1). It then sets the flag, the
            // current server and Set.INI's intNetState back to online.
            if (SysVar.iConnect != 1) return;
            SysVar.iConnect = 0;
            SysVar.sServer = SysVar.sRemotServer;
            SysVar.IniWriteValue("Database", "intNetState", "0", SysVar.sPath + "Set.INI");
        }

        /// <summary>Answers frmBalance: the card part (the rest cash) and Enter in the field that saves.</summary>
        static Action<Form> Pay(string[] bill, decimal card = 0)
        {
            return f =>
            {
                frmBalance b = (frmBalance)f;
                // Cash is the total less the card part. With a total of 298 and a card part of
                // 100, cash is 198. The form must already show the card part.
                b.spCash.Value = b.spTotal.Value - card;
                Assert.Equal(card, b.spCard.Value);
                // Enter goes to spCash when all is cash. With a card part it goes to spOwn when
                // that field is enabled, otherwise to spCard.
                Ui.Call(b, card == 0 ? "spCash_KeyDown" : b.spOwn.Enabled ? "spOwn_KeyDown" : "spCard_KeyDown", null, new KeyEventArgs(Keys.Enter));
                // The saved bill number is read from the form and handed out through the array,
                // since the script returns nothing.
                bill[0] = Ui.Get<string>(b, "sBillID");
            };
        }

        /// <summary>Opens frmPos as the menu does (signed in), runs the sale inside one Ui, closes it.</summary>
        static Ui Sale(Action<frmPos> job, params Action<Form>[] answers)
        {
            Session.SignIn();
            frmPos pos = new frmPos();
            // The Ui exists before Show, so windows raised while the screen opens are also
            // answered.
            Ui ui = new Ui(answers);
            try
            {
                pos.Show();
                job(pos);
            }
            finally
            {
                // The screen is disposed before the Ui, so boxes raised while it closes are still
                // answered and recorded.
                pos.Dispose();
                ui.Dispose();
            }
            Assert.Null(ui.Error);
            // Both checks run after disposal, so anything recorded while closing counts too.
            Assert.DoesNotContain(ui.Windows, w => w.StartsWith("timeout:"));
            return ui;
        }

        [Fact]
        public void CashSaleIsSavedWithLinesAndStock()
        {
            decimal s2 = Stock("A1002", "02"), s1 = Stock("A1001", "01");
            string[] bill = new string[1];
            Ui ui = Sale(pos =>
            {
                // The barcode 6900100202 sells A1002 in size 02 and the code A1001 sells size 01,
                // as the stock checks below show.
                Scan(pos, "6900100202");
                Scan(pos, "A1001");
                Ui.Key(pos, Keys.F12);
                // An empty goods table after F12 shows the sale was finished and the screen
                // cleared.
                Assert.Equal(0, Ui.Get<DataSet>(pos, "dsGoods").Tables[0].Rows.Count);
            }, Pay(bill));
            Assert.Empty(ui.Messages);
            // The cash paid equals the sum of the lines, 298.
            Assert.Equal("298.00", Pos(bill[0], "F_CashMoney"));
            Assert.Equal(298m, Num("select sum(F_Money) from t_PosDetail where F_BillNum=@p0", bill[0]));
            Assert.Equal(s2 - 1, Stock("A1002", "02"));
            Assert.Equal(s1 - 1, Stock("A1001", "01"));
        }

        [Fact]
        public void ReturnPutsStockBack()
        {
            decimal s = Stock("A1003", "03");
            string[] bill = new string[1];
            Sale(pos =>
            {
                // Quantity -1 makes a return: the bill is -399, the line is flagged 退货, and stock
                // goes up by 1.
                Scan(pos, "6900100303", -1);
                Ui.Key(pos, Keys.F12);
            }, Pay(bill));
            Assert.Equal("-399.00", Pos(bill[0], "F_Money"));
            Assert.Equal("退货", Convert.ToString(Session.Scalar("select F_Flag from t_PosDetail where F_BillNum=@p0", bill[0])));
            Assert.Equal(s + 1, Stock("A1003", "03"));
        }

        [Fact]
        public void MemberSaleTakesMemberPriceAndPoints()
        {
            // Fixes the starting points so the expected balance below can be worked out.
            new Base().ExecuteSQL("update t_VIPClient set F_Cent = 1200 where F_VIPNum = '8000001'");
            string[] bill = new string[1];
            Action<Form> pay = Pay(bill);
            Sale(pos =>
            {
                Member(pos, "8000001");
                Scan(pos, "6900100102");
                Ui.Key(pos, Keys.F8);   // the sale screen has no F8: points go only at checkout
                Ui.Key(pos, Keys.F12);
            }, f => { Ui.Key(f, Keys.F8); pay(f); }, Ui.Yes);
            Assert.Equal("8000001", Pos(bill[0], "F_VIPNum"));
            Assert.Equal(89m, Num("select F_Money from t_PosDetail where F_BillNum=@p0", bill[0]));
            decimal money = Num("select F_CentToMoney from t_Pos where F_BillNum=@p0", bill[0]);
            Assert.True(money > 0);
            Assert.Equal(89m - money, Num("select F_Money from t_Pos where F_BillNum=@p0", bill[0]));
            // the server adds the bill's points at the member type's rate (sp_UpdateStorage)
            decimal rate = Num("select b.F_MoneyOfCent from t_VIPClient a join t_VIPType b on a.F_VIPTypeNum = b.F_VIPTypeNum where a.F_VIPNum='8000001'");
            // The points spent are money * 100, and the server adds (89 - money) / rate. For
            // example, money 5 at rate 2 gives 1200 - 500 + 42 = 742.
            Assert.Equal(1200 - money * 100 + (89m - money) / rate, Num("select F_Cent from t_VIPClient where F_VIPNum='8000001'"));
        }

        [Fact]
        public void GiftIsPickedThroughSaleGoodsAndKeptWhenMemberChanges()
        {
            string[] bill = new string[1];
            Sale(pos =>
            {
                Scan(pos, "6900100303");
                Scan(pos, "6900100202");
                DevExpress.XtraGrid.Views.Grid.GridView gv = pos.gvProm;
                for (int i = 0; i < gv.RowCount; i++)
                    if (Convert.ToInt32(gv.GetDataRow(i)["FAID"]) == 3) gv.FocusedRowHandle = i;
                Ui.Call(pos, "gvProm_DoubleClick", null, null);
                // Changing the member after the gift must keep it: 3 lines, one of them free, and
                // one t_PosProm row for FAID 3.
                Member(pos, "8000003");
                Ui.Key(pos, Keys.F12);
            }, f =>
            {
                ((frmSaleGoods)f).gridView1.FocusedRowHandle = 0;
                Ui.Call(f, "sbOK_Click", null, null);
            }, Pay(bill));
            Assert.Equal(1m, Num("select count(*) from t_PosDetail where F_BillNum=@p0 and F_Flag='促销赠送' and F_Money=0", bill[0]));
            Assert.Equal(3m, Num("select count(*) from t_PosDetail where F_BillNum=@p0", bill[0]));
            Assert.Equal(1m, Num("select count(*) from t_PosProm where F_BillNum=@p0 and FAID=3", bill[0]));
        }

        /// <summary>A member's checkout keyed with Enter, the rest on credit.</summary>
        [Fact]
        public void MemberCheckoutTakesCredit()
        {
            string[] bill = new string[1];
            Sale(pos =>
            {
                Member(pos, "8000003");
                Scan(pos, "6900100102");
                Ui.Key(pos, Keys.F12);
            }, f =>
            {
                frmBalance b = (frmBalance)f;
                Assert.True(b.spOwn.Enabled);
                // Cash is 50 short and the card part is 0, so the credit field must show the 50.
                b.spCash.Value = b.spTotal.Value - 50;
                b.spCard.Value = 0;
                Assert.Equal(50m, b.spOwn.Value);
                // Enter goes from cash to card, past the disabled fields to credit, where it saves
                b.spCash.Focus();
                // Enter goes to each field's inner editor, so focus moves as with a real key. Each
                // field must hold focus before it gets its Enter.
                foreach (BaseEdit e in new BaseEdit[] { b.spCash, b.spCard, b.spOwn })
                {
                    Assert.True(e.ContainsFocus, e.Name);
                    Ui.Call(e.Controls[0], "OnKeyDown", new KeyEventArgs(Keys.Enter));
                }
                bill[0] = Ui.Get<string>(b, "sBillID");
            });
            Assert.Equal("50.00", Pos(bill[0], "F_OwnMoney"));
        }

        [Fact]
        public void DepositOrderIsClosedBySale()
        {
            string[] bill = new string[1], order = new string[1];
            Sale(pos =>
            {
                // F6 opens the order list, answered by the second script. Its NewBill opens
                // frmOrder, answered by the third script, which sets order[0] before NewBill
                // returns, so the list can then focus and load that order.
                Ui.Key(pos, Keys.F6);
                Ui.Key(pos, Keys.F12);
            }, f =>
            {
                Ui.Call(f, "NewBill");
                DevExpress.XtraGrid.Views.Grid.GridView gv = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gvList");
                for (int i = 0; i < gv.RowCount; i++)
                    if (gv.GetDataRow(i)["F_BillNum"].ToString() == order[0]) gv.FocusedRowHandle = i;
                Ui.Call(f, "sbLoad_Click", null, null);
            }, f =>
            {
                Ui.Get<TextEdit>(f, "txtCode").Text = "6900100103";
                Ui.Call(f, "txtCode_KeyDown", null, new KeyEventArgs(Keys.Enter));
                // A deposit of 50. The cash column is then 49, the sale total less the deposit.
                Ui.Get<SpinEdit>(f, "spMoney").Value = 50;
                Ui.Call(f, "sbSave_Click", null, null);
                order[0] = ((frmOrder)f).psBill;
            }, Pay(bill));
            Assert.Equal(order[0], Pos(bill[0], "F_OrderBill"));
            Assert.Equal("50.00", Pos(bill[0], "F_OrderMoney"));
            Assert.Equal("49.00", Pos(bill[0], "F_CashMoney"));
            Assert.Equal(1m, Num("select count(*) from t_PosOrderBill where F_BillNum=@p0 and F_Finish=1", order[0]));
        }

        [Fact]
        public void VoucherIsTakenBack()
        {
            string v = "Q0102";
            // Clears earlier use of voucher Q0102 so this run can take it again.
            new Base().ExecuteSQL("delete from t_UseBoon where F_BoonNum = 'Q0102'");
            string[] bill = new string[1];
            Sale(pos =>
            {
                Scan(pos, "6900100102");
                Ui.Key(pos, Keys.F12);
            }, f =>
            {
                // F6 opens the voucher window, answered by the third script, before Enter on
                // spCard saves. The voucher covers 100 and leaves no difference.
                Ui.Key(f, Keys.F6);
                Ui.Call(f, "spCard_KeyDown", null, new KeyEventArgs(Keys.Enter));
                bill[0] = Ui.Get<string>(f, "sBillID");
            }, f =>
            {
                Ui.Get<TextEdit>(f, "txtBoonNum").Text = v;
                Ui.Call(f, "txtBoonNum_KeyDown", null, new KeyEventArgs(Keys.Enter));
                Ui.Call(f, "sbOK_Click", null, null);
            });
            Assert.Equal("100.00", Pos(bill[0], "F_YhjMoney"));
            Assert.Equal("0.00", Pos(bill[0], "F_DifMoney"));
            Assert.Equal(1m, Num("select count(*) from t_UseBoon where F_BoonNum=@p0 and F_Flag=1", v));
        }

        [Fact]
        public void BalanceRefusesBadTenders()
        {
            // The bill count is taken first; none of the refused tenders may save a bill.
            decimal n = Num("select count(*) from t_Pos");
            Ui ui = Sale(pos =>
            {
                Scan(pos, "6900100104");
                Ui.Key(pos, Keys.F12);
            }, f =>
            {
                frmBalance b = (frmBalance)f;
                KeyEventArgs enter = new KeyEventArgs(Keys.Enter);
                // In order: change of 200 over 1000 is refused, a card part of -10 is refused,
                // F7's voucher window takes 50, then a zero tender does not match the total. Only
                // those three messages are checked; Cancel then leaves without saving.
                b.spCash.Value = 1200;
                Ui.Call(b, "spCard_KeyDown", null, enter);
                b.spCash.Value = 99;
                b.spCard.Value = -10;
                Ui.Call(b, "spCard_KeyDown", null, enter);
                b.spCard.Value = 0;
                Ui.Key(b, Keys.F7);
                b.spCash.Value = 0;
                b.spCard.Value = 0;
                Ui.Call(b, "spCard_KeyDown", null, enter);
                b.DialogResult = DialogResult.Cancel;
            }, Ui.Ok, Ui.Ok, f =>
            {
                ((frmYhjMoney)f).spMoney.EditValue = 50m;
                Ui.Call(f, "spMoney_KeyDown", null, new KeyEventArgs(Keys.Enter));
            }, Ui.Ok, Ui.Yes);
            Assert.Equal(new[] { "找零不能大于1000！", "刷卡不能小于零！", "总金额和实付款金额不一致!~" }, ui.Messages.GetRange(0, 3).ToArray());
            Assert.Equal(n, Num("select count(*) from t_Pos"));
        }

        [Fact]
        public void MemberSaleFromMenuPaidCashAndCardWithReceipt()
        {
            string dev = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices");
            Func<string, string> log = name => File.Exists(Path.Combine(dev, name + ".log")) ? File.ReadAllText(Path.Combine(dev, name + ".log")) : "";
            // Each device log is read before the sale. Afterwards the receipt's new text must
            // contain the bill, and the drawer and LED logs must have changed.
            string receipt = log("ReceiptPort"), drawer = log("CashDrawer"), led = log("LedDisplay");
            decimal s1 = Stock("A1001", "03"), s2 = Stock("A1002", "03");
            string[] bill = new string[1];
            Session.SignIn();
            using (frmMain m = new frmMain())
            using (Ui ui = new Ui(f =>
            {
                frmPos pos = (frmPos)f;
                Member(pos, "8000001");
                Scan(pos, "6900100103", 2);
                Scan(pos, "6900100203");
                Ui.Key(pos, Keys.F12);
                // Escape closes the sale screen, so the menu's NavPos handler returns.
                Ui.Key(pos, Keys.Escape);
            }, Pay(bill, 100)))
            {
                Ui.Call(m, "NavPos_LinkClicked", null, null);
                Assert.Null(ui.Error);
            }
            Assert.Equal("8000001", Pos(bill[0], "F_VIPNum"));
            Assert.Equal("100.00", Pos(bill[0], "F_CardMoney"));
            Assert.Equal("促销打折", Convert.ToString(Session.Scalar("select F_Flag from t_PosDetail where F_BillNum=@p0 and F_GoodsNum='A1001'", bill[0])));
            Assert.Equal(179m, Num("select F_Price from t_PosDetail where F_BillNum=@p0 and F_GoodsNum='A1002'", bill[0]));
            // The row must have F_OddMent 30, and cash plus card equals the sum of the lines less
            // that 30.
            Assert.Equal(Num("select sum(F_Money) from t_PosDetail where F_BillNum=@p0", bill[0]) - 30, Num("select F_CashMoney+F_CardMoney from t_Pos where F_BillNum=@p0 and F_OddMent=30", bill[0]));
            Assert.Equal(s1 - 2, Stock("A1001", "03"));
            Assert.Equal(s2 - 1, Stock("A1002", "03"));
            Assert.Contains(bill[0], log("ReceiptPort").Substring(receipt.Length));
            Assert.NotEqual(drawer, log("CashDrawer"));
            Assert.NotEqual(led, log("LedDisplay"));
        }

        [Fact]
        public void StockUpdateErrorIsShown()
        {
            Base b = new Base();
            // PostgreSQL syntax: a NOT VALID check constraint refuses new writes of A1003 rows
            // without checking existing ones, so the stock update fails.
            Assert.Equal(0, b.ExecuteSQL("alter table t_StorageGoodsDetail add constraint t_nostock check (F_GoodsNum <> 'A1003') not valid"));
            string[] bill = new string[1];
            Action<Form> pay = Pay(bill);
            try
            {
                Ui ui = Sale(pos =>
                {
                    Scan(pos, "6900100304");
                    Ui.Key(pos, Keys.F12);
                }, f => { pay(f); f.Close(); }, Ui.Ok);
                Assert.Contains(ui.Messages, m => m.Contains("t_nostock"));
                Assert.Equal("369.00", Pos(bill[0], "F_Money"));
            }
            finally { Assert.Equal(0, b.ExecuteSQL("do 'begin alter table t_StorageGoodsDetail drop constraint t_nostock; end'")); }
        }

        [Fact]   // Set.INI's Heading=1: each sale is fed as it is saved, with its own time
        public void AfternoonSaleIsFedWithItsTime()
        {
            string[] bill = new string[1];
            Base b = new Base();
            // Replaces the database's getdate() so that it returns today at 15:30, and puts back
            // localtimestamp afterwards.
            Assert.Equal(0, b.ExecuteSQL("create or replace function getdate() returns timestamp language sql stable as 'select current_date + time ''15:30'''"));
            try
            {
                Sale(pos =>
                {
                    Scan(pos, "A1001");
                    Ui.Key(pos, Keys.F12);
                }, Pay(bill));
            }
            finally { b.ExecuteSQL("create or replace function getdate() returns timestamp language sql stable as 'select localtimestamp'"); }
            // Takes the last Finish line for this bill in the feed's sent.log; its time field must
            // be 15:30:00.
            string finish = Array.FindLast(File.ReadAllLines(Path.Combine(SysVar.sPath, "Feed", "sent.log")), l => l.Contains("Finish\t" + bill[0]));
            Assert.EndsWith("\t15:30:00", finish);
        }

        [Fact]
        public void OfflineSaleAfterDayEndIsNumberedForNextDay()
        {
            string[] bill = new string[1];
            DateTime next = DateTime.Today.AddDays(1);
            try
            {
                Sale(pos =>
                {
                    // Ctrl+L takes the till offline; Ui.Yes answers its box. The local day-end row
                    // then makes the sale be numbered for the next day.
                    Ui.Key(pos, Keys.Control | Keys.L);
                    Assert.Equal("", PosData.ExecutePosSQL("insert into t_DayCount (F_Date, F_ShopNum, F_Tag, F_Opertor) values (@p0, @p1, @p2, 'T日结')", DateTime.Now, SysVar.sShopID, SysVar.sTag));
                    Scan(pos, "6900100304");
                    Ui.Key(pos, Keys.F12);
                }, Ui.Yes, Pay(bill));
                // The bill number carries the next day as MMdd, and the local t_Bill row for that
                // date holds it.
                Assert.Contains(next.ToString("MMdd"), bill[0]);
                DataTable dt = PosData.GetLocalDataSet("select F_BillNum from t_Bill where F_BillDate = @p0", next).Tables[0];
                Assert.Equal(bill[0], dt.Rows.Count == 0 ? null : dt.Rows[0][0]);
            }
            finally
            {
                Online();
                PosData.ExecuteLocalSQL("delete from t_DayCount where F_Opertor = 'T日结'");
                PosData.ExecuteLocalSQL("delete from t_Bill where F_BillDate = @p0", next);
                // bill[0] ?? "" keeps the deletes parameterised with a value when the sale never
                // saved.
                PosData.ExecuteLocalSQL("delete from t_PosDetail where F_BillNum = @p0", bill[0] ?? "");
                PosData.ExecuteLocalSQL("delete from t_Pos where F_BillNum = @p0", bill[0] ?? "");
            }
        }

        [Fact]
        public void OfflineSaleIsKeptLocallyAndSentUp()
        {
            decimal s = Stock("A1003", "04");
            string[] bill = new string[1];
            // Counts the bill in the till's local database, returned as text.
            Func<string> local = () => Convert.ToString(PosData.GetLocalDataSet("select count(*) from t_Pos where F_BillNum=@p0", bill[0]).Tables[0].Rows[0][0]);
            try
            {
                Sale(pos =>
                {
                    Ui.Key(pos, Keys.Control | Keys.L);
                    Assert.Equal(1, SysVar.iConnect);
                    Scan(pos, "6900100304");
                    Ui.Key(pos, Keys.F12);
                    Assert.Equal("1", local());
                    // While offline the bill exists only locally, not on the server.
                    Assert.Null(Session.Scalar("select F_BillNum from t_Pos where F_BillNum=@p0", bill[0]));
                    // frmUpData's script presses sbUp and closes. The local copy is then gone, and
                    // Ctrl+R reconnects; Ok and Yes answer the boxes that follow.
                    new frmUpData().ShowDialog();
                    Assert.Equal("0", local());
                    Ui.Key(pos, Keys.Control | Keys.R);
                    Assert.Equal(0, SysVar.iConnect);
                }, Ui.Yes, Pay(bill), f => { Ui.Call(f, "sbUp_Click", null, null); f.Close(); }, Ui.Ok, Ui.Yes);
            }
            finally { Online(); }
            // After the upload the server holds the bill at 369 and the stock is one lower.
            Assert.Equal("369.00", Pos(bill[0], "F_Money"));
            Assert.Equal(s - 1, Stock("A1003", "04"));
        }
    }
}
