/*
 * Lists the deposit order bills of the current shop within a date range, filtered into unfinished
 * or finished bills. The user can add, edit, delete or load a bill into the POS screen. The
 * overrides of the base list form handle new, edit, delete and retrieval, and a dialog that
 * returns OK triggers Retrieve again. Loading copies the focused bill's deposit and detail lines
 * into myPos, which must be assigned before sbLoad is used. intTiny and intKeep control price
 * rounding of the loaded lines.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using BaseClass;

namespace POS
{
	/// <summary>
	/// Summary description for frmOrderList.
	/// </summary>
	public class frmOrderList : BaseClass.frmBillList
	{
		private DevExpress.XtraEditors.SimpleButton sbLoad;
		private DevExpress.XtraEditors.ComboBoxEdit cbFlag;
		public frmPos myPos;
		public int intKeep=0;
		public int intTiny=0;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sbLoad = new DevExpress.XtraEditors.SimpleButton();
			this.cbFlag = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.cbFlag.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// sbLoad
			// 
			this.sbLoad.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sbLoad.Appearance.Options.UseFont = true;
			this.sbLoad.Location = new System.Drawing.Point(506, 6);
			this.sbLoad.Name = "sbLoad";
			this.sbLoad.Size = new System.Drawing.Size(85, 23);
			this.sbLoad.TabIndex = 1;
			this.sbLoad.Text = "调入到POS";
			this.sbLoad.Click += new System.EventHandler(this.sbLoad_Click);
			// 
			// cbFlag
			// 
			this.cbFlag.EditValue = "未完成";
			this.cbFlag.Location = new System.Drawing.Point(667, 7);
			this.cbFlag.Name = "cbFlag";
			this.cbFlag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbFlag.Properties.Items.AddRange(new object[] {
																   "未完成",
																   "已完成"});
			this.cbFlag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbFlag.Size = new System.Drawing.Size(72, 21);
			this.cbFlag.TabIndex = 2;
			this.cbFlag.SelectedIndexChanged += new System.EventHandler(this.cbFlag_SelectedIndexChanged);
			// 
			// frmOrderList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(768, 505);
			this.Name = "frmOrderList";
			this.Text = "订金录入列表";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOrderList_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.cbFlag.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 构造
		/// </summary>
		public frmOrderList()
		{
			InitializeComponent();
			// pcTitle belongs to the base list form; reparenting puts the load button and the
			// finished filter in that panel, so their designer coordinates are measured from it.
			sbLoad.Parent = pcTitle;
			cbFlag.Parent = pcTitle;
		}
		#region 打开调出单
		/// <summary>
		/// 打开调出单
		/// </summary>
		private void LoadBill()
		{
			DataRow dr;
			dr = gvList.GetDataRow(gvList.FocusedRowHandle);
			// The deposit is recorded on the POS form only when the bill carries an amount. Detail
			// lines are loaded either way.
			if (dr["F_Money"]!=System.DBNull.Value)
			{
				myPos.lbOrder.Text = "订金:"+POS.Class.SysVar.DoCheckStr( dr["F_Money"].ToString());
				myPos.strOrderID = dr["F_BillNum"].ToString();
				myPos.decOrderMoney = Convert.ToDecimal(dr["F_Money"]); 
			}
			POS.Class.Base bas=new POS.Class.Base();
			String LmSQL;
			// The first four characters of the bill number are the shop code, used to pick that
			// shop's price and storage rows.
			LmSQL = "select left(a.F_BillNum,4) as F_ShopNum,a.*,e.F_StorageNum,b.F_GoodsName,";
			LmSQL += "b.F_BrandName,b.F_TypeParent,b.F_TypeGroup,B.F_TypeName,"; 
			LmSQL += "b.F_StyleName,b.F_UnitName,b.F_ColorName,c.F_SizeName,d.F_Price,";
			LmSQL += "d.F_CostPrice,d.F_VIPPrice,e.F_StorageName,F_Dec ";
			LmSQL += "from t_PosOrderBillDetail a inner join v_tGoods b on a.F_GoodsNum = b.F_GoodsNum ";
			LmSQL += "inner join t_Size c on a.F_SizeNum = c.F_SizeNum ";
			LmSQL += "inner join t_GoodsPrice d on left(a.F_BillNum,4) = d.F_ShopNum ";
			LmSQL += "inner join  t_StorageName e on left(a.F_BillNum,4) = e.F_ShopNum ";
			LmSQL += "where a.F_GoodsNum = d.F_GoodsNum ";
			LmSQL += "and a.F_BillNum = '"+dr["F_BillNum"].ToString().Replace("'","''")+"'";
			bool bDec=false;
			decimal decMoney=0;
			POS.Class.SysClass SC=new POS.Class.SysClass();
            DataSet ds;
			ds=bas.GetDs(LmSQL);
			foreach(DataRow dr1 in ds.Tables[0].Rows)
			{
				
				DataRow ndr;
				ndr = myPos.SetGoods(dr1);
			
				if (ndr!=null)
				{
					ndr["F_Qty"] = dr1["F_Qty"];	//数量
					if(dr1["F_Dec"] == System.DBNull.Value) bDec = false;
					else bDec = Convert.ToBoolean(dr1["F_Dec"]);
					// When F_Dec is set the line is charged at the plain price, e.g. 99.50 x 2 =
					// 199.00. Otherwise the price first goes through GetTiny with intTiny and
					// intKeep before being multiplied by the quantity.
					if(bDec)
						decMoney = Convert.ToDecimal(ndr["F_Price"])*Convert.ToDecimal(dr1["F_Qty"]);  
					else
						decMoney = SC.GetTiny(Convert.ToDecimal(ndr["F_Price"]),intTiny,intKeep)*Convert.ToDecimal(dr1["F_Qty"]);  
					ndr["F_Money"] = decMoney;
				}
				else
				{
					// A null from SetGoods clears the deposit link and stops the loop. Lines
					// handled before the break are not undone here.
					myPos.lbOrder.Text = "订金:";
					myPos.strOrderID = "";
					myPos.decOrderMoney = 0; 
					break;
				}
			}
		}
		#endregion

		/// <summary>
		/// 新建
		/// </summary>
		protected override void NewBill()
		{
			frmOrder frm;
			base.NewBill ();
			frm = new frmOrder();
			// An empty psBill opens frmOrder for a new bill. The list is reloaded only if that
			// dialog returns OK.
			frm.psBill = "";
			if(frm.ShowDialog() == DialogResult.OK)
			{
				Retrieve(ucDate.dtStart,ucDate.dtEnd);
			}
			frm.Dispose();
		}
		/// <summary>
		/// 修改
		/// </summary>
		protected override void EditBill()
		{
			frmOrder frm;
			base.EditBill();

			if(gvList.RowCount ==0) return;
			if (gvList.FocusedRowHandle<0) return;
			// strBillNum is remembered so that Retrieve can focus the same bill again after the
			// edit.
			strBillNum = gvList.GetRowCellValue(gvList.FocusedRowHandle,"F_BillNum").ToString();
			frm = new frmOrder();
			frm.pbFlag = true;
			frm.psBill = gvList.GetRowCellValue(gvList.FocusedRowHandle,"F_BillNum").ToString();
			if(frm.ShowDialog() == DialogResult.OK)
			{
				Retrieve(ucDate.dtStart,ucDate.dtEnd);
			}
			frm.Dispose();
		}
		/// <summary>
		/// 删除
		/// </summary>
		protected override void DelBill()
		{
			bool bFinish;
			base.DelBill();
			
			if (gvList.FocusedRowHandle<0) return;
			POS.Class.SysClass SC=new POS.Class.SysClass();
			// The rights check runs before the finished check, so a user without FOrderMoneyDel
			// gets the rights message even for finished bills.
			if(!SC.GetRight(POS.Class.SysVar.sUID,"FOrderMoneyDel"))
			{
				POS.Class.BaseClass.YcMsg("你没有此功能权限！");
				return;
			}
			DataRow dr;
			dr = gvList.GetDataRow(gvList.FocusedRowHandle);
			if (dr["F_Finish"] == System.DBNull.Value) bFinish = false;
			else bFinish = Convert.ToBoolean(dr["F_Finish"]);
			if(bFinish )
			{
				POS.Class.BaseClass.YcErrMsg("不能删除已完成的单据！");
				return;
			}

			if(POS.Class.BaseClass.YcMsgBox2("真的要删除选定单据吗？")==DialogResult.No ) return;
			string Bill,SQL;
			Bill = dr["F_BillNum"].ToString();

			// Only the header table is deleted here. The grid row is removed and the action logged
			// only when ExecuteSQL returns 0.
			SQL = "delete from t_PosOrderBill where F_BillNum = '"+Bill.Replace("'","''")+"'";
			POS.Class.Base bas=new POS.Class.Base();
			if(bas.ExecuteSQL(SQL)==0)
			{
				gvList.DeleteRow(gvList.FocusedRowHandle);
				POS.Class.SysClass.WriteRecord(this.Text,btDel.Caption+Bill);
			}

		}

		/// <summary>
		/// 得到记录集
		/// </summary>
		/// <param name="ldtStart"></param>
		/// <param name="ldtEnd"></param>
		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			POS.Class.SysClass sc=new POS.Class.SysClass();
			// If the date range fails TestQueryDate, the grid keeps its current data.
			if(!sc.TestQueryDate(ldtStart,ldtEnd)) return;
			base.Retrieve( ldtStart, ldtEnd);
			String LmSQL;
			POS.Class.Base bas=new POS.Class.Base();
			DataSet ds;
			// The two queries differ only in F_Finish; isnull makes a null flag count as
			// unfinished.
			if(cbFlag.Text=="未完成")
			{
				LmSQL = "select * from t_PosOrderBill ";
					LmSQL += "where isnull(F_Finish,0) = 0 and left(F_BillNum,4) = '";
					LmSQL += (POS.Class.SysVar.sShopID ?? "").Replace("'","''")+"' and F_BillDate >= '"+ldtStart+"' ";
					LmSQL += "and F_BillDate <= '"+ldtEnd+"'";
			} else {
				LmSQL = "select * from t_PosOrderBill ";
					LmSQL += "where isnull(F_Finish,0) = 1 and left(F_BillNum,4) = '";
					LmSQL += (POS.Class.SysVar.sShopID ?? "").Replace("'","''")+"' and F_BillDate >= '"+ldtStart+"' ";
					LmSQL += "and F_BillDate <= '"+ldtEnd+"'";
			}
			ds = bas.GetDs(LmSQL);
			gcList.DataSource = ds.Tables[0].DefaultView;
			//调至原来的定位
			int iRow;
			// The search starts at row 0 for strBillNum; if it is found, focus moves from the
			// first row down by that offset.
			iRow = gvList.LocateByValue(0,gvList.Columns.ColumnByFieldName("F_BillNum"),strBillNum);
			if(iRow>=0)
			{
				gvList.MoveFirst();
				gvList.MoveBy(iRow);
			}
		}

		private void sbLoad_Click(object sender, System.EventArgs e)
		{
			// Without a focused row there is nothing to load. After loading, the list closes and
			// the POS form keeps the copied lines.
			if (gvList.FocusedRowHandle<0)
			{
				POS.Class.BaseClass.YcMsg("请选择需要调入定金单！");
				return;
			}
			LoadBill();
			this.Close();
		}
		/// <summary>
		/// 是否已完成
		/// </summary>
		private void cbFlag_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Finished bills cannot be loaded into the POS, and any change of the filter reloads
			// the list.
			if(cbFlag.Text =="已完成") sbLoad.Enabled = false;
			else sbLoad.Enabled = true;
			Retrieve(ucDate.dtStart,ucDate.dtEnd);
		}

		private void frmOrderList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				frmHelpMe frm = new frmHelpMe();
				frm.strName = this.Name;
				frm.ShowDialog();
				frm.Dispose();
			}
		}
	}
}
