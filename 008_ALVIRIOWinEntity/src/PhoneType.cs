namespace ALVIRIO.Win.Entity
{
	/// <summary>
	/// 전화번호 타입을 나타낸다.
	/// </summary>
	public enum PhoneType 
	{
		/// <summary>
		/// HP is the first member, so default(PhoneType) is HP, not INVALID_NO.
		/// </summary>
		HP,			// 핸드폰번호
		TN,			// 시내 전화번호
		INVALID_NO	// 둘다 아니면 INVALID_NO(잘못된 번호이다.)
	};
}
