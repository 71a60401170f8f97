namespace ALVIRIO.Win.Entity
{
	/// <summary>
	/// 코드와 이름을 가지는 객체의 인터페이스
	/// </summary>
	public interface ICodeName
	{
		/// <summary>
		/// 코드를 설정하거나 읽는다.
		/// </summary>
		object Code
		{
			// Typed as object; == on object compares references, so compare with Equals.
			get;
			set;
		}

		/// <summary>
		/// 이름을 설정하거나 읽는다.
		/// </summary>
		string Name
		{
			get;
			set;
		}
	}
}
