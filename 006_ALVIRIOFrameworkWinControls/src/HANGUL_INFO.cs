namespace ALVIRIO.Framework.Win.Controls
{
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for HangulTable.
	/// </summary>
	public struct HANGUL_INFO
	{
		/// <summary>
		/// Stores originalChar with a flag and a char array.
		/// </summary>
		public bool bHangul;
		public char originalChar;
		public char[] chars;
	}
}
