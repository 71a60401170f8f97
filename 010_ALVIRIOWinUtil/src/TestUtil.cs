/*
 * Maps a facility type name to a two-letter code through a fixed switch; the match is exact and
 * case-sensitive.
 */
namespace ALVIRIO.Win.Util
{
	public class TestUtil
	{
		
		public static string GetFacCode(string facName)
		{
			string facCode = "";
			switch(facName)
			{
				case "AGW":
					facCode = "AG";
					break;
				case "DSLAM":
					facCode = "CO";
					break;
				case "FLCC":
					facCode = "FC";
					break;
				case "FLCD":
					facCode = "FD";
					break;
				case "IDLC":
					facCode = "FI";
					break;
				case "EPON":
					facCode = "FT";
					break;
				case "WPON":
					facCode = "FT";
					break;	
				// Any unlisted name, a differently cased one, or null falls back to the DSLAM
				// code.
				default:
					facCode = "CO";
					break;
			}

			return facCode;
		}
	}
}
