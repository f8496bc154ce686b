/*
 * Exercises the POS main window in xUnit tests by calling its handlers, keys and menu items on a
 * signed-in window, and checks its title, status, menus, reminders, message pane, skin, locking,
 * offline switching and local store upkeep. Open signs in, builds and shows the window, then
 * requires the notice window to have appeared during load. Run records the forms already open,
 * runs a job inside a Ui scope with scripted answers, and pumps the message loop. It returns the
 * names the scope reports plus any newly visible forms, which it disposes. Tests that change
 * SysVar or database rows put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>The main window's own jobs, on the window as the start creates it.</summary>
    public class MainTests
    {
        /// <summary>Signs in and shows the main window; the licence notice (t_Awoke has ended) must show on load.</summary>
        static frmMain Open(string uid = "admin")
        {
            // The sign-in comes before the window is built; the later checks on the user caption
            // and on menu rights depend on which user is signed in, and the default is admin.
            Session.SignIn(uid);
            frmMain f = new frmMain();
            using (Ui ui = new Ui())
            {
                f.Show();
                // Show runs the load handlers, and the pump lets queued window messages be handled
                // before the assertions read what was shown.
                Pump();
                Assert.Contains("frmTestInfo", ui.Windows);
                Assert.Null(ui.Error);
            }
            return f;
        }

        /// <summary>
        /// Pumps a fixed twenty rounds rather than until idle, so work posted after those rounds is
        /// not seen by the assertion that follows.
        /// </summary>
        static void Pump() { for (int i = 0; i < 20; i++) Application.DoEvents(); }

        static void Close(frmMain f)
        {
            // Closing is given a Yes answer, since the exit path asks for confirmation; Dispose
            // follows so the form is released even if the close did not complete.
            using (new Ui(Ui.Yes)) f.Close();
            f.Dispose();
        }

        /// <summary>
        /// Reads the status bar caption, which holds the online or offline mode text checked by
        /// several tests.
        /// </summary>
        static string Status(frmMain f) { return Ui.Get<BarStaticItem>(f, "brStatus").Caption; }

        /// <summary>
        /// Runs job and returns the names of everything it caused to appear; answers are handed to
        /// the Ui scope in the order this test expects the windows and messages.
        /// </summary>
        static List<string> Run(Action job, params Action<Form>[] answers)
        {
            // Snapshot taken before the job, so only forms opened by the job are added and
            // disposed below.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (Ui ui = new Ui(answers))
            {
                job();
                Pump();
                Assert.Null(ui.Error);
                var shown = ui.Windows.Concat(ui.Messages).ToList();
                // ToArray copies the matches first because disposing a form changes
                // Application.OpenForms during the loop; hidden forms and those open before the
                // job are skipped.
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x) && x.Visible).ToArray())
                {
                    shown.Add(m.Name);
                    m.Dispose();
                }
                return shown;
            }
        }

        [Fact]
        public void TitleStatusAndMenusFollowEditionAndRights()
        {
            // The scheme is saved and restored in the finally block; with 107 the title ends with
            // the chain self-owned mark and the personnel group is visible, and with 101 it reads
            // as the standard edition.
            string scheme = SysVar.strSysSchemeNum;
            SysVar.strSysSchemeNum = "107";
            frmMain f = Open();
            try
            {
                Assert.EndsWith("※连锁版(自营店)※", f.Text);
                Assert.Equal("状态:联机模式", Status(f));
                Assert.Equal("用户:" + SysVar.sUName, Ui.Get<BarStaticItem>(f, "brUser").Caption);
                Assert.True(Ui.Get<NavBarGroup>(f, "navPersonnel").Visible && Ui.Get<NavBarItem>(f, "navCostPriceDetail").Visible);
                SysVar.strSysSchemeNum = "101";
                // Calling frmMain_Load again through reflection, with null sender and arguments,
                // makes the window re-read the scheme changed on the line above.
                Run(() => Ui.Call(f, "frmMain_Load", null, null));
                Assert.Contains("标准版", f.Text);
                Assert.False(Ui.Get<NavBarGroup>(f, "navPersonnel").Visible);
            }
            finally { SysVar.strSysSchemeNum = scheme; Close(f); }

            // User 1001 lacks the rights admin has, so the cost-price item is hidden and the day
            // report answers with the no-permission message.
            f = Open("1001");
            try
            {
                Assert.False(Ui.Get<NavBarItem>(f, "navCostPriceDetail").Visible);
                Assert.Contains("你没有此功能权限！", Run(() => Ui.Call(f, "NavDayReport_LinkClicked", null, null)));
            }
            finally { Close(f); Session.SignIn(); }
        }

        /// <summary>Signed in at the franchise shop 0003 (type 002), the main window opens with the franchise title and menus.</summary>
        [Fact]
        public void SignInAtFranchiseShopTakesFranchiseMenus()
        {
            // With sUID cleared, the scripted dialog answers the login window, and ReLogin(false)
            // is expected to return 1 after it signs in at shop 0003.
            SysVar.sUID = "";
            using (new Ui(d =>
            {
                Ui.Get<TextEdit>(d, "txtUID").Text = "admin";
                Ui.Get<TextEdit>(d, "txtPsw").Text = "123";
                // Setting Text does not raise Leave, so the handler is called by hand before the
                // shop is chosen and OK is pressed.
                Ui.Call(d, "txtUID_Leave", null, null);
                Ui.Get<LookUpEdit>(d, "lueShop").EditValue = "0003";
                Ui.Call(d, "btnOK_Click", null, null);
            }))
                Assert.Equal(1, new SysClass().ReLogin(false));
            frmMain f = Open();
            try
            {
                // The franchise shop is expected to set iVersionFlag to 2 and a title ending with
                // the franchise mark.
                Assert.Equal(2, SysVar.iVersionFlag);
                Assert.EndsWith("(加盟店)※", f.Text);
                Assert.True(Ui.Get<NavBarItem>(f, "navClientAccountFH").Visible && Ui.Get<NavBarItem>(f, "navExchangeIncome").Visible);
            }
            finally { Close(f); SysVar.sUID = ""; SysVar.sShopID = "0002"; Session.SignIn(); } // the dialog offers the last shop first
        }

        [Fact]
        public void ReminderListCountsEachKindAndOpensItsForm()
        {
            // one bill or member of each kind the list counts
            Base db = new Base();
            // Each inserted bill or member carries an MAINT or MT marker so the finally block can
            // delete it; the member's end date is three days ahead.
            db.ExecuteSQL("insert into t_Exchange values ('MAINT1DB01',1,0,false,false,true,'0001','0002',now()), ('MAINT2DB02',1,0,false,false,true,'0002','0003',now());"
                + "insert into t_ExchangeOrder values ('0002MTEO01','001',1,false,false,'0002','0003','0002','0003',now()), ('0001MTPS01','002',0,false,false,'0001','0002','0001','0002',now());"
                + "insert into t_ExchangeOrderDetail values ('0002MTEO01','A1001','02',5);"
                + "insert into t_VIPClient (F_VIPNum, F_VIPTypeNum, F_Tel, F_BornDate, F_EndDate, F_Flag, F_Cent, F_VIPMoney) values ('MT0001','01','13800000000',now(),now() + interval '3 days',1,9999,0)");
            frmMain f = Open();
            try
            {
                ImageListBoxControl lb = Ui.Get<ImageListBoxControl>(f, "lbStandBy");
                // StandBy rebuilds the reminder list from the database; the test expects eight
                // reminder kinds with the rows above.
                Ui.Call(f, "StandBy");
                string[] items = lb.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Assert.Equal(8, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    lb.SelectedIndex = i;
                    // Each reminder, double-clicked in turn, must show at least one window or
                    // message; the item text is the failure message.
                    Assert.True(Run(() => Ui.Call(f, "lbStandBy_DoubleClick", null, null)).Any(), items[i]);
                }
            }
            finally
            {
                Close(f);
                // Removes only the rows inserted above, matched by their markers, so other data is
                // left in place.
                db.ExecuteSQL("delete from t_Exchange where F_BillNum like 'MAINT%'; delete from t_ExchangeOrder where F_BillNum like '%MT%'; delete from t_ExchangeOrderDetail where F_BillNum like '%MT%'; delete from t_VIPClient where F_VIPNum = 'MT0001'");
            }
        }

        [Fact]
        public void MessagePaneShowsRefreshesAndNotifies()
        {
            frmMain f = Open();
            try
            {
                MemoEdit me = Ui.Get<MemoEdit>(f, "meNotify");
                Assert.Contains("周末促销通知", me.Text);
                // Clearing the memo first shows that btnMsg_Click, and then the date list change,
                // refill it themselves.
                me.Text = "";
                Ui.Call(f, "btnMsg_Click", null, null);
                Assert.Contains("盘点安排", me.Text);
                me.Text = "";
                // Picking index 2 in the date list alone must reload the pane, with no button
                // press.
                Ui.Get<uDateControl.uDate>(f, "uDate1").DateList.SelectedIndex = 2;
                Assert.Contains("盘点安排", me.Text);

                // The private count is set to 0 through reflection before the timer tick; the test
                // then expects frmMsg to be visible.
                typeof(frmMain).GetField("iOldMsgCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, 0);
                Ui.Call(f, "tmMsg_Tick", null, null);
                Assert.True(Ui.Get<Form>(f, "frmMsg").Visible);
                Ui.Get<Form>(f, "frmMsg").Hide();
                Assert.Contains("frmMsgShow", Run(() => Ui.Call(f, "SelectClick", null, null)));
                Assert.Contains("frmMessageList", Run(() => Ui.Call(f, "linkMessage_OpenLink", null, null)));
                Assert.Contains("frmSetMsg", Run(() => Ui.Call(f, "LinkEditRefersh_OpenLink", null, null)));

                // the current server out of reach: the pane keeps its messages, the load's member check passes
                string shown = me.Text, db = SysVar.sDB;
                // Pointing sDB at an unreachable name makes the tick and the member check fail to
                // reach the server; Ok answers the error, sDB is restored in finally, and the pane
                // text must stay unchanged.
                SysVar.sDB = "nodb";
                try { Run(() => { Ui.Call(f, "tmMsg_Tick", null, null); Ui.Call(f, "DoLostVIP"); }, Ui.Ok); }
                finally { SysVar.sDB = db; }
                Assert.Equal(shown, me.Text);
            }
            finally { Close(f); }
        }

        [Fact]
        public void SkinChoiceIsSavedAndUsedAtNextStart()
        {
            // The theme stored in Set.INI is kept so the finally block can write it back.
            string ini = SysVar.sPath + "Set.INI", theme = SysVar.IniReadValue("System", "Theme", ini);
            frmMain f = Open();
            try
            {
                BarSubItem ps = Ui.Get<BarSubItem>(f, "iPaintStyle");
                // Single throws unless exactly one paint-style entry has the caption Coffee.
                BarItem coffee = ps.LinksPersistInfo.Cast<LinkPersistInfo>().Select(l => l.Item).Single(i => i.Caption == "Coffee");
                Assert.True(ps.LinksPersistInfo.Count >= 5);
                coffee.PerformClick();
                Assert.Equal("Coffee", SysVar.IniReadValue("System", "Theme", ini));
                // A second window, built but never shown, must read the saved theme at
                // construction and use the Coffee skin.
                using (frmMain g = new frmMain())
                    Assert.Equal("Coffee", Ui.Get<DevExpress.LookAndFeel.DefaultLookAndFeel>(g, "defaultLookAndFeel").LookAndFeel.SkinName);
            }
            finally { SysVar.IniWriteValue("System", "Theme", theme, ini); Close(f); }
        }

        /// <summary>
        /// Builds an answer for the login window: it records the user id the window offered, then
        /// signs in as uid with password 123.
        /// </summary>
        static Action<Form> Login(string uid, List<string> seen)
        {
            return w =>
            {
                seen.Add(Ui.Get<TextEdit>(w, "txtUID").Text);
                Ui.Get<TextEdit>(w, "txtUID").Text = uid;
                Ui.Get<TextEdit>(w, "txtPsw").Text = "123";
                Ui.Call(w, "txtUID_Leave", null, null);
                Ui.Call(w, "btnOK_Click", null, null);
            };
        }

        [Fact]
        public void LockAndReLogin()
        {
            frmMain f = Open();
            try
            {
                var seen = new List<string>();
                Assert.Contains("frmLogin", Run(() => Ui.Key(f, Keys.Control | Keys.F12), Login("admin", seen)));
                Assert.Contains("frmLogin", Run(() => Ui.Call(f, "navLock_LinkClicked", null, null), Login("admin", seen)));
                Assert.Equal(new[] { "admin", "admin" }, seen);
                // Re-login as 1001 must switch sUID and the user caption to that user.
                Run(() => Ui.Call(f, "NavReLogin_LinkClicked", null, null), Login("1001", seen));
                Assert.Equal("1001", SysVar.sUID);
                Assert.Equal("用户:" + SysVar.sUName, Ui.Get<BarStaticItem>(f, "brUser").Caption);
            }
            finally { Close(f); Session.SignIn(); }
        }

        [Fact]
        public void CtrlLAndCtrlRSwitchOfflineAndBack()
        {
            frmMain f = Open();
            try
            {
                // Ctrl+L, confirmed with Yes, must switch to offline mode and hide the VIP group;
                // Ctrl+R must return to online with iConnect at 0.
                Run(() => Ui.Key(f, Keys.Control | Keys.L), Ui.Yes);
                Assert.Equal("状态:脱机模式", Status(f));
                Assert.False(Ui.Get<NavBarGroup>(f, "navVIP").Visible);
                Run(() => Ui.Key(f, Keys.Control | Keys.R), Ui.Yes);
                Assert.Equal("状态:联机模式", Status(f));
                Assert.Equal(0, SysVar.iConnect);
            }
            finally
            {
                // If a failed assertion left the window offline, it is switched back so later
                // tests run online.
                if (SysVar.iConnect != 0) Run(() => new PosClass().ChangeToRemoting(null), Ui.Yes);
                Close(f);
            }
        }

        [Fact]
        public void CompactAndDeleteLocalStore()
        {
            frmMain f = Open();
            try
            {
                // The latest last_vacuum across user tables in the local PostgreSQL store is read
                // before and after compaction; the two values must differ.
                object before = PosData.GetLocalDataSet("select max(last_vacuum) from pg_stat_user_tables").Tables[0].Rows[0][0];
                Assert.Contains("压缩本地数据成功!~", Run(() => Ui.Call(f, "navAccess_LinkClicked", null, null), Ui.Yes));
                object after = PosData.GetLocalDataSet("select max(last_vacuum) from pg_stat_user_tables").Tables[0].Rows[0][0];
                Assert.NotEqual(before, after);

                // A bill row is inserted so the delete has something to remove; t_Bill must then
                // be empty.
                PosData.ExecuteLocalSQL("insert into t_Bill (F_BillNum) values ('MAINTEST01')");
                Assert.Contains("本地数据删除成功!~", Run(() => Ui.Call(f, "navAccessDel_LinkClicked", null, null), Ui.Yes));
                Assert.Equal(0, PosData.GetLocalDataSet("select * from t_Bill").Tables[0].Rows.Count);
            }
            finally { Close(f); }
        }

        [Fact]
        public void RefreshHelpAndExitPrompt()
        {
            // No try/finally here, because the exit steps at the end close the window themselves.
            frmMain f = Open();
            // The list is emptied so the refresh must fill it again, without showing any window or
            // message.
            Ui.Get<ImageListBoxControl>(f, "lbStandBy").Items.Clear();
            Assert.Empty(Run(() => Ui.Call(f, "btnRefreshStandBy_Click", null, null)));
            Assert.NotEqual(0, Ui.Get<ImageListBoxControl>(f, "lbStandBy").Items.Count);
            Assert.Contains("frmHelpMe", Run(() => Ui.Key(f, Keys.F1)));
            // Only that the help-topics item runs without an error is checked; what it shows is
            // not asserted.
            Run(() => Ui.Call(f, "barHelpTopics_ItemClick", null, null));

            // Answering No to the exit question keeps the window visible; the Yes below closes it,
            // leaving it disposed or hidden.
            Assert.Contains("真的退出本系统吗？", Run(() => Ui.Call(f, "NavExit_LinkClicked", null, null), Ui.No));
            Assert.True(f.Visible);
            Run(() => Ui.Call(f, "barExit_ItemClick", null, null), Ui.Yes);
            Assert.True(f.IsDisposed || !f.Visible);
            f.Dispose();
        }

        [Fact]
        public void DongleCheckRefusesSoTheTimerEndsTheProgram()
        {
            // timerDog_Tick kills the process when the dongle refuses, so the test checks the refusal it acts on.
            string dog = SysVar.IniReadValue("Database", "NewDog", SysVar.sPath + "Set.INI"), scheme = SysVar.strSysSchemeNum;
            // The NewDog setting picks the check: 1 uses TestDogEx, 2 uses CheckNt112 and any
            // other value uses TestDog, with 3 ruled out first; the chosen check must refuse.
            Assert.NotEqual("3", dog);
            Assert.False(dog == "1" ? DogDll.DogClass.TestDogEx(ref scheme) : dog == "2" ? DogDll.DogClass.CheckNt112(ref scheme) : DogDll.DogClass.TestDog(ref scheme));
            // The window is built but never shown or pumped, and is disposed right away, so the
            // enabled timer with its 300000 ms interval gets no chance to tick.
            frmMain f = new frmMain();
            Timer t = Ui.Get<Timer>(f, "timerDog");
            Assert.True(t.Enabled && t.Interval == 300000);
            f.Dispose();
        }

        [Fact]
        public void EveryMenuItemOpensItsFormOrSaysWhyNot()
        {
            frmMain f = Open();
            // Lock, exit and re-login entries, plus two bar items, are left out.
            var skip = new HashSet<string> { "navLock", "NavExit", "barButtonItem4", "barButtonItem2", "NavReLogin" };
            var silent = new List<string>();
            try
            {
                NavBarControl nb = Ui.Get<NavBarControl>(f, "navBar");
                // The private LinkClicked and ItemClick delegate fields are non-null only when a
                // handler is attached, so only items with handlers are clicked.
                FieldInfo link = typeof(NavBarItem).GetField("LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance),
                    click = typeof(BarItem).GetField("ItemClick", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (NavBarItem i in nb.Items.Where(i => link.GetValue(i) != null && !skip.Contains(i.Name)).ToArray())
                    if (!Run(() => nb.ClickLink(new NavBarItemLink(i))).Any()) silent.Add(i.Name);
                // Unnamed bar items are skipped as well, since the report lists items by name.
                foreach (BarItem i in Ui.Get<BarManager>(f, "barManager").Items.Where(i => click.GetValue(i) != null && !skip.Contains(i.Name) && i.Name != null).ToArray())
                    if (!Run(i.PerformClick).Any()) silent.Add(i.Name);
                // Any name left in silent is a menu item whose click showed neither a form nor a
                // message.
                Assert.Empty(silent);
            }
            finally { Close(f); }
        }
    }
}
