/*
 * Shows the current shop's notices for a chosen date range in a read-only memo. The constructor
 * stores a date-list index, Load applies it to the date picker, and then the query runs; the
 * refresh button re-runs the same query. Matching rows, ordered by descending message number, are
 * joined into one block of text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseClass;
using System.Data ;
using POS.Class;

namespace POS
{
	public class frmMsgShow :BaseClass.frmBase
	{
        private DevExpress.XtraEditors.SimpleButton spBtnRefreshMsg;
        private DevExpress.XtraEditors.LabelControl lblMsg;
        private DevExpress.XtraEditors.MemoEdit meNotify;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public uDateControl.uDate uDate1;
	
				
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spBtnRefreshMsg = new DevExpress.XtraEditors.SimpleButton();
            this.lblMsg = new DevExpress.XtraEditors.LabelControl();
            this.uDate1 = new uDateControl.uDate();
            this.meNotify = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.meNotify.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spBtnRefreshMsg
            // 
            this.spBtnRefreshMsg.Location = new System.Drawing.Point(421, 6);
            this.spBtnRefreshMsg.Name = "spBtnRefershMsg";
            this.spBtnRefreshMsg.Size = new System.Drawing.Size(75, 23);
            this.spBtnRefreshMsg.TabIndex = 7;
            this.spBtnRefreshMsg.Text = "刷 新 (&R)";
            this.spBtnRefreshMsg.Click += new System.EventHandler(this.spBtnRefreshMsg_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lblMsg.Appearance.Options.UseForeColor = true;
            this.lblMsg.Location = new System.Drawing.Point(5, 13);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(52, 14);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "今日通告:";
            // 
            // uDate1
            // 
            this.uDate1.Location = new System.Drawing.Point(73, 5);
            this.uDate1.Name = "uDate1";
            this.uDate1.Size = new System.Drawing.Size(342, 25);
            this.uDate1.TabIndex = 5;
            // 
            // meNotify
            // 
            this.meNotify.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.meNotify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meNotify.Location = new System.Drawing.Point(0, 37);
            this.meNotify.Name = "meNotify";
            this.meNotify.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.meNotify.Properties.ReadOnly = true;
            this.meNotify.Size = new System.Drawing.Size(642, 479);
            this.meNotify.TabIndex = 9;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.uDate1);
            this.panelControl1.Controls.Add(this.lblMsg);
            this.panelControl1.Controls.Add(this.spBtnRefreshMsg);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(642, 37);
            this.panelControl1.TabIndex = 10;
            // 
            // frmMsgShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(642, 516);
            this.Controls.Add(this.meNotify);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmMsgShow";
            this.ShowInTaskbar = true;
            this.Text = "消息查看";
            this.Load += new System.EventHandler(this.frmMsgShow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.meNotify.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Index into uDate1.DateList. It is stored by the constructor and applied only in Load.
        /// </summary>
        private int iIdx = 0;

		public frmMsgShow(int i)
		{
			InitializeComponent();
		    this.iIdx = i;
		}

        
        private void frmMsgShow_Load(object sender, EventArgs e)
        {
            this.uDate1.DateList.SelectedIndex = iIdx;

            DoShowMsg();
           
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. A null value
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void DoShowMsg()
        {
            string strSql;
            // A message matches if its end date is before 2000-01-01 or is on or after the time
            // from SysVar.GetDateTime.
            strSql = "select * from t_Message a,t_MessageDetail b where a.F_MessageNum = b.F_MessageNum and b.F_ShopNum = '"
                     + SqlText(SysVar.sShopID)
                     + "' and a.F_Date BETWEEN '" + SqlText(this.uDate1.BeginDate)
                     + "' and '" + SqlText(this.uDate1.EndDate)
                     + "' and (a.F_EndDate < '2000-01-01' or a.F_EndDate >='" + SqlText(SysVar.GetDateTime())
                     + "')  order by a.F_MessageNum Desc";
            DataSet ds = null ;
            Base bc = new Base();
            // An iConnect of 1 reads from the remote server and database. Any other value uses the
            // local GetDs.
            if (SysVar.iConnect == 1)

                ds = bc.GetRemoteDsEx(strSql, SysVar.sRemotServer, SysVar.sRemotDB);
            else
                ds = bc.GetDs(strSql);

            // Clearing first makes a refresh replace the text instead of appending to it.
            this.meNotify.Text = "";
            int index = 0 ;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The separator goes only between messages, so two rows give: block, three CRLFs,
                // block.
                if (index  != 0)
                    meNotify.Text = meNotify.Text + '\r' + '\n' + '\r' + '\n' + '\r' + '\n';
                // Each block is a subject line with the date in parentheses, the indented main
                // point, a content label, and the indented message text.
                meNotify.Text = meNotify.Text  + "主题:(" + Convert.ToDateTime(dr["F_Date"]).ToString() + ")" + '\r' + '\n' + "    " + dr["F_MainPoint"].ToString() +  '\r' + '\n' + "内容:" + '\r' + '\n' + "    " + dr["F_Message"].ToString() ;
                index ++ ;
            }
            ds.Dispose();
            
        }

        private void spBtnRefreshMsg_Click(object sender, EventArgs e)
        {
            this.DoShowMsg();
        }

        
			
	}
}
