using System;
using System.Drawing;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// 컨트롤 그리기에 공통으로 쓰는 함수.
	/// </summary>
	public sealed class Common
	{
		private Common()
		{
		}

		/// <summary>
		/// 모서리를 깎지 않은 테두리 포인트를 반환합니다.
		/// </summary>
		public static Point[] GetBorderPointsByCC(int x, int y, int width, int height)
		{
			return GetBorderPointsByCC(x, y, width, height, CornerCut.Empty);
		}

		/// <summary>
		/// 네 모서리를 cc만큼 계단 모양으로 깎은 테두리 포인트를 반환합니다. 왼쪽 위에서 시작해
		/// 시계 방향으로 12개의 점을 돌며, cc가 모두 1이면 TMButton의 Common 테두리와 같다.
		/// </summary>
		public static Point[] GetBorderPointsByCC(int x, int y, int width, int height, CornerCut cc)
		{
			if (cc == null) cc = CornerCut.Empty;
			int lt = cc.LeftTop, rt = cc.RightTop, rb = cc.RightBottom, lb = cc.LeftBottom;
			Point[] retPts = new Point[]
			{
				new Point(lt, 0),
				new Point(width - rt, 0),
				new Point(width - rt, rt),
				new Point(width, rt),
				new Point(width, height - rb),
				new Point(width - rb, height - rb),
				new Point(width - rb, height),
				new Point(lb, height),
				new Point(lb, height - lb),
				new Point(0, height - lb),
				new Point(0, lt),
				new Point(lt, lt)
			};
			for (int ix = 0; ix < retPts.Length; ix++)
				retPts[ix].Offset(x, y);
			return retPts;
		}
	}
}
