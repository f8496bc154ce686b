using System;
using System.Drawing;
using System.Windows.Forms;

namespace POS
{
	/// <summary>
	/// 会员照片/签名: shows the picture the opener binds to edtPhoto.Image through bindPhoto
	/// (the stored bytes of t_VIPClient.F_Photo or F_Sign).
	/// </summary>
	public class ShowPhotoFrm : BaseClass.frmDialog
	{
		public System.Windows.Forms.BindingSource bindPhoto;
		public DevExpress.XtraEditors.PictureEdit edtPhoto;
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindPhoto = new System.Windows.Forms.BindingSource(this.components);
			this.edtPhoto = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.bindPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPhoto.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// edtPhoto
			// 
			this.edtPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtPhoto.Name = "edtPhoto";
			this.edtPhoto.Properties.ReadOnly = true;
			this.edtPhoto.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			this.edtPhoto.TabIndex = 0;
			// 
			// ShowPhotoFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(300, 340);
			this.Name = "ShowPhotoFrm";
			this.Text = "会员照片";
			this.Load += new System.EventHandler(this.ShowPhotoFrm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ShowPhotoFrm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.bindPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPhoto.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public ShowPhotoFrm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// edtPhoto joins the form only now, so the opener's binding first reads its value here,
		/// through Photo_Format: the stored bytes become the picture, and a member with no picture
		/// (DBNull, which some runtimes cannot bind to Image) gets a blank one.
		/// </summary>
		private void ShowPhotoFrm_Load(object sender, System.EventArgs e)
		{
			foreach (Binding b in edtPhoto.DataBindings)
				b.Format += new ConvertEventHandler(this.Photo_Format);
			this.Controls.Add(this.edtPhoto);
		}

		private void Photo_Format(object sender, ConvertEventArgs e)
		{
			byte[] bytes = e.Value as byte[];
			if (e.Value is DBNull)
			{
				e.Value = new Bitmap(1, 1);
				return;
			}
			if (bytes == null) return;
			try
			{
				e.Value = Image.FromStream(new System.IO.MemoryStream(bytes));
			}
			catch (ArgumentException)
			{
				e.Value = new Bitmap(1, 1);
			}
		}

		private void ShowPhotoFrm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				this.Close();
			}
		}
	}
}
