/*
 * Stores which of the four check boxes are ticked as the "DaySMS" key in the "Database" section of
 * Set.INI under Class.SysVar.sPath. Each box has its own digit, 1 to 4. On load, every digit found
 * in the stored value ticks its box. OK or F5 joins the digits of the ticked boxes in box order,
 * writes them back and closes. Cancel or Esc closes without writing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace POS
{
    public partial class frmDayEndSet : BaseClass.frmBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmDayEndSet()
        {
            InitializeComponent();
        }

        #region 按钮事件
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spBtnOk_Click(object sender, EventArgs e)
        {
            // An empty start means nothing ticked saves an empty value. Example: brand and the
            // third box ticked gives "1" then "13".
            string strDaySMS = "";
            if (chkEditBrand.Checked) strDaySMS = "1";
            if (chkEditTypeParent.Checked) strDaySMS += "2";   
            if (chkEditTypeGroup.Checked) strDaySMS += "3";
            if (chkEditType.Checked) strDaySMS += "4";          
            Class.SysVar.IniWriteValue("Database", "DaySMS",
                strDaySMS, Class.SysVar.sPath + "Set.INI");
            Class.BaseClass.YcMsg("操作成功！");
            Close();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spBtnCacel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 窗体加载
        private void frmDayEndSet_Load(object sender, EventArgs e)
        {
            string strValue = Class.SysVar.IniReadValue("Database", "DaySMS",
                Class.SysVar.sPath + "Set.INI");
            // Contains matches a digit anywhere, so digit order and repeats in the stored value do
            // not matter.
            if (strValue.Contains("1")) this.chkEditBrand.Checked = true;
            if (strValue.Contains("2")) this.chkEditTypeParent.Checked = true;
            if (strValue.Contains("3")) this.chkEditTypeGroup.Checked = true;
            if (strValue.Contains("4")) this.chkEditType.Checked = true;            
        }
        #endregion     

        #region F5保存
        /// <summary>
        /// F5保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDayEndSet_KeyDown(object sender, KeyEventArgs e)
        {
            // Passing null is harmless because spBtnOk_Click reads neither argument.
            if (e.KeyCode == Keys.F5) spBtnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape) Close();
        }
        #endregion      
    }
}
