using System;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// 레이블. TMSpanTable2, TMTableControl의 셀과 화면의 제목에 사용한다.
	/// </summary>
	public class TMLabel : System.Windows.Forms.Label
	{
	}
}
