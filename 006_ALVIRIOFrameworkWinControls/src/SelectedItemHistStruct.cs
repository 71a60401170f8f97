/*
 * A plain value type pairing a name and value with a timestamp.
 */
namespace ALVIRIO.Framework.Win.Controls
{
	using System;
	using System.Windows.Forms;

	public struct SelectedItemHistStruct
	{
		public string Name;
		public string Value;
		public DateTime SelectDateTime;
	}
}
