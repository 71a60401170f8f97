using System;
using System.ComponentModel;
using System.Drawing;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// 테두리와 배경 이미지를 직접 그리는 패널.
	/// BorderStyle이 FixedSingle(기본값)이면 BorderColor로 1픽셀 테두리를, Fixed3D이면 Fixed3DColor
	/// (바깥 왼쪽·위, 안쪽 왼쪽·위, 안쪽 오른쪽·아래, 바깥 오른쪽·아래)로 2픽셀 입체 테두리를 그린다.
	/// Split이면 테두리 대신 위쪽에 구분선만 그린다. Image는 ImageAlignment에 맞춰 그린다.
	/// </summary>
	public class TMPanel : System.Windows.Forms.Panel
	{
		private Color _borderColor = Color.FromArgb(204, 204, 204);
		private Color[] _fixed3DColor = new Color[] {
			Color.FromArgb(193, 193, 193), Color.FromArgb(103, 103, 103),
			Color.FromArgb(0, 0, 0), Color.FromArgb(255, 255, 255) };
		private System.Windows.Forms.BorderStyle _borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		private Image _image = null;
		private ContentAlignment _imageAlignment = ContentAlignment.MiddleCenter;
		private bool _split = false;

		public TMPanel()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.DoubleBuffer
				| System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.UserPaint, true);
		}

		[Category("모양")]
		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}
		[Category("모양")]
		public Color[] Fixed3DColor
		{
			get { return _fixed3DColor; }
			set { _fixed3DColor = value; Invalidate(); }
		}
		[Category("모양")]
		[DefaultValue(System.Windows.Forms.BorderStyle.FixedSingle)]
		public new System.Windows.Forms.BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}
		[Category("모양")]
		public Image Image
		{
			get { return _image; }
			set { _image = value; Invalidate(); }
		}
		[Category("모양")]
		public ContentAlignment ImageAlignment
		{
			get { return _imageAlignment; }
			set { _imageAlignment = value; Invalidate(); }
		}
		[Category("모양")]
		public bool Split
		{
			get { return _split; }
			set { _split = value; Invalidate(); }
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int r = Width - 1, b = Height - 1;

			if (_image != null)
			{
				int x = 0, y = 0;
				switch (_imageAlignment)
				{
					case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
						x = (Width - _image.Width) / 2; break;
					case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
						x = Width - _image.Width; break;
				}
				switch (_imageAlignment)
				{
					case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
						y = (Height - _image.Height) / 2; break;
					case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
						y = Height - _image.Height; break;
				}
				g.DrawImage(_image, x, y, _image.Width, _image.Height);
			}

			if (_split)
			{
				// 구분선: 어두운 선 아래에 밝은 선
				using (Pen p1 = new Pen(_borderColor)) g.DrawLine(p1, 0, 0, r, 0);
				using (Pen p2 = new Pen(Color.White)) g.DrawLine(p2, 0, 1, r, 1);
				return;
			}
			switch (_borderStyle)
			{
				case System.Windows.Forms.BorderStyle.FixedSingle:
					using (Pen p = new Pen(_borderColor)) g.DrawRectangle(p, 0, 0, r, b);
					break;
				case System.Windows.Forms.BorderStyle.Fixed3D:
					if (_fixed3DColor == null || _fixed3DColor.Length < 4) break;
					for (int i = 0; i < 2; i++)
					{
						using (Pen tl = new Pen(_fixed3DColor[i]))
						{
							g.DrawLine(tl, i, i, r - i, i);
							g.DrawLine(tl, i, i, i, b - i);
						}
						using (Pen br = new Pen(_fixed3DColor[3 - i]))
						{
							g.DrawLine(br, i, b - i, r - i, b - i);
							g.DrawLine(br, r - i, i, r - i, b - i);
						}
					}
					break;
			}
		}
	}
}
