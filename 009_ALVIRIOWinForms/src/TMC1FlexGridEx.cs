using System;
using System.ComponentModel;
using C1.Win.C1FlexGrid;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// C1FlexGrid에 ColVisable(머리글 행 표시)과 ReadOnly(편집 금지)를 더한 그리드.
	/// </summary>
	public class TMC1FlexGridEx : C1FlexGrid
	{
		private bool _colVisable = true;
		private bool _readOnly = false;

		/// <summary>
		/// 머리글(고정) 행을 보일지 여부. false이면 고정 행의 높이를 0으로 한다.
		/// </summary>
		[Category("모양")]
		[DefaultValue(true)]
		public bool ColVisable
		{
			get { return _colVisable; }
			set
			{
				_colVisable = value;
				for (int r = 0; r < Rows.Fixed && r < Rows.Count; r++)
					Rows[r].Height = value ? -1 : 0;
				Invalidate();
			}
		}

		/// <summary>
		/// 셀 편집을 막을지 여부. 설정할 때 있는 모든 열의 AllowEditing을 반대로 맞춘다.
		/// </summary>
		[Category("동작")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				_readOnly = value;
				for (int c = 0; c < Cols.Count; c++)
					Cols[c].AllowEditing = !value;
			}
		}
	}
}
