using System.Windows.Forms;

namespace ALVIRIO.Win.Control {
	#region TMTabControlStyle
	public enum TMTabControlStyle {
		/// <summary>상세조회</summary>
		DetailTest,
		/// <summary>정보</summary>
		Information
	}
	#endregion
}
