using System;
using System.Text;
using System.Text.RegularExpressions;

namespace ALVIRIO.Win.Entity
{
	/// <summary>
	/// 전화번호 데이터 클래스
	/// </summary>
	[Serializable]
	public class PhoneData
	{
		/// <summary>
		/// \d also matches non-ASCII decimal digits; isNumeric and the part setters reject those,
		/// so any part containing them is stored as empty.
		/// </summary>
		private static Regex extractNumberExp = new Regex("[\\d]+");

		/**
		 * 지역번호
		 */	
		private string ddd = "";
			
		/**
		 * 국번(지역번호 다음번호)
		 */	
		private string tnPrefix = "";
		/**
		 * 전화번호 뒷 4자리
		 */
		private string tnLast = "";
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public PhoneData()
        {
        }
		
		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="tn">.-없이 번호만 넣는다. 예)0212345678, 0331234567</param>
		public PhoneData(string tn) 
		{
			setFullNo(tn);
        }

		/// <summary>
		/// 유효한 지역번호인지에 대한 정보를 반환
		/// </summary>
		/// <param name="t_ddd">체크할 지역번호</param>
		/// <returns>유효한 지역번호이면 true, 아니면 false</returns>
		public bool IsValidDdd(string t_ddd)
		{
			return IsValidTnDdd(t_ddd) || IsValidHpDdd(t_ddd);
		}
		
		/// <summary>
		/// 유효한 번호인지에 대한 정보를 반환
		/// </summary>
		/// <returns></returns>
		public bool IsValidTnInfo() 
		{
			if (ddd != null && !ddd.Equals("") && tnPrefix != null && !tnPrefix.Equals("") && tnLast != null && !tnLast.Equals("")) 
			{
				return true;
			} 
			else 
			{
				return false;
			}
		}

		private void SetBlank()
		{
			ddd = "";
			tnPrefix = "";
			tnLast = "";
			
		}

		/// <summary>
		/// Null input or fewer than 9 digits clears all parts. Example: "02-1234-5678" becomes
		/// "0212345678" and splits into 02/1234/5678; "0311234567" splits into 031/123/4567.
		/// </summary>
		private void setFullNo(string tn)
		{
			if(tn == null) 
			{
				SetBlank();
			} 
			else 
			{
				tn = replaceTn(tn);
				if(tn.Length < 9) 
				{
					SetBlank();
				} 
				else 
				{
					// 00으로 시작하면 앞자리 0을 하나 제거한다.
					if(tn.StartsWith("00")) 
					{
						// Together with the TnPrefix setter, this lets RegularNo output be read
						// back: "00201234567" becomes "0201234567", and its prefix "0123" is then
						// stored as "123".
						tn = tn.Substring(1);
					}

					// 002로 시작하는 것을 보정한다.
					if(tn.StartsWith("00")) 
					{
						tn = tn.Substring(1);
					}

					tn = tn.Trim();

					int length=tn.Length;
					int h_len=3;
					// 02로 시작하면 지역번호는 2자리, 그 외에는 3자리이다.
					if(tn.StartsWith("02")) 
					{
						h_len=2;
					}

					string d="";
					string tp="";
					string tl="";
				
					try
					{
						d=tn.Substring(0, h_len);
						// The prefix is whatever lies between the area code and the last four
						// digits. Its length is not limited to 3–4 here: the setter rejects fewer
						// than 3, and IsValidTn rejects more than 4.
						tp=tn.Substring(h_len, length-4-h_len);
						tl=tn.Substring(length-4);

						// 숫자가 아닌 것이 포함되어 있을 경우 INVALID_NO이다.
						if(!(isNumeric(d) && isNumeric(tp) && isNumeric(tl)))
						{
							SetBlank();
						}
					}
					catch (Exception ex) 
					{
						System.Console.WriteLine("Occurred Exception in PhoneData.SetFullNo :tn-->" + tn);
						System.Console.WriteLine(ex.StackTrace);
						SetBlank();
						return;
					}
				
					// Each setter re-checks its part, so a part that failed the check above ends
					// up empty.
					Ddd = d;
					TnPrefix = tp;
					TnLast = tl;
				}
				
			}

		}

		/// <summary>
		/// 유효한 전화번호의 앞자리 번호인지 체크한다.
		/// </summary>
		/// <param name="tnDdd">체크하고자 하는 번호</param>
		/// <returns>유효한 번호이면 true, 아니면 false</returns>
		public bool IsValidTnDdd(string tnDdd)
		{       // 앞자리에 오는 것들 중 시내전화는 이것들이 다이다. 변경되거나 새로운 전화번호앞자리가 올 경우 '추가'해주기 바람.
			if(tnDdd == null) 
			{
				return false;
			} 
			else if(tnDdd.Equals("02") || 
				tnDdd.Equals("031") || tnDdd.Equals("032") || tnDdd.Equals("033") || 
				tnDdd.Equals("041") || tnDdd.Equals("042") || tnDdd.Equals("043") || 
				tnDdd.Equals("051") || tnDdd.Equals("052") || tnDdd.Equals("053") || tnDdd.Equals("054") || tnDdd.Equals("055") ||
				tnDdd.Equals("061") || tnDdd.Equals("062") || tnDdd.Equals("063") || tnDdd.Equals("064")) 
			{
				return true;
			} 
			else 
			{
				return false;
			}    
		}

		/// <summary>
		/// 현재 유효한 시내전화 앞자리 번호인지 알려준다.
		/// </summary>
		/// <returns>유효한 전화번호 지역번호이면 true, 아니면 false</returns>
		public bool IsValidTnDdd() 
		{
			return IsValidTnDdd(ddd);
		}

		/// <summary>
		/// 유효한 핸드폰 앞자리 번호인지 체크한다.
		/// </summary>
		/// <param name="hpDdd">체크하고자 하는 번호</param>
		/// <returns>유효한 번호이면 true, 아니면 false</returns>
		public bool IsValidHpDdd(string hpDdd)
		{       
			if(hpDdd == null) 
			{
				return false;
			} 
			
			// 핸드폰번호잉 많아짐에 따라 유효한 핸드폰번호체크 구문 변경.
			else if(hpDdd.Equals("010") || hpDdd.Equals("019") || hpDdd.Equals("016") || hpDdd.Equals("017") || hpDdd.Equals("011") || hpDdd.Equals("013") || hpDdd.Equals("018")) 
			{
				return true;
			} 
			else 
			{
				return false;
			}   
		}

		/// <summary>
		/// 현재 유효한 핸드폰 앞자리 번호인지 알려준다.
		/// </summary>
		/// <returns>유효한 핸드폰 지역번호이면 true, 아니면 false</returns>
		public bool IsValidHpDdd() 
		{        
			return IsValidHpDdd(ddd);
		}

		/// <summary>
		/// 유효한 전화번호인지 체크한다.
		/// </summary>
		/// <returns>전화번호가 유효할 경우 true 유효하지 않을 경우 false</returns>
		public bool IsValidTn() 
		{
			// The setter guarantees at least 3 prefix digits but not at most 4. A 12-digit input
			// such as 031 plus 5 plus 4 digits is rejected here.
			if(IsValidTnInfo() && IsValidTnDdd() && (TnPrefix.Length == 3 || TnPrefix.Length == 4) && TnLast.Length == 4) 
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 유효한 핸드폰번호인지 체크한다.
		/// </summary>
		/// <returns>유효한 핸드폰번호이면 true, 아니면 false</returns>
		public bool IsValidHp() 
		{
			if(IsValidTnInfo() && IsValidHpDdd() && (TnPrefix.Length == 3 || TnPrefix.Length == 4) && TnLast.Length == 4) 
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// 전화번호 타입을 리턴해준다.
		/// </summary>
		/// <returns>전화번호 타입. 가능한 값은 PhoneType.TN, PhoneType.HP, PhoneType.INVALID_NO</returns>
		public PhoneType GetPhoneType()
		{
			// The two area-code lists share no entries, so checking TN before HP never changes the
			// result.
			if(IsValidTn()) return PhoneType.TN;
			if(IsValidHp()) return PhoneType.HP;
			return PhoneType.INVALID_NO;
		}

		/// <summary>
		/// 전체 전화번호를 가져온다.
		/// </summary>
		public string Tn
		{
			get
			{
				return ddd + tnPrefix + tnLast;
			}
		}
	
		/// <summary>
		/// 지역번호를 가져오거나 설정한다.
		/// </summary>
		public string Ddd
		{
			get
			{
				return ddd;
			}
			set
			{
				if(IsValidDdd(value)) 
				{
					ddd = value;
				} 
				else ddd = "";
			}
		}

		/// <summary>
		/// 국번을 가져오거나 설정한다.
		/// </summary>
		public string TnPrefix 
		{
			get 
			{
				return tnPrefix;
			}
			set 
			{
				// The negated form calls isNumeric first, so null never reaches Length and is
				// stored as empty.
				if(!(!isNumeric(value) || value.Length < 3)) 
				{   
					// 네 자리 국번 앞에 0이 있으면 0을 없애준다.
					if(value.Length == 4 && value.StartsWith("0")) 
					{
						// Removes the zero that RegularNo pads on, e.g. "0123" becomes "123";
						// other 4-digit prefixes are kept as given.
						tnPrefix = value.Substring(1);
					} 
					else 
					{
						tnPrefix = value;
					}
				} 
				else 
				{
					tnPrefix = "";
				}                
			}
		}

		/// <summary>
		/// 전화번호의 뒤 네자리를 가져오거나 설정한다.
		/// </summary>
		public string TnLast 
		{
			get 
			{
				return tnLast;
			}
			set 
			{
				if(isNumeric(value) && value.Length == 4) 
				{
					tnLast = value;
				} 
				else 
				{
					tnLast = "";
				}
			}
		}
		
		/// <summary>
		/// 전체번호(.-없이 와서 숫자만 나오는 형태)를 가져오거나 설정한다.
		/// </summary>
		public string FullNo
		{

			get 
			{
				return ddd + tnPrefix + tnLast;
			}
			set
			{
				setFullNo(value);
			}
		}

		/// <summary>
		/// 지역번호 3자리, 국번 4자리로 맞춘 전화번호를 가져온다. (e.g. 00201234567)
		/// </summary>
		public string RegularNo
		{
			get
			{
				// Pads to fixed widths of 3+4+4, e.g. 02/123/4567 gives "00201234567". Empty parts
				// stay empty.
				string ret_ddd = "";
				string ret_prefix = "";
				if(ddd == "02") 
				{
					ret_ddd = "0" + ddd;
				} 
			
				else
				{
					ret_ddd = ddd;
				}

				if(tnPrefix.Length == 3) 
				{
					ret_prefix = "0" + tnPrefix;
				} 
				else
				{
					ret_prefix = tnPrefix;
				}

				return ret_ddd + ret_prefix + tnLast;
			}
		}

		/// <summary>
		/// 입력된 문자열이 숫자인지 체크해준다.
		/// </summary>
		/// <param name="str_no">체크하고자 하는 문자열</param>
		/// <returns>숫자이면 true, 아니면 false</returns>
		public bool isNumeric(string str_no)
		{
			if(str_no == null || str_no.Length == 0) return false;

			char[] cs = str_no.ToCharArray();
			int len=cs.Length;

			for(int i=0; i<len; i++)
			{
				// Accepts only ASCII '0' to '9'; null or empty input returns false.
				if(cs[i]<48 || cs[i]>57) return false;
			}
			return true;
		}
		
		/// <summary>
		/// 입력된 문자열에서 숫자를 제외한 스트링을 모두 버린다.
		/// </summary>
		/// <param name="ori">문자열</param>
		/// <returns>숫자만 뽑아낸 문자열</returns>
		private string replaceTn(string ori)
		{
			StringBuilder sb=new StringBuilder();
			Match m=extractNumberExp.Match(ori);

			while (m.Success)
			{
				foreach (Capture c in m.Captures)
				{
					sb.Append(c.Value.Trim());
				}
				m=m.NextMatch();
			}
			return sb.ToString();
		}

		/// <summary>
		/// 객체를 "지역번호-국번-뒷자리" 형식의 전화번호 문자열로 변환하여 반환한다.
		/// </summary>
		/// <returns>유효한 번호이면 하이픈으로 구분된 문자열, 아니면 빈 문자열</returns>
		public override string ToString()
		{
			// Returns an empty string rather than partial parts when the number is neither a valid
			// TN nor a valid HP.
			if(IsValidTn() || IsValidHp()) 
			{
				return Ddd + "-" + TnPrefix + "-" + TnLast;
			} 
			else return "";
		}
	}
}
