/*
 * Holds a code, a display name and an extra value, and turns them into a display string in the
 * format that the Option string selects. The parameterless constructor sets code and name to empty
 * strings, and Option starts in the name-only format.
 */
using System;

namespace ALVIRIO.Win.Entity
{
	/// <summary>
	/// 코드, 이름, 부가정보(etcInfo)를 담는 VO.
	/// ToString()은 Option에 따라 표시 문자열을 만든다.
	/// </summary>
	[Serializable]
	public class CodeNameData : ICodeName
	{
		private object code;
		private string name;
		private object etcInfo;

        public const string DEFAULT_OPTION = "NAME_OPTION";
        public const string CODE_OPTION = "CODE_OPTION";
        public const string CODE_NAME_OPTION = "CODE_NAME_OPTION";
        public const string SLASH_OPTION = "SLASH_OPTION";

        /// <summary>
        /// Option must not be null, because ToString calls Equals on it. Any value other than the
        /// three non-default constants falls back to showing Name.
        /// </summary>
        private string option = DEFAULT_OPTION;
		
		public CodeNameData()
		{
			Code= "";
			Name= "";
		}
		
		public CodeNameData(object code, string name) 
		{
			Code= code;
			Name= name;
		}
		
		/// <summary>
		/// Sets code and name through the two-argument constructor first, then sets EtcInfo.
		/// </summary>
		public CodeNameData(object code, string name, object etcInfo) : this(code, name) 
		{
			EtcInfo= etcInfo;
		}

		public object Code 
		{
			get{ return code; }
			set{ code = value; }
		}
		
		public string Name 
		{
			get{ return name; }
			set{ name = value; }
		}

		public object EtcInfo
		{
			get{ return etcInfo; }
			set{ etcInfo = value; }
		}

        public string Option
        {
            get { return option; }
            set { option = value; }
        }

		// Option에 따른 표시 문자열
		public override string ToString()
		{
            if (option.Equals(CODE_NAME_OPTION))
            {
                // For example, Name "Seoul" with Code 11 gives "Seoul(11)".
                return Name + "(" + Code + ")";
            }
            else if (option.Equals(SLASH_OPTION))
            {
                return Name + " / " + Code;
            }
            else if (option.Equals(CODE_OPTION))
            {
                // Unlike the concatenations above, this line throws if Code is null.
                return Code.ToString();
            }
            else
            {
                return Name;
            }
		}
	}
}
