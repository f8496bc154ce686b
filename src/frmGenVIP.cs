/*
 * Makes a run of new member cards in one step. The dialog collects a prefix, a start number, a
 * digit count, a card count and a card type; the card types come from t_VIPType when the form
 * loads. btOK_Click first checks that the last serial fits the digit count and that no card number
 * in the range already exists. It then asks for confirmation and inserts the rows in batches.
 * Afterwards it logs the range and moves the start number past the cards just made, so the next
 * run can follow on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// 批量制卡: makes a run of member cards of one type (t_VIPClient rows, state 正常, sent by this shop):
	/// prefix + serial number padded to the given digits, for the given count from the start number.
	/// </summary>
	public class frmGenVIP : BaseClass.frmDialog
	{
		private System.ComponentModel.IContainer components = null;
		private TextEdit txtPrefix = new TextEdit();
		private SpinEdit spStart = new SpinEdit(), spCount = new SpinEdit(), spLen = new SpinEdit();
		private LookUpEdit luType = new LookUpEdit();
		private SimpleButton btOK = new SimpleButton(), btCancel = new SimpleButton();
		/// <summary>
		/// Running vertical position: each AddRow call places its row here and moves it down 30
		/// pixels, and the buttons and the client height are placed from the final value.
		/// </summary>
		private int iTop = 15;

		public frmGenVIP()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			// All three spinners hold whole numbers only, because their values are cast to int or
			// padded as digit strings.
			this.spStart.Properties.IsFloatValue = this.spCount.Properties.IsFloatValue = this.spLen.Properties.IsFloatValue = false;
			this.spStart.Properties.MinValue = 0;
			this.spStart.Properties.MaxValue = 999999999999m;
			this.spCount.Properties.MinValue = 1;
			this.spCount.Properties.MaxValue = 10000;
			this.spLen.Properties.MinValue = 1;
			// Twelve digits matches the largest start number, 999999999999, which has twelve
			// digits.
			this.spLen.Properties.MaxValue = 12;
			this.spStart.Value = 1;
			this.spCount.Value = 100;
			this.spLen.Value = 6;
			AddRow("卡号前缀:", txtPrefix);
			AddRow("起始号:", spStart);
			AddRow("流水号位数:", spLen);
			AddRow("制卡张数:", spCount);
			AddRow("卡类型:", luType);
			this.btOK.Text = "确定(&O)";
			this.btOK.SetBounds(124, iTop + 5, 75, 23);
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.btCancel.Text = "取消(&C)";
			this.btCancel.SetBounds(205, iTop + 5, 75, 23);
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			this.Controls.Add(btOK);
			this.Controls.Add(btCancel);
			this.ClientSize = new Size(310, iTop + 40);
			this.Name = "frmGenVIP";
			this.Text = "批量制卡";
			this.KeyDown += new KeyEventHandler(this.frmGenVIP_KeyDown);
			this.Load += new EventHandler(this.frmGenVIP_Load);
		}

		/// <summary>
		/// Adds a caption at x=20 and the editor at x=100 on the current row, then advances iTop;
		/// the order of the calls sets the order of the rows.
		/// </summary>
		private void AddRow(string strCaption, Control c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		/// <summary>
		/// Fills the card-type lookup. If the query returns no DataSet, the lookup stays empty, and
		/// btOK_Click then refuses to go on.
		/// </summary>
		private void frmGenVIP_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select F_VIPTypeNum,F_VIPType from t_VIPType order by F_VIPTypeNum");
			if (ds == null) return;
			luType.Properties.DisplayMember = "F_VIPType";
			luType.Properties.ValueMember = "F_VIPTypeNum";
			luType.Properties.DataSource = ds.Tables[0];
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			if (luType.EditValue == null)
			{
				POS.Class.BaseClass.YcMsg("请选择卡类型！");
				return;
			}
			int iLen = (int)spLen.Value, iCount = (int)spCount.Value;
			decimal decStart = spStart.Value;
			// Rejects a run whose last serial has more digits than allowed. For example, start
			// 999998 with count 5 ends at 1000002, which has 7 digits, so a 6-digit run is
			// refused.
			if ((decStart + iCount - 1).ToString().Length > iLen)
			{
				POS.Class.BaseClass.YcErrMsg("流水号超出位数！");
				return;
			}
			string strPrefix = txtPrefix.Text.Trim();
			// With prefix "A", start 1 and 6 digits, the first number is "A000001"; a count of 3
			// makes the last one "A000003".
			string strFirst = strPrefix + decStart.ToString().PadLeft(iLen, '0'), strLast = strPrefix + (decStart + iCount - 1).ToString().PadLeft(iLen, '0');
			// Looks for existing card numbers of the same total length that fall between the first
			// and last number by string order. Only the first clash found is reported.
			DataSet ds = new Base().GetDs("select F_VIPNum from t_VIPClient where len(F_VIPNum) = @p0"
				+ " and F_VIPNum between @p1 and @p2", txtPrefix.Text.Trim().Length + iLen, strFirst, strLast);
			if (ds == null) return;
			if (ds.Tables[0].Rows.Count > 0)
			{
				POS.Class.BaseClass.YcErrMsg("卡号【" + ds.Tables[0].Rows[0][0] + "】已存在！");
				return;
			}
			if (POS.Class.BaseClass.YcMsgBox2("确定制作卡号" + strFirst + "至" + strLast + "共" + iCount + "张卡吗？") == DialogResult.No) return;
			string strHead = "insert into t_VIPClient (F_VIPNum,F_VIPTypeNum,F_BeginDate,F_Flag,F_SendShop,F_Cent,F_VIPMoney,F_Money,F_ReworkDate) values ";
			string strRest = ",@p0,getdate(),1,@p1,0,0,0,getdate())";
			Base b = new Base();
			StringBuilder sb = new StringBuilder();
			// @p0 (card type) and @p1 (sending shop) are shared by every row of a batch; each card
			// number is added after them as @p2, @p3 and so on.
			List<object> args = new List<object> { luType.EditValue.ToString(), SysVar.sShopID ?? "" };
			for (int i = 0; i < iCount; i++)
			{
				// The parameter index is args.Count taken before the number is added, so the first
				// row of each batch uses @p2.
				sb.Append(sb.Length == 0 ? strHead : ",").Append("(@p" + args.Count + strRest);
				args.Add(strPrefix + (decStart + i).ToString().PadLeft(iLen, '0'));
				// Sends one multi-row insert for every 500 cards, and one more for any remainder.
				// With a count of 1200, batches of 500, 500 and 200 are sent.
				if ((i + 1) % 500 == 0 || i == iCount - 1)
				{
					// A nonzero result ends the run at once; batches already sent are not undone
					// here, and no log entry or success message is written.
					if (b.ExecuteSQL(sb.ToString(), args.ToArray()) != 0) return;
					sb.Length = 0;
					// Keeps only the two shared parameters, so the numbering of the next batch
					// starts again at @p2.
					args.RemoveRange(2, args.Count - 2);
				}
			}
			SysClass.WriteRecord(this.Text, strFirst + "-" + strLast);
			POS.Class.BaseClass.YcMsg("成功制卡" + iCount + "张！");
			// Moves the start to the first unused serial; for example, start 1 with count 100
			// becomes 101.
			spStart.Value = decStart + iCount;
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmGenVIP_KeyDown(object sender, KeyEventArgs e)
		{
			// F1 opens the help topic for this form.
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
