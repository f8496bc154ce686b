/*
 * Declares, for one part of the main form, a private delegate type for parameterless calls that
 * return nothing.
 */
#region 命名空间
using System.Windows.Forms;
using System.Xml.Schema;

using BaseClass;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using Personnel.Template;
using DevExpress.XtraEditors.Controls;

#endregion

namespace POS
{
    public partial class frmMain : BaseClass.frmBase
    {
        #region 类  定  义
        /// <summary>
        /// Being private, only code inside frmMain can use this delegate type.
        /// </summary>
        private delegate void BeginInvokeDelegate();
        #endregion
    }
}
