namespace ALVIRIO.Win.Control {
	#region TableTitleStyle
	/// <summary>
	/// Table and Table1 both draw a table-type grid; Table1 differs only in its colour scheme.
	/// </summary>
	public enum TableTitleStyle {
		/// <summary>
		/// 테이블 타입 그리드 화면표현
		/// </summary>
		Table,
		/// <summary>
		/// 테이블 타입 그리드 화면표현(색상이 좋은 버전)
		/// </summary>
		Table1,
		/// <summary>
		/// 그리드 타입 그리드 화면표현
		/// </summary>
		Grid
	}
	#endregion
}
