using System;

namespace ALVIRIO.Win.Forms
{
	/// <summary>
	/// TMButton의 상태.
	/// </summary>
	public enum TMButtonState
	{
		Normal,
		MouseOver,
		Pushed,
		Inactive
	}

	/// <summary>
	/// TMButton의 모양. Common(그라데이션), Test1/Test2(평면 버튼), TestTab1/TestTab2(탭 버튼).
	/// </summary>
	public enum TMButtonStyle
	{
		Common,
		Test1,
		Test2,
		TestTab1,
		TestTab2
	}

	/// <summary>
	/// TMButton 텍스트의 그림자 효과.
	/// </summary>
	public enum TMButtonShadowStyle
	{
		None,
		Simple,
		Complex
	}
}
