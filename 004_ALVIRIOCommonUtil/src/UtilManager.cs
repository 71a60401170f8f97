/*
 * Static helpers for emptiness tests on strings, DataSets and DataTables, for a text dump of an
 * exception and up to two of its inner exceptions, for removing duplicate DataTable rows in place,
 * for reading, writing and deleting values under one fixed subkey of HKEY_LOCAL_MACHINE\SOFTWARE,
 * and for folder lookup, folder clearing, log appending and file listing. The class has no fields,
 * so no state passes between calls and they can run in any order. The DataSet overloads of IsEmpty
 * all end in IsEmpty(DataTable, string), and the shorter GetExceptionInfo overloads end in the
 * three-argument form, which calls itself for inner exceptions.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ALVIRIO.Common.Util
{
    /// <summary>
    /// Has only static members; the public constructor creates an instance that holds nothing.
    /// </summary>
    public class UtilManager
    {
        public UtilManager()
        {
        }

        #region 빈값 체크
        /// <summary>
        /// 빈값 체크
        /// </summary>
        public static bool IsEmpty(params string[] args)
        {
            // Returns true as soon as any argument is null or whitespace-only, so IsEmpty("a", "
            // ") is true. With no arguments the loop never runs and the result is false.
            foreach (string arg in args)
            {
                if (null == arg || arg.Trim().Length.Equals(0)) return true;
            }

            return false;
        }

        #endregion

        #region 데이터셋 데이터 유무 체크
        /// <summary>
        /// 데이터셋 전체테이블 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataSet ds) { return IsEmpty(ds, 0); }
        /// <summary>
        /// 데이터셋 1번테이블 열별 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataSet ds, string colName) { return IsEmpty(ds, 0, colName); }
        /// <summary>
        /// 데이터셋 특정테이블 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataSet ds, int tbIdx) { return IsEmpty(ds, tbIdx, null); }
        /// <summary>
        /// 데이터셋 특정테이블 열별 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataSet ds, int tbIdx, string colName)
        {
            // An out-of-range index counts as empty instead of throwing: with two tables, tbIdx 2
            // gives Count 2 < 3 and returns true.
            if (ds == null || tbIdx < 0 || ds.Tables.Count < tbIdx + 1) return true;

            return IsEmpty(ds.Tables[tbIdx], colName);
        }
        /// <summary>
        /// 데이터테이블 전체열 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataTable dt) { return IsEmpty(dt, null); }
        /// <summary>
        /// 데이터셋 열별 데이터 유무 체크
        /// </summary>
        public static bool IsEmpty(DataTable dt, string colname)
        {
            // A null or blank column name means any column will do. Otherwise the table is also
            // empty when it lacks that column, matched after trimming. Only the row count is
            // tested, so rows holding nothing but DBNull still count as data.
            if (null == colname || colname.Trim().Equals(string.Empty))
            {
                if (dt == null || dt.Rows.Count < 1) return true;
            }
            else
            {
                if (dt == null || !dt.Columns.Contains(colname.Trim()) || dt.Rows.Count < 1) return true;
            }

            return false;
        }


        #endregion

        #region Exception 정보 구성
        /// <summary>
        /// 예외 정보 구성
        /// </summary>
        public static string GetExceptionInfo(System.Exception ex) { return GetExceptionInfo(null, ex); }
        /// <summary>
        /// 예외 정보 구성
        /// </summary>
        public static string GetExceptionInfo(string comment, System.Exception ex) { return GetExceptionInfo(comment, ex, 0); }
        /// <summary>
        /// 예외 정보 구성
        /// </summary>
        public static string GetExceptionInfo(string comment, System.Exception ex, int depth)
        {
            // sbMsg holds this level's fields; sbTotalMsg wraps them in Start and End banners and
            // places any nested inner-exception block between the fields and the End banner. ex
            // must not be null, since ex.GetType() is called on it.
            StringBuilder sbMsg = new StringBuilder();
            StringBuilder sbTotalMsg = new StringBuilder();

            string addTab = "    ", tab = "  ";
            // Indent grows by four spaces per level: depth 0 gives two spaces, depth 2 gives ten.
            for (int i = 0; i < depth; i++) tab += addTab;

            // The comment and timestamp are written only at depth 0, so the "Inner Exception
            // Depth" text that recursive calls pass in never appears in the output.
            if (null != comment && comment.Trim().Length > 0 && depth.Equals(0)) sbMsg.AppendFormat("{0}Comment : {1}\r\n", tab, comment.Trim());
            if (depth.Equals(0)) sbMsg.AppendFormat("{0}DateTime : {1}\r\n", tab, DateTime.Now.ToString());
            sbMsg.AppendFormat("{0}Ex Type : {1}\r\n", tab, ex.GetType().ToString());
            sbMsg.AppendFormat("{0}Message : {1}\r\n", tab, ex.Message);
            sbMsg.AppendFormat("{0}Source : {1}\r\n", tab, ex.Source);
            sbMsg.AppendFormat("{0}StackTrace : {1}\r\n", tab, ex.StackTrace);

            sbTotalMsg.AppendFormat("{0}----->>> Exception Message Start : Depth{1:D2} <<<-----\r\n", tab, depth);
            sbTotalMsg.Append(sbMsg.ToString());

            // Depth 0 recurses to 1 and depth 1 to 2, but at depth 2 the test fails. At most three
            // levels are written, and any deeper inner exceptions are dropped.
            if (null != ex.InnerException && 2 > depth)
            {
                depth++;
                sbTotalMsg.Append(GetExceptionInfo(string.Format("Inner Exception Depth : {0}", depth.ToString()), ex.InnerException, depth));
                // Restoring depth makes the End banner carry the same number as this level's Start
                // banner.
                depth--;
            }

            sbTotalMsg.AppendFormat("{0}----->>> Exception Message End :   Depth{1:D2} <<<-----\r\n", tab, depth);

            return sbTotalMsg.ToString();
        }

        #endregion

        #region 데이터테이블 데이터로우 중복 행 제거 함수        
        /// <summary>
        /// 데이터테이블 데이터로우 중복 행 제거 함수
        /// </summary>
        public static void RemoveDuplicationDataRow(System.Data.DataTable table, System.Data.DataColumn[] chkCols)
        {
            if (null == table || 0 == table.Rows.Count) return;

            // A null or empty chkCols leaves arrCols null, so every column takes part in the
            // comparison.
            ArrayList arrCols = null;
            if (null != chkCols && chkCols.Length > 0)
                arrCols = new ArrayList(chkCols);

            ArrayList arrTags = new ArrayList();
            ArrayList arrRows = new ArrayList();

            string tag = string.Empty;
            // Each row's key is its chosen column values, in table column order, each followed by
            // '~'. The first row with a key is kept and later ones are collected. For columns A
            // and B holding (1,x), (2,y), (1,x), the keys are "1~x~", "2~y~", "1~x~", so the third
            // row is removed.
            foreach (DataRow oRow in table.Rows)
            {
                foreach (DataColumn oCol in table.Columns)
                {
                    // ArrayList.Contains compares DataColumn objects, not names, so chkCols must
                    // hold this table's own column objects. Values are compared through ToString,
                    // so 1 and "1" match.
                    if (null == arrCols || arrCols.Contains(oCol))
                        tag += oRow[oCol].ToString() + "~";
                }

                // Both Contains calls are linear searches, so the work grows with the square of
                // the row count.
                if (arrTags.Contains(tag))
                    arrRows.Add(oRow);
                else
                    arrTags.Add(tag);

                tag = string.Empty;
            }

            // Rows are deleted only after the loop, because deleting inside the foreach over
            // table.Rows would change the collection being enumerated.
            foreach (DataRow oRow in arrRows)
                oRow.Delete();

            // AcceptChanges removes the deleted rows for good, and it also commits every other
            // pending change in the table.
            table.AcceptChanges();
        }

        #endregion

        #region 레지스트리 조작
        /// <summary>
        /// 레지스트리 값 가져옴
        /// </summary>
        public static string getRegistryValue(string fsKeyName)
        {
            RegistryKey areg = Registry.LocalMachine;
            object aobject;

            // Returns null when the subkey or the value is missing, or when any exception occurs;
            // otherwise it returns the value's ToString().
            try
            {
                using (RegistryKey check = areg.OpenSubKey("SOFTWARE\\ALVIRIO"))
                {
                    if (check == null)
                    {
                        return null;
                    }
                }

                // The key is opened a second time here; the check's handle was closed above.
                areg = areg.OpenSubKey("SOFTWARE\\ALVIRIO");
                // GetValue returns null for a missing name. A DWORD value comes back boxed, so
                // ToString gives its decimal text.
                aobject = areg.GetValue(fsKeyName);
                if (aobject == null)
                {
                    return null;
                }

                return aobject.ToString();

            }
            catch
            {
                return null;
            }
            finally
            {
                areg.Close();
            }
        }

        /// <summary>
        /// Maps 1 to the executable's folder, 2 to the roaming application-data folder, 3 to the
        /// desktop and 4 to the user's documents folder. Any other number gives an empty string.
        /// </summary>
        public static string getFolderPath(int type)
        {
            string dir = "";
            switch (type)
            {
                case 1: dir = Application.StartupPath; break;
                case 2: dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); break;
                case 3: dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); break;
                case 4: dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal); break;
            }
            return dir;
		}

        /// <summary>
        /// 레지스트리값 생성
        /// </summary>
        public static void setRegistryValue(string fsKeyName, object foValue)
        {
            RegistryKey areg = Registry.LocalMachine;
            // CreateSubKey opens the subkey for writing and creates it if it is absent. It runs
            // before the try, so a failure here, such as lacking rights to HKEY_LOCAL_MACHINE,
            // reaches the caller.
            areg = areg.CreateSubKey("SOFTWARE\\ALVIRIO");

            try
            {
                // SetValue picks the registry type from the runtime type, so an int becomes a
                // DWORD and a string becomes REG_SZ. Failures inside the try are swallowed.
                areg.SetValue(fsKeyName, foValue);
                areg.Close();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                areg.Close();
            }
        }
        #endregion

        #region 레지스트리 키 삭제
        /// <summary>
        /// 레지스트리 키 삭제
        /// </summary>
        public static void deleteRegistryKey()
        {
            try
            {
                // DeleteSubKey throws when the subkey is missing, has child subkeys, or cannot be
                // removed; every such case is silently ignored here.
                Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\ALVIRIO");
            }
            catch (System.Exception)
            {
            }

        }
        #endregion

        #region 파일 정보 관련
        /// <summary>
        /// 해당 폴드내의 파일 삭제
        /// </summary>
        public static void deleteFiles(string dir)
        {
            // Removes only the files directly in dir. A file that fails is skipped so the rest are
            // still tried, but a missing dir makes GetFiles throw to the caller.
            string[] files = Directory.GetFiles(dir, "*.*", SearchOption.TopDirectoryOnly);
            foreach (string fname in files)
            {
                try
                {
                    File.Delete(fname);
                }
                catch { }
            }
        }

        /// <summary>
        /// 해당 폴드내의 파일 삭제
        /// </summary>
        public static void deleteAllFiles(string dir)
        {
            // Empties dir but keeps it. Each immediate subfolder has its own subfolders removed,
            // then its files, and is then deleted. The top-level files go last. A missing dir does
            // nothing.
            DirectoryInfo di = new DirectoryInfo(dir);

            if (di.Exists)
            {
                foreach (DirectoryInfo tempDi in di.GetDirectories())
                {
                    if (tempDi.Exists)
                    {
                        foreach (DirectoryInfo tempDi2 in tempDi.GetDirectories())
                        {
                            // Delete(true) removes the nested folder together with all its
                            // contents in one call.
                            tempDi2.Delete(true);
                        }
                    }

                    foreach (FileInfo efi in tempDi.GetFiles())
                    {
                        if (tempDi.Exists)
                        {
                            foreach (DirectoryInfo tempDi2 in tempDi.GetDirectories())
                            {
                                tempDi2.Delete(true);
                            }
                        }

                        if (efi.Exists)
                        {
                            // FileInfo.Delete throws on a read-only file, so the attribute is
                            // reset first.
                            if ((efi.Attributes & FileAttributes.ReadOnly) > 0)
                            {
                                efi.Attributes = FileAttributes.Normal;
                            }

                            efi.Delete();
                        }
                    }

                    if (tempDi.Exists)
                        tempDi.Delete();
                }

                // Each top-level file is deleted inside its own try, so one locked file does not
                // stop the others.
                string[] files = Directory.GetFiles(dir, "*.*", SearchOption.TopDirectoryOnly);
                foreach (string fname in files)
                {
                    try
                    {
                        File.Delete(fname);
                    }
                    catch { }
                }
            }
        }

		public static void MakeLog(String FileName, String Msg) 
		{
			DateTime time;
			time = new DateTime();
			time = DateTime.Now;
			// The message follows a "yyyy-MM-dd HH:mm:ss " stamp, and no newline is added, so
			// callers must supply their own line breaks.
			String st = time.ToString("yyyy-MM-dd HH:mm:ss");
			String Msg1 = st + " " + Msg;
			// GetEncoding runs outside the try, so a failure to get the euc-kr encoding reaches
			// the caller.
			Byte[] Input = Encoding.GetEncoding("euc-kr").GetBytes(Msg1);
			try 
			{
				// OpenOrCreate followed by a seek to the end appends to the file. Open and write
				// failures are swallowed, and a lost line leaves no trace.
				using (System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
				{
					fs.Seek(0, System.IO.SeekOrigin.End);
					fs.Write(Input, 0, Input.Length);
				}
			}
			catch(Exception) 
			{
			}
		}

		public static void MakeLogTester(String FileName, String Msg) 
		{
			Byte[] Input = Encoding.GetEncoding("euc-kr").GetBytes(Msg);
			// Unlike MakeLog, FileMode.Create truncates an existing file, so it ends up holding
			// only this message, with no timestamp. Exceptions here are not caught.
			using (System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
			{
				fs.Seek(0, System.IO.SeekOrigin.End);
				fs.Write(Input, 0, Input.Length);
			}
		}

        public static ArrayList GenerateFileList(string directory, string fileType)
        {
            ArrayList arrList = new ArrayList();
            foreach (string file in Directory.GetFiles(directory))
            {
                // Contains tests the full path, case-sensitively. A fileType of "txt" therefore
                // also matches a name or directory containing txt, and if directory itself
                // contains fileType, every file matches.
                if ( file.Contains(fileType) )
                    arrList.Add(file);
            }

            return arrList;
        }

        #endregion
    }
}
