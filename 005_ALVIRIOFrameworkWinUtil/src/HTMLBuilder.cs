using System.Collections;
using System.Text;

namespace ALVIRIO.Framework.Win.Util
{
	/// <summary>
	/// 행 목록으로 HTML 테이블 문자열을 만든다
	/// </summary>
	public class HTMLBuilder : ArrayList
	{
		private Hashtable m_hstTDRows;
		private Hashtable m_hstTRRows;

		public HTMLBuilder()
		{
			m_hstTDRows = new Hashtable();
			m_hstTRRows = new Hashtable();

		}

		/// <summary>
		/// HTML 형식으로 된 html 테이블을 만든다
		/// </summary>
		/// <returns>HTML 테이블</returns>
		public string WriteHTML()
		{
			int rowCnt = 0;
			int colCnt = 0;

			Hashtable hstTD = null;
			StringBuilder notefile = new StringBuilder();
			// The Excel namespace and the x:str on each TD make the spreadsheet keep cell text as
			// strings, so values like leading-zero codes are not turned into numbers.
			notefile.Append("<HTML  xmlns:x='urn:schemas-microsoft-com:office:excel'><HEAD><meta content='text/html; charset=ks_c_5601-1987'></HEAD><BODY><TABLE border='1' bordercolor='#AAAAAA'>");

			foreach(ArrayList aryCells in this)
			{
				if(m_hstTRRows.ContainsKey(rowCnt))
				{
					notefile.Append(string.Format("<TR {0} >", m_hstTRRows[rowCnt].ToString()));
				}
				else
				{
					notefile.Append("<TR>");
				}

				if(m_hstTDRows.ContainsKey(rowCnt))
				{
					hstTD = (Hashtable)m_hstTDRows[rowCnt];
				}
				else
				{
					hstTD = null;
				}

				foreach(object objContents in aryCells)
				{
					if(hstTD != null && hstTD.ContainsKey(colCnt))
					{
						notefile.Append(string.Format("<TD {0} x:str>", hstTD[colCnt].ToString()));
						
					}
					else
					{
						notefile.Append("<TD  x:str>");	
					}
					// '&', '<' and '>' in cell text are written as entities, so data stays text; a null
					// cell throws.
					notefile.Append(objContents.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
					notefile.Append("</TD>");
					colCnt++;
				}

				notefile.Append("</TR>");
				// The column counter restarts for each row so TD attributes stay keyed per row.
				colCnt = 0;

				rowCnt++;
			}
			notefile.Append("</TABLE></BODY></HTML>");
			return notefile.ToString();
		}

		/// <summary>
		/// HTML 테이블의 TR 부에 앨리먼트의 속성을 지정한다.
		/// </summary>
		/// <param name="row">HTML 태이블에 TR 행 인덱스(row == ArrayOfArrayList 에 index와 같다)</param>
		/// <param name="attr">TR 요소의 attr 에 지정할 내용</param>
		public void SetTRAttribute(int row, string attr)
		{
			// Replacing instead of adding avoids the duplicate-key exception from Hashtable.Add.
			if(m_hstTRRows.ContainsKey(row))
			{
				m_hstTRRows.Remove(row);
			}

			m_hstTRRows.Add(row, attr);
		}

		/// <summary>
		/// HTML 테이블의 TR 부의 앨리먼트의 속성을 가져온다.
		/// </summary>
		/// <param name="row">HTML 태이블에 TR 행 인덱스(row == ArrayOfArrayList 에 index와 같다)</param>
		/// <returns>TR 앨리먼트의 attr의 값</returns>
		public string GetTRAttribute(int row)
		{
			if(m_hstTRRows.ContainsKey(row))
			{
				return m_hstTRRows[row].ToString();
			}
			else
				return "";
		}
		/// <summary>
		/// HTML 테이블의 TD 부에 앨리먼트의 속성을 지정한다.
		/// </summary>
		/// <param name="row">HTML 테이블에 TR 행 인덱스(row == ArrayOfArrayList 에 index와 같다</param>
		/// <param name="col">HTML 테이블에 TD 열 인덱스(col == ArrayOfArrayList 의 행에 index와 같다</param>
		/// <param name="attr">TD 앨리먼트에 attr 에 지정할 내용</param>
		public void SetTDAttribute(int row, int col, string attr)
		{
			Hashtable columns = null;
			
			if(!m_hstTDRows.ContainsKey(row))
				m_hstTDRows.Add(row, new Hashtable());
			
			columns= (Hashtable)m_hstTDRows[row];

			if(columns.ContainsKey(col))
				{
					columns.Remove(col);
				}
			columns.Add(col, attr);
		}

		/// <summary>
		/// HTML 테이블의 TD 부의 앨리먼트의 속성을 가져온다.
		/// </summary>
		/// <param name="row">HTML 태이블에 TR 행 인덱스(row == ArrayOfArrayList 에 index와 같다)</param>
		/// <param name="col">HTML 태이블에 TD 열 인덱스(col == ArrayOfArrayList 의 행에 index와 같다</param>
		/// <returns>TD 앨리먼트의 attr 의 값</returns>
		public string GetTDAttribute(int row, int col)
		{
			Hashtable columns = null;

			if(m_hstTDRows.ContainsKey(row))
			{
				columns= (Hashtable)m_hstTDRows[row];
				if(columns.ContainsKey(col))
					return columns[col].ToString();
			}

			return "";
		}
	}
}
