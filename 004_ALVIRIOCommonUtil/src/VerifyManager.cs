/*
 * Counts or lists files under two fixed subfolders of a given directory, searching each one with
 * its descendants and combining the results. Any exception, such as a missing subfolder, is
 * swallowed. In the counting methods that yields 0 even when the other subfolder has files, while
 * getFileNames keeps names already gathered from the first subfolder.
 */
using System.IO;

namespace ALVIRIO.Common.Util
{
    public class VerifyManager
    {
        public VerifyManager()
        {
        }

        #region 파일갯수 수량 조회

        /// <summary>
        /// 파일갯수 수량 조회
        /// </summary>
        public static int getFileCount(string dir)
        {
            int ret = 0;
            try
            {
                string dir1 = dir + "\\정상";
                string dir2 = dir + "\\재시험자";

                string[] strFile1 = Directory.GetFiles(dir1, "*.*", SearchOption.AllDirectories);
                string[] strFile2 = Directory.GetFiles(dir2, "*.*", SearchOption.AllDirectories);

                ret = strFile1.Length + strFile2.Length;
            }
            catch { }

            return ret;
        }

        #endregion

        #region 답안 갯수 수량 조회

        /// <summary>
        /// 답안 갯수 수량 조회
        /// </summary>
        public static int getAnswerCount(string dir, string ExamineeNo)
        {
            int ret = 0;
            // The number may appear anywhere in the name, so ExamineeNo "12" also matches a file
            // named "5123.txt".
            string searchPattern = "*" + ExamineeNo + "*.*";
            try
            {
                string dir1 = dir + "\\정상";
                string dir2 = dir + "\\재시험자";

                string[] strFile1 = Directory.GetFiles(dir1, searchPattern, SearchOption.AllDirectories);
                string[] strFile2 = Directory.GetFiles(dir2, searchPattern, SearchOption.AllDirectories);

                ret = strFile1.Length + strFile2.Length;
            }
            catch { }

            return ret;
        }

        #endregion
        #region 답안 파일명 추출
        public static string getFileNames(string dir, string ExamineeNo)
        {
            string ret = "";
            // Here the name must start with ExamineeNo, unlike in getAnswerCount, so the two
            // methods can disagree.
            string searchPattern = ExamineeNo + "*.*";
            try
            {
                string dir1 = dir + "\\정상";
                string dir2 = dir + "\\재시험자";

                string[] strFile1 = Directory.GetFiles(dir1, searchPattern, SearchOption.AllDirectories);
                foreach (string file in strFile1)
                {
                    // Every name, the last one included, is followed by "@@": files a.txt and
                    // b.txt give "a.txt@@b.txt@@". Folder paths are dropped, so the same name
                    // found in two folders appears twice.
                    ret = ret + Path.GetFileName(file) + "@@";
                }
                string[] strFile2 = Directory.GetFiles(dir2, searchPattern, SearchOption.AllDirectories);
                foreach (string file in strFile2)
                {
                    ret = ret + Path.GetFileName(file) + "@@";
                }
            }
            catch { }

            return ret;
        }
        #endregion
    }

}
