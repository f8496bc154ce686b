/*
 * Drives the till's settings and data-transfer screens end to end and checks what they leave
 * behind: Set.INI, the registry, the till's local store and the head-office server. Each test
 * signs in through Session, builds the main or sales window, calls its private handlers by name,
 * and gives one handler for each window or prompt those handlers open. It then compares the stored
 * values. KeepIni snapshots Set.INI as bytes and writes it back in a finally block, so settings
 * changed by one test do not reach the next; this relies on the assembly-wide switch in Session.cs
 * that turns off parallel test runs. New rows and names take a DateTime.Now.Ticks remainder, so
 * reruns against the same databases do not collide.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>Local settings, data transfer between head office and the till's local store, day start, handover and day end.</summary>
    public class SettingsDataTests
    {
        /// <summary>
        /// Settings file beside the program. Every INI read and write in these tests uses this
        /// path, and KeepIni restores it byte for byte.
        /// </summary>
        static readonly string Ini = SysVar.sPath + "Set.INI";

        /// <summary>The main window; shown, its load done (local settings read, notices closed), for jobs that reload it.</summary>
        static frmMain Main(string uid = "admin", bool show = false)
        {
            Session.SignIn(uid);
            // Runs the local-settings step before the window is constructed. The settings test
            // runs it again after restoring Set.INI, so later tests get the restored values.
            PosClass.DoLocalSet();
            frmMain m = new frmMain();
            // Without show the window is only constructed, which is enough for tests that call its
            // handlers directly. DayStartHandoverAndDayEnd asks for it shown.
            if (show)
                using (new Ui())
                {
                    m.Show();
                    // Twenty passes of the message loop let queued load work run. Unlike
                    // Session.Main, there is no sleep between passes.
                    for (int i = 0; i < 20; i++) Application.DoEvents();
                }
            return m;
        }

        /// <summary>Runs a job with Set.INI restored after it.</summary>
        static void KeepIni(Action job)
        {
            // Read before the job, so a job that throws or fails an assertion still leaves Set.INI
            // as it was. If the file is missing, ReadAllBytes throws before the job starts.
            byte[] saved = File.ReadAllBytes(Ini);
            try { job(); }
            finally { File.WriteAllBytes(Ini, saved); }
        }

        /// <summary>
        /// Plain INI read. The strTels and strNames lists are read with IniReadValue2 instead.
        /// </summary>
        static string IniGet(string section, string key) { return SysVar.IniReadValue(section, key, Ini); }

        static object Loc(string sql, params object[] args)
        {
            // Same shape as Session.Scalar, but against the till's local store: the first column
            // of the first row, or null when no row comes back.
            DataTable dt = PosData.GetLocalDataSet(sql, args).Tables[0];
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        /// <summary>
        /// Convert.ToInt32 turns null into 0, so a count query that returns no row compares as
        /// zero.
        /// </summary>
        static int Count(object o) { return Convert.ToInt32(o); }

        /// <summary>Waits for a download's worker thread to end. The worker sets the window's labels
        /// and bars itself, so this thread does not paint them meanwhile (under Mono that races and
        /// can crash); its prompts are answered from the Ui's own thread.</summary>
        static void Finish(Form f)
        {
            // Reads the form's private field t by name. Join returns false after three minutes,
            // which fails the test with the given text instead of hanging it.
            Assert.True(Ui.Get<Thread>(f, "t").Join(TimeSpan.FromMinutes(3)), "timed out");
        }

        [Fact]
        public void LocalSettingsAreSavedToIni()
        {
            // The window is constructed but not shown; only its handlers are called.
            frmMain m = Main();
            KeepIni(() =>
            {
                // Handlers are listed in the order their windows appear: the settings form, then
                // frmDayEndSet (checked at index 1 below), then two OK answers.
                using (Ui ui = new Ui(f =>
                {
                    Ui.Get<CheckEdit>(f, "ckStartPrint").Checked = true;
                    Ui.Get<ComboBox>(f, "ckBoxPrintModel").SelectedIndex = 1;
                    // The stored numbers are read back below. Print model index 1 is saved as
                    // PrintMode 1, port index 6 as LPT 7 and servings index 2 as Copy 3.
                    Ui.Get<ComboBox>(f, "ckBoxPrintdk").SelectedIndex = 6;
                    Ui.Get<ComboBox>(f, "ckBoxServings").SelectedIndex = 2;
                    // Saved as widthFlag 2.
                    Ui.Get<RadioButton>(f, "radBtn2").Checked = true;
                    Ui.Get<CheckEdit>(f, "chkCashBox").Checked = true;
                    Ui.Get<CheckEdit>(f, "chkSetLED").Checked = true;
                    // Saved as strPosHotkey 1, both in the INI and in SysVar.
                    Ui.Get<RadioButton>(f, "radBtnF12").Checked = true;
                    // Writes IsRunApp in the System section and puts a start entry in the
                    // registry.
                    Ui.Get<CheckEdit>(f, "ckIsRunApp").Checked = true;
                    Ui.Get<CheckEdit>(f, "ckEditSendSms").Checked = true;
                    // The recipient table is emptied first, so the stored lists hold exactly these
                    // two rows, joined with semicolons in row order.
                    DataTable tels = Ui.Get<DataSet>(f, "dsTels").Tables[0];
                    tels.Rows.Clear();
                    tels.Rows.Add("店长", "13800000001");
                    tels.Rows.Add("区域经理", "13900000002");
                    Ui.Call(f, "lnkDayEndSet_LinkClicked", null, null);
                    Ui.Call(f, "smpBtnOK_Click", null, null);
                }, f =>
                {
                    // Ticks two options in the day-end settings form and confirms it.
                    Ui.Get<CheckEdit>(f, "chkEditBrand").Checked = true;
                    Ui.Get<CheckEdit>(f, "chkEditType").Checked = true;
                    Ui.Call(f, "spBtnOk_Click", null, null);
                }, Ui.Ok, Ui.Ok))
                {
                    Ui.Call(m, "navBarLocalSetting_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                    Assert.Equal("frmDayEndSet", ui.Windows[1]);
                    Assert.Contains("本地参数设置成功！", ui.Messages);
                }
                Assert.Equal("14", IniGet("Database", "DaySMS"));
                Assert.Equal("1", IniGet("Database", "OpenPrinter"));
                Assert.Equal("1", IniGet("Database", "PrintMode"));
                Assert.Equal("7", IniGet("Database", "LPT"));
                Assert.Equal("3", IniGet("Database", "Copy"));
                Assert.Equal("2", IniGet("Database", "widthFlag"));
                Assert.Equal("1", IniGet("Database", "CashBox"));
                Assert.Equal("1", IniGet("Database", "SetLED"));
                Assert.Equal("1", IniGet("Database", "strPosHotkey"));
                Assert.Equal("1", IniGet("Database", "strSendSMS"));
                // Numbers and names come back in grid row order.
                Assert.Equal("13800000001;13900000002", SysVar.IniReadValue2("Database", "strTels", Ini));
                Assert.Equal("店长;区域经理", SysVar.IniReadValue2("Database", "strNames", Ini));
                Assert.Equal("1", IniGet("System", "IsRunApp"));
                // The save also updates the in-memory copies, checked here as the open-printer
                // flag followed by the print mode.
                Assert.Equal("11", SysVar.strOpenPrint + SysVar.strPrintMode);
                Assert.Equal("1", SysVar.strPosHotkey);
                // Ticking run-at-start puts the executable path under the current user's Run key
                // as value YcPos. KeepIni restores only the INI file, not the registry.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.Equal(Application.ExecutablePath, key.GetValue("YcPos"));
                SysAutoStart.DoAutoStart(0, "YcPos");
            });
            // Runs after KeepIni has put the old Set.INI back: settings are reloaded and
            // reapplied, so later tests do not run with the values saved above.
            SysVar.LoadSettings();
            PosClass.DoLocalSet();
            m.Dispose();
        }

        [Fact]
        public void LocalSettingsRefuseBadNumbersAndUsersWithoutRight()
        {
            KeepIni(() =>
            {
                // Kept to prove that neither refused save wrote any recipients.
                string tels = SysVar.IniReadValue2("Database", "strTels", Ini);
                // Two bad inputs: a number that is too short, and the same number twice. Each run
                // expects the matching message first.
                foreach (string[] bad in new[] { new[] { "12345" }, new[] { "13800000001", "13800000001" } })
                    using (Ui ui = new Ui(f =>
                    {
                        Ui.Get<CheckEdit>(f, "ckEditSendSms").Checked = true;
                        DataTable dt = Ui.Get<DataSet>(f, "dsTels").Tables[0];
                        dt.Rows.Clear();
                        foreach (string t in bad) dt.Rows.Add("x", t);
                        Ui.Call(f, "smpBtnOK_Click", null, null);
                        // After the refused save the form is cancelled, so nothing is stored.
                        Ui.Cancel(f);
                    }, Ui.Ok))
                    {
                        // A fresh main window for each bad input, disposed straight after the link
                        // is clicked.
                        using (frmMain m = Main()) Ui.Call(m, "navBarLocalSetting_LinkClicked", null, null);
                        Assert.Null(ui.Error);
                        // One row selects the format message. Two rows select the duplicate
                        // message, which names the number.
                        Assert.Equal(bad.Length == 1 ? "电话号码格式不正确！" : "电话号码13800000001重复！", ui.Messages[0]);
                    }
                Assert.Equal(tels, SysVar.IniReadValue2("Database", "strTels", Ini));

                // without SMS registration the SMS tab is gone: saving keeps the stored recipients and flags
                SysVar.IniWriteValue("Database", "strTels", "13800000001", Ini);
                // Stored recipients and send flag that a save without SMS registration must leave
                // as they are.
                SysVar.IniWriteValue("Database", "strSendSMS", "1", Ini);
                using (frmMain m = Main())
                using (Ui ui = new Ui(f => Ui.Call(f, "smpBtnOK_Click", null, null), Ui.Ok))
                    try
                    {
                        // Set inside try, so the finally sets it back to 1 even if the save or an
                        // assertion fails.
                        SysVar.strSmsIsReg = "0";
                        Ui.Call(m, "navBarLocalSetting_LinkClicked", null, null);
                        // Only the success message appears; no phone-number check runs.
                        Assert.Equal(new[] { "本地参数设置成功！" }, ui.Messages);
                    }
                    finally { SysVar.strSmsIsReg = "1"; }
                Assert.Equal("13800000001", SysVar.IniReadValue2("Database", "strTels", Ini));
                Assert.Equal("1", IniGet("Database", "strSendSMS"));
            });
            // User 1001 lacks the local-settings right, so the only message expected is the
            // refusal.
            using (Ui ui = new Ui(Ui.Ok))
            using (frmMain m = Main("1001"))
            {
                Ui.Call(m, "navBarLocalSetting_LinkClicked", null, null);
                Assert.Equal(new[] { "你没有此功能权限！" }, ui.Messages);
            }
            // Signs in as admin again. Session.SignIn returns at once only when admin is already
            // signed in, and here 1001 is.
            Session.SignIn();
        }

        [Fact]
        public void ReceiptRemarkIsPickedFromSchemes()
        {
            frmMain m = Main();
            // A Ticks remainder below 100000 keeps the scheme name short and unlikely to match an
            // earlier run's. text2 is its edited form.
            string text = "方案" + DateTime.Now.Ticks % 100000, text2 = text + "改";
            // frmNoCtrlPrintRemk2: the user types the remark and saves it with F5
            Func<string, Action<Form>> type = x => f =>
            {
                Ui.Get<TextBox>(f, "txtRemark").Text = x;
                Ui.Key(f, Keys.F5);
            };
            KeepIni(() =>
            {
                // Handlers in window order: settings form, frmNoCtrlPrint, the scheme list, the
                // remark editor twice (new, then edit), then OK.
                using (Ui ui = new Ui(f =>
                {
                    Ui.Get<ComboBox>(f, "ckBoxPrintModel").SelectedIndex = 1;
                    // Opens frmNoCtrlPrint for print model index 1. Its handler is the next
                    // lambda.
                    Ui.Call(f, "btnSet_Click", null, null);
                    Ui.Cancel(f);
                }, f =>
                {
                    // The remark link opens the scheme list. On return the remark box must hold
                    // the edited text.
                    Ui.Call(f, "linkRemark_OpenLink", null, null);
                    Assert.Equal(text2, Ui.Get<TextBox>(f, "txtRemark").Text);
                    Ui.Call(f, "smpBtnOK_Click", null, null);
                }, f =>
                {
                    GridView gv = Ui.Get<GridView>(f, "gvRemark");
                    // New opens the editor, which types text; Edit reopens it on the focused row
                    // and types text2. The focused cell is checked after each.
                    Ui.Call(f, "sbNew_Click", null, null);
                    Assert.Equal(text, gv.GetFocusedRowCellValue("F_Remark"));
                    Ui.Call(f, "sbEdit_Click", null, null);
                    Assert.Equal(text2, gv.GetFocusedRowCellValue("F_Remark"));
                    Ui.Call(f, "sbOK_Click", null, null);
                }, type(text), type(text2), Ui.Ok))
                {
                    Ui.Call(m, "navBarLocalSetting_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                    // Five windows in this order; the remark editor appears twice.
                    Assert.Equal(new[] { "frmLocalSetting", "frmNoCtrlPrint", "frmNoCtrlPrintRemk", "frmNoCtrlPrintRemk2", "frmNoCtrlPrintRemk2" }, ui.Windows.GetRange(0, 5));
                    Assert.Equal(new[] { "设置成功！" }, ui.Messages);
                }
                // The server's order number for the chosen scheme must equal the static intOrder
                // that frmNoCtrlPrint keeps.
                Assert.Equal(Count(Session.Scalar("select F_Order from t_PosPrintRemark where F_Remark=@p0", text2)), frmNoCtrlPrint.intOrder);
                // Shop 0002's print row on the server now holds the edited remark.
                Assert.Equal(text2, Session.Scalar("select F_Remark from t_PosPrint where F_ShopNum='0002'"));
            });
            m.Dispose();
        }

        /// <summary>The sales screen's F11 opens the download (offline data ticked after Ctrl+F8); it runs on its own thread. Gives its last status.</summary>
        static string Download(bool full, params Action<Form>[] answers)
        {
            // Shown so that the F11 key handler runs against a live window.
            frmPos pos = new frmPos();
            pos.Show();
            Ui.Key(pos, Keys.F11);
            // The download window is taken from frmPos's static myDownData, which the F11 press
            // fills.
            frmDownDataNew f = frmPos.myDownData;
            try
            {
                Ui.Key(f, Keys.Control | Keys.F8);
                Ui.Get<CheckEdit>(f, "ckEditIsUseOffLine").Checked = true;
                // A full download clears chkGoods; an incremental one ticks it.
                Ui.Get<CheckEdit>(f, "chkGoods").Checked = !full;
                string flag;
                using (Ui ui = new Ui(answers))
                {
                    // The click starts the worker thread. Finish joins that thread before anything
                    // on the form is read.
                    Ui.Call(f, "sbDown_Click", null, null);
                    Finish(f);
                    Assert.Null(ui.Error);
                    flag = Ui.Get<Label>(f, "lbFlag").Text;
                    // The window's result must be OK exactly when the status label shows the
                    // completion text, and not OK for any other status.
                    Assert.Equal(flag == "资料下载完成!~", f.DialogResult == DialogResult.OK);
                    // Prompt texts are appended after the status, so callers can match the status
                    // with StartsWith or a refusal with EndsWith.
                    flag += string.Join("", ui.Messages);
                }
                f.Close();
                // Closing the window must clear frmPos.myDownData.
                Assert.Null(frmPos.myDownData);
                return flag;
            }
            finally
            {
                // Cleared again in finally, so a failed run does not leave a stale window for the
                // next F11.
                frmPos.myDownData = null;
                f.Dispose();
                pos.Dispose();
            }
        }

        /// <summary>A bill sold offline (2 × A1002 size 01, cash 398) waiting in the till's local store.</summary>
        static string LocalBill()
        {
            // Shop 0002, a two-digit year, LS, month and day, then a six-digit tail from 900000 to
            // 999999. For example, a Ticks remainder of 12345 gives the tail 912345.
            string bill = "0002" + DateTime.Now.ToString("yy") + "LS" + DateTime.Now.ToString("MMdd") + (DateTime.Now.Ticks % 100000 + 900000);
            // ExecuteLocalSQL returns an empty string on success, as every assertion here expects.
            // The header totals of 398 match the single line of 2 at 199.
            Assert.Equal("", PosData.ExecuteLocalSQL("insert into t_Pos (F_BillNum, F_BillDate, F_Opertor, F_Money, F_CashMoney) values (@p0, @p1, 'admin', 398, 398)", bill, DateTime.Now));
            Assert.Equal("", PosData.ExecuteLocalSQL("insert into t_PosDetail (F_Aid, F_BillNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Price, F_Qty, F_Money) values (1, @p0, '0002', 'A1002', '01', 199, 2, 398)", bill));
            return bill;
        }

        /// <summary>
        /// Answer for the upload window: press upload, then close the window.
        /// </summary>
        static readonly Action<Form> Upload = f => { Ui.Call(f, "sbUp_Click", null, null); Ui.Cancel(f); };

        /// <summary>A full download first offers to upload the bills left in the till (from its worker thread), then empties and refills the local store.</summary>
        [Fact]
        public void FullPagedDownloadFillsLocalStore()
        {
            Session.SignIn();
            KeepIni(() =>
            {
                // Turns on paging with PageNum 2 for this download only; KeepIni restores the old
                // setting.
                SysVar.IniWriteValue("Page", "IsPage", "1", Ini);
                SysVar.IniWriteValue("Page", "PageNum", "2", Ini);
                // Removes one goods row, one member and one promotion locally, so their return
                // shows that the refill ran.
                foreach (string t in new[] { "t_Goods where F_GoodsNum='A1002'", "t_VIPClient where F_VIPNum='8000002'", "t_PromSale where FAID=2" })
                    Assert.Equal("", PosData.ExecuteLocalSQL("delete from " + t));
                string bill = LocalBill();
                // Answers: Yes to uploading the waiting bill, the upload window, then OK. The text
                // must begin with the completion status, followed by the notice about bills still
                // waiting.
                Assert.StartsWith("资料下载完成!~本地还有单未上传", Download(true, Ui.Yes, Upload, Ui.Ok));
                // The offered upload really put the bill on the server.
                Assert.NotNull(Session.Scalar("select F_BillNum from t_Pos where F_BillNum=@p0", bill));
            });
            Assert.Equal(1, Count(Loc("select count(*) from t_Goods where F_GoodsNum='A1002'")));
            // The detail rows are compared with the server's count, not with a fixed number.
            Assert.Equal(Count(Session.Scalar("select count(*) from t_GoodsDetail where F_GoodsNum='A1002'")), Count(Loc("select count(*) from t_GoodsDetail where F_GoodsNum='A1002'")));
            // The VIP price of 179 for shop 0002 comes down from the server.
            Assert.Equal(179m, Convert.ToDecimal(Loc("select F_VipPrice from t_GoodsPrice where F_GoodsNum='A1002' and F_ShopNum='0002'")));
            Assert.Equal(1, Count(Loc("select count(*) from t_VIPClient where F_VIPNum='8000002'")));
            Assert.Equal(1, Count(Loc("select count(*) from t_PromSale where FAID=2")));
        }

        [Fact]
        public void IncrementalDownloadTakesOnlyChanges()
        {
            Session.SignIn();
            string neu = "TN" + DateTime.Now.Ticks % 100000000, gone = "TG" + DateTime.Now.Ticks % 100000000;
            Base b = new Base();
            // Marks the local last-download time as the server's current time, so only server rows
            // changed after it count as changes.
            Assert.Equal("", PosData.ExecuteLocalSQL("update t_DownTime set F_Time=@p0", Convert.ToDateTime(Session.Scalar("select getdate()"))));
            // Server changes after that mark: a new goods row, and a deletion record for a goods
            // number the till holds locally.
            Assert.Equal(0, b.ExecuteSQL("insert into t_Goods (F_GoodsNum, F_GoodsName, F_Use) values (@p0, '新款', true)", neu));
            Assert.Equal(0, b.ExecuteSQL("insert into t_Goods_deleted (F_GoodsNum) values (@p0)", gone));
            Assert.Equal("", PosData.ExecuteLocalSQL("insert into t_Goods (F_GoodsNum, F_GoodsName, F_Use) values (@p0, '旧款', true)", gone));
            // A local-only edit to A1003, which the incremental download must leave alone.
            Assert.Equal("", PosData.ExecuteLocalSQL("update t_Goods set F_GoodsName='本地' where F_GoodsNum='A1003'"));
            // Download(false) ticks chkGoods. No prompt is expected, so no answer is given.
            KeepIni(() => Assert.Equal("资料下载完成!~", Download(false)));
            Assert.Equal("新款", Loc("select F_GoodsName from t_Goods where F_GoodsNum=@p0", neu));
            // The server's deletion record removes the local row.
            Assert.Null(Loc("select F_GoodsNum from t_Goods where F_GoodsNum=@p0", gone));
            Assert.Equal("本地", Loc("select F_GoodsName from t_Goods where F_GoodsNum='A1003'"));
        }

        [Fact]
        public void DownloadFromForeignServerIsRefused()
        {
            Session.SignIn();
            KeepIni(() =>
            {
                // Puts a name the till does not accept into the server list. The refusal text ends
                // the returned string.
                SysVar.IniWriteValue("ServerList", "Server1", "other", Ini);
                Assert.EndsWith("远程服务器不合法,请联系供应商！", Download(false, Ui.Ok));
            });
            // the head office's database out of reach: both downloads refuse the same way
            KeepIni(() =>
            {
                // Points RemoteDB at a database name that does not exist.
                SysVar.IniWriteValue("Database", "RemoteDB", "nodb", Ini);
                Assert.EndsWith("远程服务器不合法,请联系供应商！", Download(false, Ui.Ok, Ui.Ok));
                using (frmMain m = Main())
                using (Ui ui = new Ui(f => { Ui.Call(f, "sbDown_Click", null, null); Finish(f); Ui.Cancel(f); }, Ui.Yes, Ui.Ok, Ui.Ok))
                {
                    // The older download on the main window. Its handler clicks download, waits
                    // for the thread and closes the window; Yes answers the confirmation, and two
                    // OKs answer the rest.
                    Ui.Call(m, "navDownData_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                    // The refusal must be the last message.
                    Assert.Equal("远程服务器不合法,请联系供应商！", ui.Messages[ui.Messages.Count - 1]);
                }
            });
        }

        [Fact]
        public void OldDownloadFromMainCopiesHeadOffice()
        {
            frmMain m = Main();
            Base b = new Base();
            string yymm = DateTime.Now.ToString("yyyyMM");
            // A1002 is removed locally, so its return proves the copy ran.
            Assert.Equal("", PosData.ExecuteLocalSQL("delete from t_Goods where F_GoodsNum='A1002'"));
            // a stock check of this month, taken a minute ago
            Assert.Equal(0, b.ExecuteSQL("insert into t_StorageCheck values (now() - interval '1 minute', 'A1001', '0002', '0002', '01', 1, @p0, 99)", yymm));
            KeepIni(() =>
            {
                using (Ui ui = new Ui(f =>
                {
                    // Moves the range start far back, so the stock check inserted above falls
                    // inside it.
                    Ui.Get<DateEdit>(f, "DStart").DateTime = new DateTime(1890, 1, 1);
                    Ui.Call(f, "sbDown_Click", null, null);
                    Ui.Call(f, "sbDown_Click", null, null);   // pressed again while it runs: no second download
                    Finish(f);
                    // This download reports a different completion text from the one reached
                    // through F11.
                    Assert.Equal("资料下载完成！！", Ui.Get<Label>(f, "lbFlag").Text);
                    Ui.Cancel(f);
                }, Ui.Yes))
                {
                    Ui.Call(m, "navDownData_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                    // Only the confirmation prompt appears, so the second press raised none.
                    Assert.Equal(new[] { "真的要将服务器基本数据下载到本地吗？" }, ui.Messages);
                }
            });
            // The server row is deleted before the local count, so a count of 1 shows that the
            // local row is a separate copy. The local row is deleted afterwards.
            b.ExecuteSQL("delete from t_StorageCheck where YYMM = @p0", yymm);
            Assert.Equal(1, Count(Loc("select count(*) from t_StorageCheck where YYMM = @p0", yymm)));
            PosData.ExecuteLocalSQL("delete from t_StorageCheck where YYMM = @p0", yymm);
            Assert.Equal(1, Count(Loc("select count(*) from t_Goods where F_GoodsNum='A1002'")));
            m.Dispose();
        }

        [Fact]
        public void LocalBillsAreUploaded()
        {
            frmMain m = Main();
            // Server stock of A1002 size 01 in shop 0002, store 0002: the item that LocalBill
            // sells.
            Func<decimal> stock = () => Convert.ToDecimal(Session.Scalar("select F_Num from t_StorageGoodsDetail where F_ShopNum='0002' and F_StorageNum='0002' and F_GoodsNum='A1002' and F_SizeNum='01'"));
            decimal before = stock();
            string bill = LocalBill();
            using (Ui ui = new Ui(Upload, Ui.Ok))
            {
                Ui.Call(m, "navUpData_LinkClicked", null, null);
                Assert.Null(ui.Error);
                Assert.StartsWith("本地数据上传完成", ui.Messages[0]);
            }
            Assert.Equal(398m, Convert.ToDecimal(Session.Scalar("select F_Money from t_Pos where F_BillNum=@p0", bill)));
            // The upload deducts the bill's quantity of 2 from server stock.
            Assert.Equal(before - 2, stock());
            // The uploaded bill's lines are gone from the local store.
            Assert.Equal(0, Count(Loc("select count(*) from t_PosDetail where F_BillNum=@p0", bill)));
            // No local bills are left to upload.
            Assert.False(new SysClass().TestLocalBill());
            m.Dispose();
        }

        [Fact]
        public void ReportFormatsGoUpAndComeDown()
        {
            frmMain m = Main();
            string name = "格式" + DateTime.Now.Ticks % 100000;
            // A non-default sales-report format that exists only locally.
            Assert.Equal("", PosData.ExecuteLocalSQL("insert into t_Report (FType, FName, FDefault) values ('销售单', @p0, false)", name));
            KeepIni(() =>
            {
                using (Ui ui = new Ui(f =>
                {
                    // Both boxes are cleared before confirming; the new format must still reach
                    // the server.
                    Ui.Get<CheckBox>(f, "chkGrid").Checked = false;
                    Ui.Get<CheckBox>(f, "ckBoxLocalSet").Checked = false;
                    Ui.Call(f, "btnOk_Click", null, null);
                    Ui.Cancel(f);
                }, Ui.Yes))
                {
                    Ui.Call(m, "navUpReport_LinkClicked", null, null);
                    Assert.Null(ui.Error);
                }
            });
            // Uploaded formats land in t_ReportTmp on the server.
            Assert.Equal(1, Count(Session.Scalar("select count(*) from t_ReportTmp where FName=@p0", name)));
            // Local formats are emptied, so the downloaded set can be counted exactly.
            Assert.Equal("", PosData.ExecuteLocalSQL("delete from t_Report"));
            using (Ui ui = new Ui(f => { Ui.Call(f, "btnOK_Click", null, null); Ui.Cancel(f); }, Ui.Yes))
            {
                Ui.Call(m, "navDownReport_LinkClicked", null, null);
                Assert.Null(ui.Error);
            }
            // The download copies every server format: the local count equals the server's.
            Assert.Equal(Count(Session.Scalar("select count(*) from t_ReportTmp")), Count(Loc("select count(*) from t_Report")));
            Assert.Equal(1, Count(Loc("select count(*) from t_Report where FName=@p0", name)));
            m.Dispose();
        }

        [Fact]
        public void FormatTransferRefusedOfflineOrWithoutRight()
        {
            // Four OK answers for the four refusals.
            using (Ui ui = new Ui(Ui.Ok, Ui.Ok, Ui.Ok, Ui.Ok))
            {
                // User 1001 lacks the right, so the first pair of calls is refused for that
                // reason.
                frmMain m = Main("1001");
                Ui.Call(m, "navUpReport_LinkClicked", null, null);
                Ui.Call(m, "navDownReport_LinkClicked", null, null);
                // iConnect set to 1 makes the second pair give the offline refusals. The finally
                // puts 0 back.
                SysVar.iConnect = 1;
                try
                {
                    Ui.Call(m, "navUpReport_LinkClicked", null, null);
                    Ui.Call(m, "navDownReport_LinkClicked", null, null);
                }
                finally { SysVar.iConnect = 0; }
                // The two offline texts differ only in their final punctuation.
                Assert.Equal(new[] { "你沒有操作此功能的权限！", "你沒有操作此功能的权限！", "脱机不能执行此操作!~", "脱机不能执行此操作！" }, ui.Messages);
            }
            Session.SignIn();
        }

        [Fact]
        public void DayStartHandoverAndDayEnd()
        {
            // Shown, unlike the other tests' windows, before the handover and day end are called.
            frmMain m = Main(show: true);
            Base b = new Base();
            // Rows of this till (sTag is @p0) for shop 0002, dated today or later.
            string today = "F_ShopNum='0002' and F_Tag=@p0 and F_Date >= current_date";
            // Clears today's server records, then the local history and bills, so the day starts
            // fresh.
            b.ExecuteSQL("delete from t_ShopInit where " + today, SysVar.sTag);
            b.ExecuteSQL("delete from t_ShopInitHistory where " + today, SysVar.sTag);
            b.ExecuteSQL("delete from t_DayCount where " + today, SysVar.sTag);
            PosData.ExecuteLocalSQL("delete from t_ShopInitHistory");
            PosData.ExecuteLocalSQL("delete from t_Pos");
            // no day start yet: handover sends the user to day start
            using (Ui ui = new Ui(Ui.Ok, f => { Ui.Get<SpinEdit>(f, "spMoney").Value = 200; Ui.Call(f, "sbOK_Click", null, null); }, Ui.Ok))
            {
                // Answers: OK to the no-day-start notice, 200 entered in the day-start form, then
                // OK.
                Ui.Call(m, "Relief");
                Assert.Null(ui.Error);
                Assert.Equal(new[] { "还没有作日始,请你先作日始!~", "日始完成！" }, ui.Messages);
            }
            Assert.Equal(200m, Convert.ToDecimal(Session.Scalar("select F_Money from t_ShopInit where " + today, SysVar.sTag)));
            // the handover finds the day start (put back on the server from the till's copy), saves the hand-in and locks the system until the user signs in again
            b.ExecuteSQL("delete from t_ShopInit where " + today, SysVar.sTag);
            using (Ui ui = new Ui(f =>
            {
                // The float of 200 still shows although the server row was deleted, because the
                // till's copy is put back on the server.
                Assert.Equal("备 用 金: 200.00", Ui.Get<LabelControl>(f, "lblInit").Text);
                Ui.Get<SpinEdit>(f, "spCommit").Value = 500;
                Ui.Call(f, "sbOK_Click", null, null);
            }, Ui.Ok, f =>
            {
                Ui.Get<TextEdit>(f, "txtUID").Text = "admin";
                Ui.Get<TextEdit>(f, "txtPsw").Text = "123";
                Ui.Call(f, "btnOK_Click", null, null);
            }))
            {
                Ui.Call(m, "Relief");
                Assert.Null(ui.Error);
                // The third window must be the login that unlocks the system.
                Assert.Equal("frmLogin", ui.Windows[2]);
            }
            // Float 200 plus hand-in 500 gives 700 on the history row that is not a day start.
            Assert.Equal(700m, Convert.ToDecimal(Session.Scalar("select F_Money + F_CommitMoney from t_ShopInitHistory where IsInit = false and " + today, SysVar.sTag)));
            // day end once a day
            Assert.False(SysVar.PosDayEnd());
            using (Ui ui = new Ui(f => Ui.Call(f, "sbOK_Click", null, null), Ui.Yes, Ui.Ok, f => { Ui.Call(f, "sbOK_Click", null, null); Ui.Cancel(f); }, Ui.Ok))
            {
                // The first day end succeeds. The second must end with the already-done message.
                Ui.Call(m, "DayEnd");
                Assert.True(SysVar.PosDayEnd());
                Ui.Call(m, "DayEnd");
                Assert.Null(ui.Error);
                Assert.Equal("今天已经日结，不能重复日结！", ui.Messages[ui.Messages.Count - 1]);
            }
            // Today's day count is removed, so user 1001's call is not refused for a day end
            // already done.
            b.ExecuteSQL("delete from t_DayCount where " + today, SysVar.sTag);
            using (Ui ui = new Ui(Ui.Ok))
            {
                // A new main window signed in as 1001; the only message expected is the rights
                // refusal.
                Ui.Call(Main("1001"), "DayEnd");
                Assert.Equal(new[] { "你没有权限！" }, ui.Messages);
            }
            // Signs in as admin again for the tests that follow.
            Session.SignIn();
            // Closing the main window raises a question, answered Yes.
            using (new Ui(Ui.Yes)) m.Close();
            m.Dispose();
        }
    }
}
