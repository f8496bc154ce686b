/*
 * Copies local format data into database tables: bill and receipt report formats, grid layout XML
 * files from the FZFormat folder and the Set.ini parameter file, each chosen by a checkbox. OK
 * first checks the software version, then requires at least one checked box and a Yes confirmation
 * before DoUpDate runs the checked uploads in turn. Both buttons stay disabled while the uploads
 * run and are re-enabled afterwards. Each upload writes its progress or result to the status
 * label.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using POS.Class;
namespace POS
{
    public partial class UpDateFormat : BaseClass.frmBase
    {
        public UpDateFormat()
        {
            InitializeComponent();

        }

        /// <summary>
        /// F1 opens the help dialog for this form; Escape closes the form.
        /// </summary>
        private void UpDateFormat_KeyDown(object sender, KeyEventArgs e)
        {
            //F1
            if (e.KeyCode == Keys.F1)
            {
                POS.frmHelpMe frm = new frmHelpMe();
                // Passes this form's Name, which the designer sets to "UpDateFormat".
                frm.strName = this.Name;
                frm.ShowDialog();
                frm.Dispose();
            }
         
            //'退出
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }

        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            SysClass sc = new SysClass();
            // The version check runs first, so a failing check stops the click before the
            // empty-selection check.
            if (!sc.DoCheckVersion())
            {
                POS.Class.BaseClass.YcMsg("软件版本号不正确，不能上传！");
                return;
            }

            if (!this.chkReport.Checked && !this.chkGrid.Checked && !this.ckBoxLocalSet.Checked)
            {
                POS.Class.BaseClass.YcMsg("至少要选择一个项目!~");
                return;
            }

            // Any answer but Yes leaves everything unchanged.
            if (POS.Class.BaseClass.YcMsgBox("上传格式是将本地格式上传到服务器，供其它店铺下载，你真的要进行此操作吗?") == DialogResult.Yes)
            {
                // The finally block re-enables both buttons even if an upload throws; the
                // exception still leaves the handler.
                try
                {
                    this.btnOK.Enabled = false;
                    this.btnClose.Enabled = false;
                    this.DoUpDate();
                }
                finally
                {
                    this.btnOK.Enabled = true;
                    this.btnClose.Enabled = true;
                }

            }

        }


        /// <summary>
        /// Runs in the order grid, report, local settings; if one throws, the later ones are
        /// skipped.
        /// </summary>
        private void DoUpDate()
        {
            if (this.chkGrid.Checked)
                this.UpDateGrid();

            if (this.chkReport.Checked)
            {
                this.UpDateReport();
            }


                if (this.ckBoxLocalSet.Checked)
                {
                    this.UpDateLocalSet();
                }
        }


        private void UpDateReport()
        {
            this.toolLab.Text = "正在上传单据报表格式!~";
            OleHelper olehelper = new OleHelper();
            DataSet ds = olehelper.GetQuery("select FType,FName,FReport,FDefault from t_Report");
            Base bll = new Base();
            // Clearing t_ReportTmp first means the save leaves it holding just the rows copied
            // below.
            bll.ExecuteSQL("delete from t_ReportTmp");
            DataSet tmpds = bll.GetDs("select * from t_ReportTmp");
            DataTable Addtb = tmpds.Tables[0];
            DataRow SaveRow = null;
            foreach (DataRow tempr in ds.Tables[0].Rows)
            {
                SaveRow = Addtb.NewRow();
                SaveRow["FType"] = tempr["FType"];
                SaveRow["FName"] = tempr["FName"];
                SaveRow["FReport"] = tempr["FReport"];
                SaveRow["FDefault"] = tempr["FDefault"];
                Addtb.Rows.Add(SaveRow);
            }
            // The completion text is set only when SaveData returns 0; otherwise the label keeps
            // the "uploading" text.
            if (bll.SaveData(tmpds, "select * from t_ReportTmp") == 0)
            {
                this.toolLab.Text = "单据报表格式上传完成!~";
            }
        }

        private void UpDateGrid()
        {
            this.toolLab.Text = "正在上传本地表格格式!~";
            string FilePath = Application.StartupPath + @"\FZFormat\";
            if (!Directory.Exists(FilePath))
            {
                this.toolLab.Text = "没有本地表格格式!~";
                return;
            }
            string strSql = "Select F_Name,F_Stream from t_PosBillFormat";
            DataSet tmpds = POS.Class.BaseClass.GetDataSet(strSql);
            string[] Files = Directory.GetFiles(FilePath, "*.XML");
            // An existing folder with no .XML files ends the upload, with the same message as a
            // missing folder.
            if (Files.Length == 0)
            {
                this.toolLab.Text = "没有本地表格格式!~";
                return;
            }
            DataRow[] drs;
            DataRow dr;
            string FileName = "";
            FileStream fs;
            BinaryReader br;
            MemoryStream Ms;
            string[] PathParts;
            for (int i = 0; i <= Files.Length - 1; i++)
            {
                fs = new System.IO.FileStream(Files[i], FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                // The whole file is read into memory at once, and its length is cast to int.
                Ms = new MemoryStream(br.ReadBytes((int)fs.Length));
                br.Close();
                // Keeps only the text after the last backslash, e.g. "C:\App\FZFormat\Bill.XML"
                // gives "Bill.XML".
                PathParts = Files[i].Split('\\');
                FileName = PathParts[PathParts.Length - 1];
                // Rows are matched by file name: the first match gets the new bytes, and a file
                // with no match adds a new row, so rows for deleted files stay.
                drs = tmpds.Tables[0].Select("F_Name='" + FileName + "'");
                if (drs.Length > 0)
                {
                    dr = drs[0];
                    dr["F_Stream"] = Ms.ToArray();
                }
                else
                {
                    dr = tmpds.Tables[0].NewRow();
                    dr["F_Name"] = FileName;
                    dr["F_Stream"] = Ms.ToArray();
                    tmpds.Tables[0].Rows.Add(dr);
                }
                Ms.Close();
            }
            // SaveData returns a message here, and an empty string counts as success.
            string ReturnValue = POS.Class.BaseClass.SaveData(tmpds, strSql);
            if (ReturnValue.Length > 0)
                POS.Class.BaseClass.YcMsg(ReturnValue);
            else
                this.toolLab.Text = "本地表格格式上传完成!~";
        }


        private void UpDateLocalSet()
        {
            this.toolLab.Text = "正在上上传本地参数设置!~";
             string FilePath = Application.StartupPath +"\\Set.ini";
             if (!File.Exists(FilePath))
             {
                 this.toolLab.Text = "未找到本地参数格式文本!~";
                 return;
             }
            // The file is decoded as GB2312, then encoded again with the machine's default code
            // page, so the stored bytes follow that code page.
            StreamReader reader = new StreamReader(FilePath, Encoding.GetEncoding("gb2312"));
            MemoryStream Ms = new MemoryStream(Encoding.Default.GetBytes(reader.ReadToEnd()));
            reader.Close();
            Base bll = new Base();
            // Deletes every row and then adds a single row named "Set", so the table always holds
            // just this file.
            bll.ExecuteSQL("delete from t_LocalSet");
            DataSet tmpds = bll.GetDs("select * from t_LocalSet");

            DataRow dr = tmpds.Tables[0].NewRow();
            dr["F_FileName"] = "Set";
            dr["F_Stream"]=Ms.ToArray();
            reader.Close();
            tmpds.Tables[0].Rows.Add(dr);

            if (bll.SaveData(tmpds, "select * from t_LocalSet") == 0)
            {
                this.toolLab.Text = "本地参数格式上传完成!~";
            }
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }




 
    }
}
