using System;
using System.Data;
using System.Collections;
using System.Text;

namespace ALVIRIO.Common.Entity
{
    /// <summary>
    /// 속성 리스트의 기능을 제공합니다.
    /// </summary>
    [Serializable]
	public class AttributeList
	{
        #region 내부 변수
        /// <summary>
        /// 문자열 트리밍 여부, 기본값은 True입니다.
        /// </summary>
        bool bAutoTrim = true;

        /// <summary>
        /// 명칭 목록입니다.
        /// </summary>
        private ArrayList oNameList = null;

        /// <summary>
        /// 값 목록입니다.
        /// </summary>
        private ArrayList oValueList = null;
        #endregion

        #region 생성자
        /// <summary>
        /// 인스턴스를 초기화 합니다.
        /// </summary>
        public AttributeList() : this(true) { }

        /// <summary>
        /// 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="bAutoTrim">문자열 트리밍 여부를 결정합니다.</param>
        public AttributeList(bool bAutoTrim)
            : this(new ArrayList(), new ArrayList(), bAutoTrim) { }

        /// <summary>
        /// 이름 목록 리스트 과 이에 대응하는 값 리스트를 속성으로 복사하는 AttibuteList 클래스의 새로운 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="names">명칭 리스트입니다.</param>
        /// <param name="values">명칭에 대한 값 리스트입니다.</param>
        public AttributeList(ArrayList names, ArrayList values)
            : this(names, values, true) { }

        /// <summary>
        /// AttributeList 클래스의 새로운 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="names">명칭 리스트입니다.</param>
        /// <param name="values">명칭에 대한 값 리스트입니다.</param>
        /// <param name="bAutoTrim">문자열 트림 여부를 결정합니다.</param>
        /// <example>
        ///    <code>
        ///         ArrayList names = new ArrayList();
        ///         names.Add(&quot;ERR_CODE&quot;);
        ///         names.Add(&quot;ERR_MSG&quot;);
        ///         names.Add(&quot;SQL_ERR_CODE&quot;);
        ///         names.Add(&quot;SQL_ERR_MSG&quot;);
        /// 
        ///         ArrayList values = new ArrayList();
        ///         values.Add(&quot;SYS-EE-0012&quot;);
        ///         values.Add(&quot;일시적으로 장애가 발생하였습니다.&quot;);
        ///         values.Add(0);
        ///         values.Add(&quot;&quot;);
        /// 
        ///         AttributeList list = new AttributeList(names, values);
        ///         string errCode = list[&quot;ERR_CODE&quot;];
        ///         Assert.AreEqual(&quot;SYS-EE-0012&quot;, errCode);
        /// 
        ///         AttributeList list = AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;SYS-EE-0012&quot;;
        ///         list[&quot;ERR_MSG&quot;] = &quot;일시적으로 장애가 발생하였습니다.&quot;;
        ///         list[&quot;SQL_ERR_CODE&quot;] = 0.ToString();
        ///         list[&quot;SQL_ERR_MSG&quot;] = &quot;&quot;;
        /// 
        ///         Assert.AreEqual(2, list.IndexOf(&quot;SQL_ERR_CODE&quot;));
        ///    </code>
        /// </example>
        public AttributeList(ArrayList names, ArrayList values, bool bAutoTrim)
        {
            // The given lists are kept, not copied, so the caller and this instance share them.
            // Names[i] pairs with Values[i], so both lists must be kept the same length for
            // lookups to line up.
            oNameList = names;
            oValueList = values;
            this.bAutoTrim = bAutoTrim;
        }
        
        /// <summary>
        /// DataRow 의 칼럼 수만큼 (칼럼명,행 값)을 저장하는 AttributeList 클래스의 새로운 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="row">속성으로 변환할 데이터행입니다.</param>
        public AttributeList(DataRow row) : this(row, true) { }

        /// <summary>
        /// DataRow 의 칼럼 수만큼 (칼럼명, 행 값)을 저장하는 AttributeList 클래스의 새로운 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="row">속성으로 변환할 데이터행입니다.</param>
        /// <param name="bAutoTrim">문자열 트리밍 여부입니다.</param>
        /// <example>
        ///    <code>
        ///         DataRow row = TestDAP.SelectWorkerDetailsInfo(&quot;C00KOR100&quot;);
        ///         AttributeList list = new AttributeList(row, true);
        ///         Assert.AreEqual(&quot;C00KOR100&quot;, list[&quot;SNO&quot;]);
        ///         Assert.AreEqual(&quot;&quot;, list[&quot;WRKR_KBN_CD&quot;]);
        ///    </code>
        /// </example>
        public AttributeList(DataRow row, bool bAutoTrim) : this(bAutoTrim)
        {
            // This adds every column of the row with overwrite on, trimmed as bAutoTrim says.
            Append(row);
        }
        #endregion

        #region 속성

        /// <summary>
        /// 속성 목록의 목차 수를 반환합니다.
        /// </summary>
        public int Count
        {
            get
            {
                // Count is taken from the names alone. GetValue returns an empty string for any
                // index past the end of the values.
                return oNameList.Count;
            }
        }

        /// <summary>
        /// 속성 목록의 문자열 이름 목록을 가져오거나 설정합니다.
        /// </summary>
        public ArrayList Names
        {
            get
            {
                return oNameList;
            }
            set
            {
                oNameList = value;
            }
        }

        /// <summary>
        /// 값 목록을 가져오거나 설정합니다.
        /// </summary>
        public ArrayList Values
        {
            get
            {
                return oValueList;
            }
            set
            {
                // Count가 작은 값을 따르며
                // null은 추가하지 않는다.
                if (oNameList == null || value == null) return;

                // 같은 갯수일 경우
                int iNameCount = oNameList.Count;
                int iValueCount = value.Count;

                // The shorter length wins. With 3 names and 5 values, only values 0 to 2 are
                // copied into a new list, so the caller's list is not shared.
                if (iNameCount > iValueCount)
                {
                    oValueList = new ArrayList();
                    for (int i = 0; i < iValueCount; i++)
                    {
                        oValueList.Add(value[i]);
                    }
                }
                else if (iNameCount < iValueCount)
                {
                    oValueList = new ArrayList();
                    for (int i = 0; i < iNameCount; i++)
                    {
                        oValueList.Add(value[i]);
                    }
                }
                else
                {
                    // With equal counts, the given list itself is kept, so later changes to it
                    // show up here.
                    oValueList = value;
                }
            }
        }

        /// <summary>
        /// 문자열 공백을 제거합니다.
        /// </summary>
        /// <param name="str">문자열입니다.</param>
        /// <returns>공백이 삭제된 문자열을 반환합니다.</returns>
        /// <example>
        ///    <code>
        ///         //! 선행 공백 후행 공백을 트리밍한 값을 반환합니다.
        ///         string str = list.Trim(&quot; Hello World! &quot;);
        ///         Assert.AreEqual(&quot;Hello World!&quot;, str);
        ///    </code>
        /// </example>
        public string Trim(string str)
        {
            if (str == null) return null;

            // When auto trim is off, names and values are stored exactly as given, so " A" and "A"
            // are different names.
            if (bAutoTrim)
                return str.Trim();

            return str;
        }

        /// <summary>
        /// 명칭에 대한 값을 설정하거나 반환합니다.
        /// </summary>
        /// <param name="name">이름입니다.</param>
        /// <returns>명칭에 대한 값을 반환합니다.</returns>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;ALVIRIO-SYS-XX-00&quot;;
        ///         list[&quot;ERR_MSG&quot;] = &quot;a.C0011345&quot;;
        /// 
        ///         Assert.AreEqual(&quot;ALVIRIO-SYS-XX-00&quot;, list[&quot;ERR_CODE&quot;]);
        ///         Assert.AreEqual(&quot;ALVIRIO-SYS-XX-00&quot;, list.GetValue(0));
        ///         Assert.AreEqual(&quot;&quot;, list[null]);
        ///         Assert.AreEqual(&quot;&quot;, list[&quot;NOT_EXIST&quot;]);
        ///    </code>
        /// </example>
        public string this[string name]
        {
            get
            {
                // 매개변수 체크
                if (name == null) return "";

                // The key is trimmed the same way as on set, so " SNO " finds "SNO" while auto
                // trim is on.
                string key = Trim(name);
                int index = -1;
                // The match is an ordinal, case-sensitive string compare, so "sno" does not find
                // "SNO".
                index = oNameList.IndexOf(key);

                // Values are returned through GetValue, so non-string values passed to the
                // constructor come back as text, for example 0 as "0", and a name past the end
                // of the values reads as "".
                if (index >= 0)
                    return GetValue(index);
                
                return "";
            }
            set
            {
                if (name == null) return;

                // null 두 번 처리
                if (value == null) value = "";

                // 매개변수 문자열 공백 제거
                string key = Trim(name);
                string val = Trim(value);

                // name 파라미터 검사
                if (key == null || key.Equals("")) return;

                // 값 null 처리
                object obj = null;
                if (val == null)
                {
                    obj = "";
                }
                else
                {
                    obj = val;
                }
                
                // 같은 이름의 항목을 찾음
                int index = -1;
                index = oNameList.IndexOf(key);

                // 찾아서 값의 다를 경우 값 삽입으로 교체
                if (index >= 0)
                {
                    object curVal = oValueList[index];
                    // An equal value leaves the entry untouched. Removing and then inserting at
                    // the same index keeps the name's position.
                    if (!curVal.Equals(obj))
                    {
                        oValueList.RemoveAt(index);
                        oValueList.Insert(index, obj);
                    }
                }
                // 찾지 못한 경우 명칭 및 값을 목차의 끝에 추가
                else
                {
                    // New names always go to the end, and this fixes the order that IndexOf,
                    // Serialize and ToDataTable see. Setting A and then B puts A at 0 and B at 1.
                    oNameList.Add(key);
                    oValueList.Add(obj);
                }
            }
        }

        /// <summary>
        /// 색인에 대한 값을 반환합니다.
        /// </summary>
        /// <param name="index">색인값입니다.</param>
        /// <returns> 문자열</returns>
        public string GetValue(int index)
        {
            object val = "";
            // An index at or past the end yields an empty string instead of an exception.
            if (index < oValueList.Count)
            {
                val = oValueList[index];
            }
            return val.ToString();    
        }

        /// <summary>
        /// 색인에 대한 명칭을 반환합니다.
        /// </summary>
        /// <param name="index">색인값입니다.</param>
        /// <returns> 문자열</returns>
        public string GetName(int index)
        {
            object val = "";
            if (index < oNameList.Count)
            {
                val = oNameList[index];
            }
            return val.ToString();
        }
        #endregion

        #region 메서드
        /// <summary>
        /// 지정된 색인에 명칭과 값을 삽입합니다.
        /// </summary>
        /// <param name="index">색인값입니다.</param>
        /// <param name="name">명칭에 대한 값입니다.</param>
        /// <param name="value">값입니다.</param>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;ALVIRIO-SYS-XX-00&quot;;
        ///         list.Insert(0, &quot;ERR_MSG&quot;, &quot;a.C0011345&quot;);
        ///    	
        ///         Assert.AreEqual(&quot;a.C0011345&quot;, list[&quot;ERR_MSG&quot;]);
        ///         Assert.AreEqual(&quot;ERR_MSG&quot;, list.GetName(0));
        ///    </code>
        /// </example>
        public void Insert(int index, string name, string value)
        {
            // 행 번호 파라미터 검사
            if (index < 0 || index >= this.Count) return;
            
            // 매개변수 체크
            if (name == null) return;

            // null 두 번 처리
            if (value == null) value = "";

            // 매개변수 문자열 공백 제거
            string key = Trim(name);
            string val = Trim(value);

            // name 파라미터 검사
            if (key == null || key.Equals("")) return;

            // 값 null 처리
            object obj = null;
            if (val == null)
            {
                obj = "";
            }
            else
            {
                obj = val;
            }

            // 같은 이름의 항목을 찾기
            if (oNameList.IndexOf(key) < 0)
            {
                // Only a new name is inserted; an existing name is left as it is, value included.
                // Index must be below Count, so an empty list or index == Count inserts nothing;
                // the indexer is the way to add at the end.
                oNameList.Insert(index, key);
                oValueList.Insert(index, obj);
            }
        }
  

        /// <summary>
        /// 오름차순으로 정렬합니다.
        /// </summary>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;ALVIRIO-SYS-XX-00&quot;;
        ///         list.Insert(0, &quot;ERR_MSG&quot;, &quot;a.C0011345&quot;);
        /// 
        ///         list.Sort();
        /// 
        ///         Assert.AreEqual(&quot;a.C0011345&quot;, list[&quot;ERR_MSG&quot;]);
        ///         Assert.AreEqual(&quot;ERR_MSG&quot;, list.GetName(1));
        ///    </code>
        /// </example>
        public void Sort()
        {
            // 오름차순 정렬을 통한 오버로딩
            Sort(true);
        }

        /// <summary>
        /// 정렬합니다.
        /// </summary>
        /// <param name="isAscending">True이면 오름차순 False이면 내림차순을 의미합니다.</param>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;ALVIRIO-SYS-XX-00&quot;;
        ///         list.Insert(0, &quot;ERR_MSG&quot;, &quot;a.C0011345&quot;);
        /// 
        ///         list.Sort(false);
        /// 
        ///         Assert.AreEqual(&quot;a.C0011345&quot;, list[&quot;ERR_MSG&quot;]);
        ///         Assert.AreEqual(&quot;ERR_MSG&quot;, list.GetName(0));
        ///    </code>
        /// </example>
        public void Sort(bool isAscending)
        {
            // 정렬을 위한 유효성 체크
            if (oNameList == null || oNameList.Count == 0) return;

            // 정렬을 위한 임시 테이블 생성
            DataTable tmp = new DataTable("TEMP");
            // Both columns are string typed, so every value is sorted and stored back as text. A
            // value added as 0 in the constructor becomes "0".
            tmp.Columns.AddRange(new DataColumn[2] {
        new DataColumn("KEY", typeof(string)),
        new DataColumn("VALUE", typeof(string))
      });
            DataRow row = null;

            // 목록 삽입 및 쿼리
            for (int i = 0; i < this.Count; i++)
            {
                row = tmp.NewRow();
                row["KEY"] = GetName(i);
                row["VALUE"] = GetValue(i);
                tmp.Rows.Add(row);
            }
            tmp.AcceptChanges();

            // 정렬을 위한 쿼리 문자열
            string strQuery = string.Format("KEY {0}", isAscending ? "ASC" : "DESC");

            // 레코드 가져오기
            DataRow[] rows = tmp.Select("KEY IS NOT NULL", strQuery);

            // 데이터 행 변환
            AttributeList temp = AttributeList.FromDataRows(rows, "KEY", "VALUE");

            // 정렬된 리스트로 갱신
            this.Names = temp.Names;
            // Values is assigned after Names because the Values setter sizes the new list against
            // the current name count. Both come from the same sorted list, so the counts match and
            // the list is taken as is.
            this.Values = temp.Values;
        }

        /// <summary>
        /// 명칭에 대한 필드 값을 지웁니다.
        /// </summary>
        /// <param name="name">명칭으로 문자열입니다.</param>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;ERR_CODE&quot;] = &quot;ALVIRIO-SYS-XX-00&quot;;
        /// 
        ///         list.RemoveValue(&quot;ERR_CODE&quot;);
        /// 
        ///         Assert.AreEqual(&quot;&quot;, list[&quot;ERR_CODE&quot;]);
        ///    </code>
        /// </example>
        public void RemoveValue(string name)
        {
            // 매개변수 체크
            if (name == null) return;

            // 같은 이름의 항목을 찾기
            int index = -1;
            // The name is looked up as given, without Trim, so it must match the stored form
            // exactly.
            index = oNameList.IndexOf(name);

            // 찾아서 값을 삭제함
            if (index >= 0)
            {
                // The entry stays in place and only its value becomes "", so Count and positions
                // do not change.
                oValueList.RemoveAt(index);
                oValueList.Insert(index, "");
            }
        }

        /// <summary>
        /// 지정된 위치에 있는 요소를 컬렉션에서 제거합니다.
        /// </summary>
        /// <param name="index">색인값입니다.</param>
        public void RemoveAt(int index)
        {
            // 매개변수 체크
            if (index < 0 || index >= this.Count) return;

            // Both lists lose the same index so that names and values stay paired.
            oNameList.RemoveAt(index);
            oValueList.RemoveAt(index);
        }

        /// <summary>
        /// 명칭 위치를 확인된 색인을 반환합니다.
        /// </summary>
        /// <param name="name">명칭입니다.</param>
        /// <returns>명칭 위치의 색인을 반환합니다.</returns>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;WRKR_KBN&quot;] = &quot;20&quot;;
        ///         list[&quot;SNO&quot;] = &quot;C002200X&quot;;
        /// 
        ///         Assert.AreEqual(1, list.IndexOf(&quot;SNO&quot;));
        ///    </code>
        /// </example>
        public int IndexOf(string name)
        {
            // 매개변수 체크
            if (name == null) return -1;

            // 매개변수 문자열 공백 제거
            string key = Trim(name);

            return oNameList.IndexOf(key);
        }

        /// <summary>
        /// 직렬화 기능을 제공합니다.
        /// </summary>
        /// <returns>선행 > 후행 (는 구문)으로 구성된 문자열 형식 (예 : >NAME1:VALUE1|NAME2:VALUE2| ...</returns>
        /// <example>
        ///    <code>
        ///         AttributeList list = new AttributeList();
        ///         list[&quot;WRKR_KBN&quot;] = &quot;20&quot;;
        ///         list[&quot;SNO&quot;] = &quot;C002200X&quot;;
        /// 
        ///         string serialized = list.Serialize();
        /// 
        ///         Assert.AreEqual(&quot;&gt;WRKR_KBN:20|SNO:C002200X|&quot;, serialized);
        ///    </code>
        /// </example>
        public string Serialize()
        {
            // 반환 문자열
            StringBuilder sb = new StringBuilder();

            // 목록의 크기
            int count = this.Count;

            // 문자열 구분자
            // 구분자와 콜론 문자는 직렬역직렬화에 필요한 특정 문자이므로
            // 명칭 문자나 값못하게 하여야 함.
            
            // 문자열 시작임을 표시
            sb.Append(">");
            for (int i = 0; i < count; i++)
            {
                string name = GetName(i);
                string val = GetValue(i);
                {
                    // Names and values are written as they are. Deserialize splits each pair at
                    // its first ':', so a ':' inside a value survives, but a '|' anywhere starts a
                    // new pair. Example: A=1, B=2 gives ">A:1|B:2|".
                    sb.Append(name + ":" + val + "|");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 역직렬화 기능을 제공합니다.
        /// </summary>
        /// <returns>// 선행 > 후행 (는 구문으로 구성된 문자열 형식 (예 : >NAME1:VALUE1|NAME2:VALUE2| ...</returns>
        /// <example>
        ///    <code>
        ///         string serialized = &quot;>WRKR_KBN:20|SNO:C002200X|&quot;;
        ///         AttributeList list = AttributeList.Deserialize(serialized);
        /// 
        ///         Assert.AreEqual(&quot;20&quot;, list[&quot;WRKR_KBN&quot;]);
        ///         Assert.AreEqual(&quot;C002200X&quot;, list[&quot;SNO&quot;]);
        ///    </code>
        /// </example>
        public static AttributeList Deserialize(string serial)
        {
            // 매개변수 체크
            if (serial == null || serial.Trim().Equals(string.Empty)) return null;
                       
            // 직렬화 문자열을 통해 (명칭,값)의 목록을 가져옴
            // 구분자와 콜론 문자는 직렬역직렬화에 필요한 특정 문자이므로
            // 명칭 문자나 값못하게 하여야 함.
            char valSep = '|';
            char nameSep = ':';

            // 반환 목록
            AttributeList list = new AttributeList();

            // 문자열 시작임을 확인
            serial = serial.Trim().TrimStart('>').TrimStart('<').Trim();

            // Deserialize splits on '|'. The trailing '|' that Serialize writes leaves an empty
            // last piece, and DivideToken returns null for blank pieces, so that piece is skipped.
            // Example: "A:1|B:2|" splits into "A:1", "B:2" and "".
            string[] vals = serial.Split(valSep);
            
            // tokenize 필드 정보
            string[] tokens = null;

            // 매개변수 체크
            if (vals.Length.Equals(0)) return null;
                        
            // 명칭 및 값 필드 충돌 가능성 제거
            foreach(string val in vals)
            {
                tokens = DivideToken(val, nameSep);

                if (tokens != null)
                    list[tokens[0]] = tokens[1];
            }

            // The list is filled through the indexer, so names and values are trimmed and a
            // repeated name keeps its last value at the position of its first. Null or blank input
            // returns null rather than an empty list.
            return list;
        }

        /// <summary>
        /// 문자열을 목록 형식으로 변환합니다.
        /// </summary>
        /// <param name="token">문자열 형식입니다.</param>
        /// <param name="sep">문자열을 목록으로 변환하기 위한 구분자 문자열입니다.</param>
        /// <returns>목록 형식의 명칭 및 값 목록을 반환합니다.</returns>
        private static string[] DivideToken(string token, char sep)
        {
            return DivideToken(token, sep, true);
        }

        /// <summary>
        /// 문자열을 목록 형식으로 변환합니다.
        /// </summary>
        /// <param name="token">문자열 형식입니다.</param>
        /// <param name="sep">문자열을 목록으로 변환하기 위한 구분자 문자열입니다.</param>
        /// <param name="isForward">순방향/역방향을 결정합니다.</param>
        /// <returns>목록 형식의 명칭 및 값 목록을 반환합니다.</returns>
        private static string[] DivideToken(string token, char sep, bool isForward)
        {
            // 매개변수 체크
            if (token == null || token.Trim().Equals(string.Empty)) return null;

            // 반환 값
            string[] returnValue = new string[2];

            // 구분자 문자열의 인덱스 검색
            int index = token.IndexOf(sep);

            // 구분자 문자 검색 실패시 오류처리
            if (index.Equals(-1))
            {
                // A piece with no separator comes back with its text as the name and the text
                // "Parsing Error" as the value, and Deserialize stores that pair like any other.
                returnValue[0] = token;
                returnValue[1] = "Parsing Error";
                return returnValue;
            }

            // 반환 고정
            if (isForward)
            {
                // Forward mode splits at the first separator, so "A:B:C" gives name "A" and value
                // "B:C", and ":x" gives an empty name, which the indexer then drops. Because of
                // this, a value may contain ':' and still read back whole.
                returnValue[0] = index.Equals(0) ? string.Empty : token.Substring(0, index);
                returnValue[1] = token.Substring(index + 1, token.Length - (index + 1));
            }
            else
            {
                // 구분자 문자열의 인덱스 검색
                index = token.LastIndexOf(sep);

                // Backward mode splits at the last separator, so "A:B:C" gives name "A:B" and
                // value "C". A separator at the very end gives an empty value.
                returnValue[0] = token.Substring(0, index);
                returnValue[1] = index.Equals(token.Length - 1) ? string.Empty : token.Substring(index + 1, token.Length - (index + 1));
            }

            return returnValue;
        }
        #endregion

        #region 개체 복제
        /// <summary>
        /// AttributeList 객체를 복제합니다.
        /// </summary>
        /// <returns>AttributeList 객체의 주소 범위가 다른 복제된 인스턴스를 반환합니다.</returns>
        public AttributeList Clone()
        {
            // This copies both lists shallowly, so adding or removing in the clone does not touch
            // this list. The clone always has auto trim on, whatever this instance uses.
            return new AttributeList((ArrayList)this.oNameList.Clone(), (ArrayList)this.oValueList.Clone());
        }
        #endregion

        #region 열거자 반환
        /// <summary>
        /// 인스턴스에 대한 열거자를 반환합니다.
        /// </summary>
        /// <returns>열거를 위한 Enumerator객체를 반환합니다.</returns>
        public IEnumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// AttributeList 표준셋에 대한 열거 에니 엮는 기능을 정의합니다.
        /// </summary>
        protected class Enumerator : IEnumerator
        {
            // 인스턴스
            private AttributeList _list = null;

            // 열거자가 가리키는 현 위치
            private object _current = null;

            // 인덱스
            private int _index = -1;

            /// <summary>
            /// 어댑터
            /// </summary>
            /// <param name="list">열거를 위한 AttributeList 인스턴스입니다.</param>
            public Enumerator(AttributeList list)
            {
                _list = list;
                // _current pointing at the list itself is the marker for "not on an entry";
                // Current throws while it holds that marker.
                _current = list;
                _index = -1;
            }

            /// <summary>
            /// 가리키는 현 위치를 초기화 합니다.
            /// </summary>
            public void Reset()
            {
                _current = _list;
                _index = -1;
            }

            /// <summary>
            /// 목차의 현재 위치에 대한 목차 인터페이스 객체를 가져옵니다.
            /// </summary>
            public object Current
            {
                get
                {
                    if (_current == _list)
                    {
                        // _index of -1 means MoveNext has not been called yet; any other index
                        // with the marker means the end was passed.
                        if (_index == -1)
                            throw new InvalidOperationException("열거 작업이 시작되지 않았습니다.");
                        else
                            throw new InvalidOperationException("열거 작업이 종료되었습니다.");
                    }
                    return _current;
                }
            }

            /// <summary>
            /// 목차를 읽어서 그 다음 값으로 갱신합니다.
            /// </summary>
            public bool MoveNext()
            {
                // 다음 인덱스가 가능함.
                if (_index < _list.Count - 1)
                {
                    _index = _index + 1;
                    // Each step builds a new entry from the name and the value text, so changing
                    // the entry does not change the list.
                    _current = new AttributeListEntry(_list.GetName(_index), _list.GetValue(_index));
                    return true;
                }
                else
                {
                    // At the end the marker is restored and the index is parked at Count, so
                    // further MoveNext calls keep returning false.
                    _current = _list;
                    _index = _list.Count;
                    return false;
                }
            }
        }
        #endregion

        #region 값 비교
        /// <summary>
        /// 해시코드를 반환합니다.
        /// </summary>
        /// <returns>32비트 부호 있는 정수로 된 해시 코드를 반환합니다.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// AttributeList클래스의 인스턴스를 비교하기 위해 Object메서드를 재정의합니다.
        /// </summary>
        /// <param name="obj">비교할 개체입니다.</param>
        /// <returns>주어진 객체가 인스턴스와 같으면 true를 반환하고, 그렇지 않으면 false를 반환합니다. </returns>
        public override bool Equals(object obj)
        {
            // 매개변수 체크
            if (obj is AttributeList)
            {
                // 캐스팅하여 값 비교
                AttributeList list = (AttributeList)obj;

                // 크기 비교
                if (this.Count == list.Count)
                {
                    // 값 비교
                    for (int i = 0; i < this.Count; i++)
                    {
                        if (!object.Equals(this.oNameList[i], list.Names[i])
                            || !object.Equals(this.oValueList[i], list.Values[i]))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            // 기타 모든 경우에는 Falsd
            return false;
        }
        #endregion

        #region 메서드
        /// <summary>
        /// 문자열 형식으로 명칭 및 값의 쌍을 "(Name1, Value1) (Name2, Value2)" 형식으로 출력합니다.
        /// </summary>
        /// <returns>연결문자열을 반환합니다.</returns>
        public override string ToString()
        {
            // 목록의 크기 체크
            int count = Count;

            // 반환 문자열
            StringBuilder sb = new StringBuilder();

            // 목록을 순회하며 값 누적
            for (int i = 0; i < count; i++)
            {
                string name = GetName(i);
                string val = GetValue(i);
                {
                    // Each pair is padded with a space on both sides, so A=1, B=2 gives " (A, 1)
                    // (B, 2) " with two spaces between pairs.
                    sb.Append(" (" + name + ", " + val + ") ");
                }
            }

            // 누적된 문자열 값 반환
            return sb.ToString();
        }
        #endregion

        #region 데이터 테이블/셋에서 데이터 변환
        /// <summary>
        /// DataRow 를 AttributeList 의 구성요소로 변환합니다.
        /// </summary>
        /// <param name="row">데이터 행입니다.</param>
        /// <returns>변환된 데이터 행을 반환합니다.</returns>
        public static AttributeList FromDataRow(DataRow row)
        {
            // 매개변수 체크
            if (row == null || row.Table.Columns.Count < 1) return new AttributeList();

            AttributeList list = new AttributeList();
            foreach(DataColumn col in row.Table.Columns)
            {
                // DBNull.ToString() returns an empty string, so null cells become "". Columns are
                // added in table order.
                list[col.ColumnName] = row[col].ToString();
            }

            return list;
        }

        /// <summary>
        /// 칼럼 범위에 있는 행 값을 키 값으로 하는 AttributeList 객체의 칼럼지정 값으로 반환합니다.
        /// </summary>
        /// <param name="table">속성으로 변경할 테이블 개체입니다.</param>
        /// <param name="keyColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값으로 지정 할 칼럼 명칭입니다.</param>
        /// <returns>변환 객체를 반환합니다.</returns>
        public static AttributeList FromDataTable(DataTable table, string keyColumnName, string valueColumnName)
        {
            // 매개변수 체크
            if (table == null 
                || table.Rows.Count < 1
                || !table.Columns.Contains(keyColumnName) 
                || !table.Columns.Contains(valueColumnName)
                ) 
                return new AttributeList();

            AttributeList list = new AttributeList();
            foreach (DataRow row in table.Rows)
            {
                // A repeated key overwrites the earlier value but keeps its first position, and a
                // blank key is dropped. Rows (A,1), (B,2), (A,3) give A=3 and B=2, in that order.
                list[row[keyColumnName].ToString()] = row[valueColumnName].ToString();
            }

            return list;
        }

        /// <summary>
        /// 칼럼 범위에 있는 행 값을 키 값으로 하는 AttributeList 객체의 칼럼지정 값으로 반환합니다.
        /// </summary>
        /// <param name="table">속성으로 변경할 테이블 객체입니다.</param>
        /// <param name="ColumnName">칼럼명칭입니다.</param>
        /// <returns>변환 객체를 반환합니다.</returns>
        public static AttributeList FromDataTable(DataTable table, string ColumnName)
        {
            // 매개변수 체크
            if (
                table == null
                || table.Rows.Count < 1
                || !table.Columns.Contains(ColumnName)
                )
                return new AttributeList();

            AttributeList list = new AttributeList();
            foreach (DataRow row in table.Rows)
            {
                // Every row writes to the same name, so the result holds a single entry with the
                // last row's value. Rows x and y give ColumnName=y.
                list[ColumnName] = row[ColumnName].ToString();
            }

            return list;
        }

        /// <summary>
        /// DataSet 데이터 테이블에 포함된 즉, 주어진 인덱스에 대한 테이블의 칼럼 즉 행 별로 키를 칼럼 명칭으로 하는 칼럼지정 값의 객체를 반환합니다.
        /// </summary>
        /// <param name="ds">속정으로 변경할 데이터셋입니다.</param>
        /// <param name="tableName">테이블 명칭입니다.</param>
        /// <param name="keyColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <returns>AttributeList 객체를 반환합니다.</returns>
        public static AttributeList FromDataSet(DataSet ds, string tableName, string keyColumnName, string valueColumnName)
        {
            // 매개변수 체크
            if (
                ds == null
                || !ds.Tables.Contains(tableName)
                ) 
                return new AttributeList();

            return FromDataTable(ds.Tables[tableName], keyColumnName, valueColumnName);
        }

        /// <summary>
        /// DataSet 내 데이터 테이블에 포함된 즉, 주어진 인덱스에 대한 테이블의 칼럼 즉 행 별로 키를 칼럼 명칭으로 하는 칼럼지정 값의 객체를 반환합니다.
        /// </summary>
        /// <param name="ds">속성으로 변경할 데이터셋입니다.</param>
        /// <param name="tableIndex">테이블 색인입니다.</param>
        /// <param name="keyColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <returns>AttributeList 객체를 반환합니다.</returns>
        public static AttributeList FromDataSet(DataSet ds, int tableIndex, string keyColumnName, string valueColumnName)
        {
            // 매개변수 체크
            if (ds == null || ds.Tables.Count <= tableIndex) return new AttributeList();

            return FromDataTable(ds.Tables[tableIndex], keyColumnName, valueColumnName);
        }

        /// <summary>
        /// 별도의 칼럼이 키 값 또 값으로 된 AttributeList의 구성요소로 변환합니다
        /// </summary>
        /// <param name="rows">데이터행 배열입니다.</param>
        /// <param name="keyColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값으로 사용 할 키값의 칼럼 명칭입니다.</param>
        /// <returns>AttributeList 객체를 반환합니다.</returns>
        public static AttributeList FromDataRows(DataRow[] rows, string keyColumnName, string valueColumnName)
        {
            // 매개변수 체크
            if (rows == null || rows.Length < 1) return new AttributeList();

            AttributeList list = new AttributeList();
            foreach (DataRow row in rows)
            {
                // Keys follow the same rules as FromDataTable: later duplicates overwrite, and
                // blank keys are dropped.
                list[row[keyColumnName].ToString()] = row[valueColumnName].ToString();
            }

            return list;
        }

        /// <summary>
        /// 행 혹은 테이블 형식으로 AttributeList 인스턴스를 DataTable 개체로 반환합니다.
        /// </summary>
        /// <param name="isRows">행 / 테이블 모드 여부</param>
        /// <returns>target=1 row / 그 외에는 테이블 형식으로 AttributeList의 인스턴스를 반환합니다.</returns>
        public DataTable ToDataTable(bool isRows)
        {
            return ToDataTable("LIST", isRows);
        }

        /// <summary>
        /// 행 혹은 테이블 형식으로 AttributeList 인스턴스를 DataTable 개체로 반환합니다.
        /// </summary>
        /// <param name="tableName">테이블 명칭입니다.</param>
        /// <param name="isRows">행 / 테이블 모드 여부</param>
        /// <returns>target=1 row / 그 외에는 테이블 형식으로 AttributeList의 인스턴스를 반환합니다.</returns>
        public DataTable ToDataTable(string tableName, bool isRows)
        {
            // 행 모드 값
            bool TABLE_MODE = true;

            // 반환 객체
            DataTable table = null;

            // 매개변수 체크
            if(this.Count == 0) return new DataTable("NULL");

            // 1 rows-to-table
            // 0 columns-to-table
            if (!isRows)
            {
                // With isRows false, each name becomes a column of one row. A=1, B=2 gives columns
                // A and B with the row (1, 2).
                table = new DataTable(tableName);
                DataColumn col = null;
                for (int i = 0; i < this.Count;i++)
                {
                    col = new DataColumn(GetName(i), typeof(string));
                    col.DefaultValue = string.Empty;
                    table.Columns.Add(col);
                }
                DataRow row = table.NewRow();
                for (int i = 0; i < this.Count; i++)
                {
                    row[GetName(i)] = GetValue(i);
                }
                table.Rows.Add(row);
                // AcceptChanges leaves the rows Unchanged, so a later data adapter update treats
                // them as existing rows, not inserts.
                table.AcceptChanges();
            }
            else if(isRows == TABLE_MODE)
            {
                // With isRows true, the result has the two columns NAMES and VALUES and one row
                // per pair. A=1, B=2 gives the rows (A, 1) and (B, 2).
                table = new DataTable(tableName);
                table.Columns.AddRange(new DataColumn[]{
                                new DataColumn("NAMES", typeof(string)), 
                                new DataColumn("VALUES", typeof(string))
                                });

                DataRow row = null;

                for (int i = 0; i < this.Count; i++)
                {
                    row = table.NewRow();
                    row["NAMES"] = GetName(i);
                    row["VALUES"] = GetValue(i);
                    table.Rows.Add(row);
                }
                table.AcceptChanges();
            }
            
            // Both branches assign a table, so this never returns null. An empty list gives an
            // empty table named "NULL" with no columns.
            return table;
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="dt">속성에 추가할 DataTable의 인스턴스입니다.</param>
        public void Append(DataTable dt)
        {
            // 항목 체크
            Append(dt, 0);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="dt">속성에 추가할 DataTable의 인스턴스입니다.</param>
        /// <param name="rowIndex">행 색인입니다.</param>
        public void Append(DataTable dt, int rowIndex)
        {
            // 덮어쓰기 허용
            Append(dt, rowIndex, true);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="dt">속성에 추가할 DataTable의 인스턴스입니다.</param>
        /// <param name="rowIndex">행 색인입니다.</param>
        /// <param name="overwrite">중복된 항목을 덮어쓸지 여부입니다.</param>
        public void Append(DataTable dt, int rowIndex, bool overwrite)
        {
            // 매개변수 체크
            if (dt == null || dt.Rows.Count < 1 || dt.Rows.Count <= rowIndex) return;

            // 행으로 추가
            Append(dt.Rows[rowIndex], overwrite);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="ds">속성에 추가할 DataTableSet의 인스턴스입니다.</param>
        public void Append(DataSet ds)
        {
            // This uses table 0 and row 0, overwriting existing names. Only that one row is added.
            Append(ds, 0);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="ds">속성에 추가할 DataTableSet의 인스턴스입니다.</param>
        /// <param name="tableIndex">테이블 색인입니다.</param>
        public void Append(DataSet ds, int tableIndex)
        {
            Append(ds, tableIndex, 0);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="ds">속성에 추가할 DataTableSet의 인스턴스입니다.</param>
        /// <param name="tableIndex">테이블 색인입니다.</param>
        /// <param name="rowIndex">행 색인입니다.</param>
        public void Append(DataSet ds, int tableIndex, int rowIndex)
        {
            // 덮어쓰기 허용
            Append(ds, tableIndex, rowIndex, true);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="ds">속성에 추가할 DataTableSet의 인스턴스입니다.</param>
        /// <param name="tableIndex">테이블 색인입니다.</param>
        /// <param name="rowIndex">행 색인입니다.</param>
        /// <param name="overwrite">중복 항목을 덮어쓸지 여부입니다.</param>
        public void Append(DataSet ds, int tableIndex, int rowIndex, bool overwrite)
        {
            // 매개변수 체크
            if (
                  ds == null
                  || ds.Tables.Count < 1
                  || ds.Tables.Count <= tableIndex 
                  || ds.Tables[tableIndex].Rows.Count < 1 
                  || ds.Tables[tableIndex].Rows.Count <= rowIndex
                  ) return;

            Append(ds.Tables[tableIndex].Rows[rowIndex], overwrite);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="list">속성에 추가할 List의 인스턴스입니다.</param>
        public void Append(AttributeList list)
        {
            // 덮어쓰기 허용
            Append(list, true);
        }

        /// <summary>
        /// 속성을 추가합니다.
        /// </summary>
        /// <param name="list">속성에 추가할 List의 인스턴스입니다.</param>
        /// <param name="overwrite">중복 항목을 덮어쓸지 여부입니다.</param>
        public void Append(AttributeList list, bool overwrite)
        {
            // 매개변수 체크
            if (list == null || list.Count < 1) return;

            // With overwrite off, names already present keep their values. New names are added at
            // the end in the source list's order.
            for (int i = 0; i < list.Count; i++)
            {
                // 덮어쓰기 금지 + 중복 명칭 발생인 경우
                if (!overwrite && this.Names.Contains(list.GetName(i)))
                {
                    // NOP
                }
                else
                {
                    this[list.GetName(i)] = list.GetValue(i);
                }
            }
        }

        /// <summary>
        /// 속성에 데이터 행을 추가합니다.
        /// </summary>
        /// <param name="row">속성에 추가할 데이터행의 인스턴스입니다.</param>
        public void Append(DataRow row)
        {
            Append(row, true);
        }

        /// <summary>
        /// 속성에 데이터 행을 추가합니다,
        /// </summary>
        /// <param name="row">속성에 추가할 데이터행의 인스턴스입니다.</param>
        /// <param name="overwrite">중복 항목을 덮어쓸지 여부입니다.</param>
        public void Append(DataRow row, bool overwrite)
        {
            // 매개변수 체크
            if (row == null || row.Table.Columns.Count < 1) return;

            foreach (DataColumn col in row.Table.Columns)
            {
                // 덮어쓰기 금지 + 중복 명칭 발생인 경우
                if (!overwrite && this.Names.Contains(col.ColumnName))
                {
                    // NOP
                }
                else
                {
                    // Values are copied as text, and DBNull becomes "". Column names pass through
                    // the indexer, so they are trimmed.
                    this[col.ColumnName] = row[col].ToString();
                }
            }
        }

        /// <summary>
        /// 속성에 데이터 테이블의 칼럼 정보를 추가합니다.
        /// </summary>
        /// <param name="table">속성에 추가할 데이터테이블의 인스턴스입니다.</param>
        /// <param name="keyColumnName">키 값 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값 칼럼 명칭입니다.</param>
        public void Append(DataTable table, string keyColumnName, string valueColumnName)
        {
            // 덮어쓰기 허용
            Append(table, keyColumnName, valueColumnName, true);
        }

        /// <summary>
        /// 속성에 데이터 테이블의 칼럼 정보를 추가합니다.
        /// </summary>
        /// <param name="table">속성에 추가할 데이터테이블의 인스턴스입니다.</param>
        /// <param name="keyColumnName">키 값 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값 칼럼 명칭입니다.</param>
        /// <param name="overwrite">중복 항목을 덮어쓸지 여부입니다.</param>
		public void Append(DataTable table, string keyColumnName, string valueColumnName, bool overwrite)
        {
            // FromDataTable returns an empty list for a missing table, no rows or a missing
            // column, so in those cases nothing is appended.
            Append(FromDataTable(table, keyColumnName, valueColumnName), overwrite);
        }

        /// <summary>
        /// 속성에 데이터 테이블의 칼럼 정보를 추가합니다.
        /// </summary>
        /// <param name="rows">속성에 추가할 데이터테이블의 인스턴스입니다.</param>
        /// <param name="keyColumnName">키 값 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값 칼럼 명칭입니다.</param>
        /// <param name="overwrite">중복 항목을 덮어쓸지 여부입니다.</param>
        public void Append(DataRow[] rows, string keyColumnName, string valueColumnName, bool overwrite)
        {
            Append(FromDataRows(rows, keyColumnName, valueColumnName), overwrite);
        }

        /// <summary>
        /// 칼럼 정보를 추가합니다.
        /// </summary>
        /// <param name="rows">속성에 추가할 데이터테이블의 인스턴스입니다.</param>
        /// <param name="keyColumnName">키 값 칼럼 명칭입니다.</param>
        /// <param name="valueColumnName">값 칼럼 명칭입니다.</param>
        public void Append(DataRow[] rows, string keyColumnName, string valueColumnName)
        {
            // 덮어쓰기 허용
            Append(rows, keyColumnName, valueColumnName, true);
        }
        #endregion

        // Name을 대문자로 변경
        public AttributeList NamesToUpper()
        {
            AttributeList list = new AttributeList();
            for (int i = 0; i < Count; ++i )
            {
                // Names that differ only in case merge into one entry holding the later value.
                // "a"=1 and "A"=2 give "A"=2. ToUpper follows the current culture.
                list[GetName(i).ToUpper()] = GetValue(i);
            }
            return list;
        }

        // Name을 소문자로 변경
        public AttributeList NamesToLower()
        {
            AttributeList list = new AttributeList();
            for (int i = 0; i < Count; ++i)
            {
                // Names that differ only in case merge, as in NamesToUpper. ToLower follows the
                // current culture.
                list[GetName(i).ToLower()] = GetValue(i);
            }
            return list;
        }

        // 주어진 Name에 해당하는 AttributeList를 반환합니다(모두 문자열 형태)
        // 없는 Name이 주어지면 해당 name에 대한 Value에 빈 문자열을 셋팅합니다.
        // Name에 null이 주어질 경우에는 아무것도 하지 않습니다.
        public AttributeList ExtractList(string[] names)
        {
            if (names == null || names.Length.Equals(0)) return new AttributeList();

            AttributeList list = new AttributeList();

            foreach (string name in names)
            {
                // The result follows the order of the given names, and a repeated name appears
                // once.
                list[name] = this[name];
            }

            return list;
        }

        // AttributeList를 이용하여 Xml을 생산합니다.
        public string GetXml(string rootTagName)
        {
            if (rootTagName == null || rootTagName == string.Empty)
            {
                rootTagName = "ROOT";
            }

            string format = "<{0}>{1}</{0}>";
            StringBuilder sb = new StringBuilder();

            // root tag
            sb.Append(string.Format("<{0}>", rootTagName));

            foreach (AttributeListEntry entry in this)
            {
                // Example: root "ROOT" with A=1 gives "<ROOT><A>1</A></ROOT>". Names are encoded
                // as XML names and values escaped, so "a<b" is written as "a&lt;b".
                sb.Append(string.Format(format, System.Xml.XmlConvert.EncodeName(entry.Name), System.Security.SecurityElement.Escape(entry.Value)));
            }

            // root tag
            sb.Append(string.Format("</{0}>", rootTagName));

            return sb.ToString();
        }
    }

// AttributeList의 구성요소
[Serializable]
    public struct AttributeListEntry {
    private string _name;
    private string _val;

    public string Name {
        get { return _name; }
        set { _name = value; }
    }

    public string Value {
        get { return _val; }
        set { _val = value; }
    }

    /// <summary>
    /// This is a value type, so a copy does not affect the list. A default entry has a null name
    /// and a null value.
    /// </summary>
    public AttributeListEntry(string name, string val) {
        _name = name;
        _val = val;
    }
}
}
