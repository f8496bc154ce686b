/*
 * Opens the sale screen frmPos directly, scans goods by calling its Enter handler, and checks what
 * the demo promotions, named by FAID in the inline comments, do to line price, discount and flag,
 * to the receipt's reduction and gift value, and to the amount due. Open and Scan run inside a Ui
 * with no scripts and fail if any window opens. Altered edits one t_PromSale row before the sale
 * and undoes it afterwards. Shut answers Yes to closing and disposes the screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace POS.Tests
{
    /// <summary>Promotions (PromSale) reaching their result through the sale screen.</summary>
    public class PromTests
    {
        static frmPos Open(string vip = "")
        {
            Session.SignIn();
            frmPos pos = new frmPos();
            using (Ui ui = new Ui())
            {
                pos.Show();
                // A member number, when given, is entered before any goods, so member-only
                // promotions apply from the first scan.
                if (vip != "") Member(pos, vip);
                // Opening the screen and entering the member must not open any window or message
                // box.
                Assert.Empty(ui.Windows);
            }
            return pos;
        }

        static void Member(frmPos pos, string vip)
        {
            TextEdit t = Ui.Get<TextEdit>(pos, "txtVIP");
            t.Text = vip;
            Ui.Call(pos, "txtVIP_KeyDown", t, new KeyEventArgs(Keys.Enter));
        }

        static void Scan(frmPos pos, string codes, int qty = 1)
        {
            foreach (string code in codes.Split(','))
            {
                // The quantity is set before each code. A negative value makes a return line, as
                // BuyOneGetOneLeavesReturnLinesOut uses.
                Ui.Get<SpinEdit>(pos, "spQty").Value = qty;
                TextEdit t = Ui.Get<TextEdit>(pos, "txtCode");
                t.Text = code;
                using (Ui ui = new Ui())
                {
                    Ui.Call(pos, "txtCode_KeyDown", t, new KeyEventArgs(Keys.Enter));
                    Assert.Empty(ui.Windows);
                }
            }
        }

        /// <summary>
        /// Reads row i of the view's underlying table, in the order lines were added.
        /// </summary>
        static DataRow Line(frmPos pos, int i) { return ((DataView)pos.gcMain.DataSource).Table.Rows[i]; }

        /// <summary>
        /// Takes the text after the first ':' of lbTotal. A label ending ":369" gives 369.
        /// </summary>
        static decimal Due(frmPos pos) { return decimal.Parse(Ui.Get<LabelControl>(pos, "lbTotal").Text.Split(':')[1]); }

        /// <summary>Double-clicks the promotion's row in the promotion grid.</summary>
        static void PickProm(frmPos pos, int faid)
        {
            // Focuses the last row whose FAID matches. With no match the focus stays where it was,
            // and the double-click acts on that row.
            for (int i = 0; i < pos.gvProm.RowCount; i++)
                if (Convert.ToInt32(pos.gvProm.GetDataRow(i)["FAID"]) == faid)
                    pos.gvProm.FocusedRowHandle = i;
            Ui.Call(pos, "gvProm_DoubleClick", null, null);
        }

        static void Shut(frmPos pos)
        {
            // Yes answers the confirm box that closing the screen may raise.
            using (new Ui(Ui.Yes)) pos.Close();
            pos.Dispose();
        }

        /// <summary>Runs the sale with a promotion's settings changed at head office, restored after it.</summary>
        static void Altered(int faid, string set, string undo, Action<frmPos> job, string vip = "")
        {
            POS.Class.Base b = new POS.Class.Base();
            // set and undo are SQL fragments. 0 from ExecuteSQL is taken as success for the
            // change, while the undo's result is not checked.
            Assert.Equal(0, b.ExecuteSQL("update t_PromSale set " + set + " where FAID = @p0", faid));
            frmPos pos = null;
            try
            {
                pos = Open(vip);
                job(pos);
            }
            finally
            {
                // The screen is closed before the undo runs, and both happen even when job fails.
                if (pos != null) Shut(pos);
                b.ExecuteSQL("update t_PromSale set " + undo + " where FAID = @p0", faid);
            }
        }

        static void Same(DataRow dr, decimal price, decimal dis, string flag)
        {
            // Compares price, discount and flag together, so one failure shows all three values.
            Assert.Equal(new object[] { price, dis, flag }, new object[] { Convert.ToDecimal(dr["F_Price"]), Convert.ToDecimal(dr["F_Discount"]), dr["F_Flag"] });
        }

        [Theory]   // condition → action: line price, discount and flag
        [InlineData("A1001,A1001", 1, 0, 99, 80, "促销打折")]   // 1 pooled over lines → 3 discount (FAID 1)
        [InlineData("P2001", 2, 0, 70, 100, "促销优惠")]        // 1 → 4 promotion price (10)
        [InlineData("P2001,P2003", 1, 1, 0, 100, "促销赠送")]   // 6 buy one, the cheaper free (13)
        public void GoodsPromotionSetsLine(string codes, int qty, int line, decimal price, decimal dis, string flag)
        {
            frmPos pos = Open();
            try
            {
                Scan(pos, codes, qty);
                Same(Line(pos, line), price, dis, flag);
            }
            finally { Shut(pos); }
        }

        [Theory]   // receipt-wide condition → reduction (txtCash) or gift value (txtBoon)
        [InlineData("", "A1003", 1, 30, 0, 369)]        // 2 spend 300 → 6 less 30 (FAID 2)
        [InlineData("", "P2002", 25, 40, 0, 210)]       // 3 25 pieces → 5 higher tier 40 (14)
        [InlineData("8000010", "P2002", 1, 0, 50, 10)]  // 4 20000 points → 7 gift 50 (15)
        public void ReceiptPromotionReducesOrGives(string vip, string code, int qty, decimal cash, decimal boon, decimal due)
        {
            frmPos pos = Open(vip);
            try
            {
                Scan(pos, code, qty);
                // An empty box counts as 0, so a case with no reduction or gift checks 0.
                Assert.Equal(cash, pos.txtCash.Text == "" ? 0 : decimal.Parse(pos.txtCash.Text));
                Assert.Equal(boon, pos.txtBoon.Text == "" ? 0 : decimal.Parse(pos.txtBoon.Text));
                Assert.Equal(due, Due(pos));
            }
            finally { Shut(pos); }
        }

        [Theory]   // an applied gift / add-on promotion: its row double-clicked, a goods picked
        [InlineData("A1003,A1002", 3, "A1001", 0, "促销赠送")]   // 2 spend 500 → 1 gift (FAID 3)
        [InlineData("P2003", 11, "P2002", 5, "促销优惠购买")]     // 1 → 2 add-on for 5 (11)
        public void GiftPromotionAddsPickedGoods(string codes, int faid, string goods, decimal price, string flag)
        {
            frmPos pos = Open();
            try
            {
                Scan(pos, codes);
                decimal due = Due(pos);
                // Focuses the first goods row in frmSaleGoods and confirms it. frmSaleGoods must
                // be the only window opened.
                using (Ui ui = new Ui(f => { Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView1").FocusedRowHandle = 0; Ui.Call(f, "sbOK_Click", null, null); }))
                {
                    PickProm(pos, faid);
                    Assert.Null(ui.Error);
                    Assert.Equal(new[] { "frmSaleGoods" }, ui.Windows);
                }
                // The picked goods becomes the line after the scanned ones, so its index is the
                // number of codes, 2 for "A1003,A1002".
                DataRow gift = Line(pos, codes.Split(',').Length);
                Assert.Equal(goods, gift["F_GoodsNum"]);
                Same(gift, price, 100, flag);
                // The amount due rises by the line's price: 0 for the gift, 5 for the add-on.
                Assert.Equal(due + price, Due(pos));
            }
            finally { Shut(pos); }
        }

        [Fact]   // F10: no promotion runs until the cashier activates one
        public void ManualModeRunsOnlyTheActivatedPromotion()
        {
            frmPos pos = Open();
            try
            {
                // After F10 the scanned lines keep price 99 and discount 100 until the promotion
                // is picked from the grid. Picking it then discounts both lines.
                Ui.Key(pos, Keys.F10);
                Scan(pos, "A1001,A1001");
                Same(Line(pos, 0), 99, 100, "正常");
                PickProm(pos, 1);
                Same(Line(pos, 0), 99, 80, "促销打折");
                Same(Line(pos, 1), 99, 80, "促销打折");
            }
            finally { Shut(pos); }
        }

        [Fact]   // 6 with the receipt's dearest line paying (FAID 13 set so): a dearer return line is not that line
        public void BuyOneGetOneLeavesReturnLinesOut()
        {
            Altered(13, "FCon6Flag = 0", "FCon6Flag = 1", pos =>
            {
                // The return line is scanned first. P2003 then pays 80 and P2002 is free, although
                // the return line is the dearer one.
                Scan(pos, "P2001", -1);
                Scan(pos, "P2003,P2002");
                Same(Line(pos, 1), 80, 100, "正常");
                Same(Line(pos, 2), 0, 100, "促销赠送");
            });
        }

        [Fact]   // 4 → 7 by multiples with no points threshold (FAID 15 set so): no multiple, so no gift
        public void PointsGiftByMultiplesWithoutThresholdGivesNothing()
        {
            Altered(15, "FCon4Cent = 0, FMode7Check = true", "FCon4Cent = 20000, FMode7Check = false", pos =>
            {
                Scan(pos, "P2002");
                // With no points threshold there is no multiple to give, so txtBoon stays empty.
                Assert.Equal("", pos.txtBoon.Text);
            }, "8000010");
        }

        [Fact]   // condition 5, members only (FAID 12): refused without a member card, set price with one
        public void MemberPricePromotionIsRefusedForNonMember()
        {
            frmPos pos = Open();
            try
            {
                Scan(pos, "P2003");
                Same(Line(pos, 0), 80, 100, "正常");
                // Entering the member after the scan reprices the existing line from 80 to 40, and
                // the amount due follows.
                Member(pos, "8000001");
                Same(Line(pos, 0), 40, 100, "促销优惠");
                Assert.Equal(40, Due(pos));
            }
            finally { Shut(pos); }
        }
    }
}
