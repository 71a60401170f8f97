namespace ALVIRIO.Win.Control
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using ALVIRIO.Win.Forms;

	/// <summary>
	/// TMButtonTabControl의 페이지. 페이지는 탭 컨트롤의 DockPadding 안쪽을 채우고, 탭 버튼(TMButton)은
	/// 탭 컨트롤 위쪽 줄의 ButtonLocation에 놓인다. 버튼을 누르면 그 페이지가 선택되고, 선택된 페이지만
	/// 보인다. 버튼 모양은 탭 컨트롤의 TabStyle을 따른다(DetailTest는 TestTab1, Information은 TestTab2).
	/// </summary>
	[ToolboxItem(false), Designer(typeof(TMButtonTabPageDesigner))]
	public class TMButtonTabPage : Panel
	{
		private TMButton _button = new TMButton();
		private TMButtonTabControl _owner = null;
		private bool _selected = false;

		public TMButtonTabPage()
		{
			this.Dock = DockStyle.Fill;
			this.Visible = false;
			_button.Size = new Size(75, 20);
			_button.Click += new EventHandler(button_Click);
		}

		[Category("모양")]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				_button.Text = value;
				if (_owner != null) _owner.ButtonSort();
			}
		}

		[Category("레이아웃")]
		public bool Selected
		{
			get { return _selected; }
			set
			{
				_selected = value;
				_button.Selected = value;
				this.Visible = value;
				if (_owner == null) return;

				// 선택하면 다른 페이지의 선택을 해제한다.
				if (value)
				{
					foreach (TMButtonTabPage page in _owner.TabPages)
						if (page != this && page.Selected) page.Selected = false;
					BringToFront();
				}
				_owner.ButtonSort();
			}
		}

		[Browsable(false)]
		public Point ButtonLocation
		{
			get { return _button.Location; }
			set { _button.Location = value; }
		}

		[Browsable(false)]
		public int ButtonRight
		{
			get { return _button.Right; }
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			if (_owner != null)
			{
				_owner.Controls.Remove(_button);
				_owner.TabStyleChanged -= new EventHandler(owner_Changed);
				_owner.TabAutoResizeChanged -= new EventHandler(owner_Changed);
				_owner.TabAutoResizeXOffChanged -= new EventHandler(owner_Changed);
			}
			_owner = this.Parent as TMButtonTabControl;
			if (_owner != null)
			{
				_owner.Controls.Add(_button);
				_owner.TabStyleChanged += new EventHandler(owner_Changed);
				_owner.TabAutoResizeChanged += new EventHandler(owner_Changed);
				_owner.TabAutoResizeXOffChanged += new EventHandler(owner_Changed);
				owner_Changed(_owner, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _button.Dispose();
			base.Dispose(disposing);
		}

		// 탭 컨트롤의 스타일과 자동 크기 설정을 버튼에 적용한다.
		private void owner_Changed(object sender, EventArgs e)
		{
			if (_owner.TabStyle == TMTabControlStyle.Information)
				_button.ButtonStyle = TMButtonStyle.TestTab2;
			else
				_button.ButtonStyle = TMButtonStyle.TestTab1;
			_button.AutoResizeXOff = _owner.TabAutoResizeXOff;
			_button.AutoResize = _owner.TabAutoResize;
			_button.Selected = _selected;
			_owner.ButtonSort();
		}

		private void button_Click(object sender, EventArgs e)
		{
			this.Selected = true;
		}
	}
}
