using System;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// 텍스트박스. Validater는 형식 이름("TMTextBox")으로 입력 컨트롤을 찾는다.
	/// </summary>
	public class TMTextBox : System.Windows.Forms.TextBox
	{
	}
}
