using System;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// 모서리를 깎을 픽셀 수. 왼쪽 위부터 시계 방향으로 네 모서리의 값을 갖는다.
	/// </summary>
	public class CornerCut
	{
		/// <summary>
		/// 깎지 않은 모서리.
		/// </summary>
		public static readonly CornerCut Empty = new CornerCut(0);

		private int _leftTop = 0;
		private int _rightTop = 0;
		private int _rightBottom = 0;
		private int _leftBottom = 0;

		public CornerCut(int all) : this(all, all, all, all)
		{
		}
		public CornerCut(int leftTop, int rightTop, int rightBottom, int leftBottom)
		{
			_leftTop = leftTop;
			_rightTop = rightTop;
			_rightBottom = rightBottom;
			_leftBottom = leftBottom;
		}

		public int LeftTop { get { return _leftTop; } }
		public int RightTop { get { return _rightTop; } }
		public int RightBottom { get { return _rightBottom; } }
		public int LeftBottom { get { return _leftBottom; } }
	}
}
