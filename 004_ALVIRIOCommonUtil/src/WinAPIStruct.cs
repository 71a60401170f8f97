/*
 * Defines the window-message numbers shared by cooperating processes and the structures they
 * marshal, grouped by which side the code comments say sends them. Every value lies between
 * WM_USER (1024) and WM_APP (32768), the range kept for private messages, and no number is used
 * twice. Each structure has sequential layout with all fields marshalled as LPStr, so a receiver
 * sees a run of pointers to null-terminated ANSI strings in declaration order. A null string field
 * is marshalled as a null pointer. Sender and receiver must agree on every number and field order.
 */
using System.Runtime.InteropServices;

namespace ALVIRIO.Common.Util
{
    /// <summary>
    /// Has no instance members; everything is used through the class name.
    /// </summary>
    public class WinAPIStruct
    {
        #region ServiceToService 정의..
        /// <summary>
        /// Screen lock and unlock and hook install and uninstall take the consecutive values 1125
        /// to 1128.
        /// </summary>
        public const int WM_SCREEN_LOCK = 1125;                 //Client >
        public const int WM_SCREEN_UNLOCK = 1126;               //Client >

        public const int WM_INSTALL_HOOK = 1127;                //Client >
        public const int WM_UNINSTALL_HOOK = 1128;              //Client >

        /// <summary>
        /// The exam lifecycle messages run from 1134 to 1138 in the order start, end, pause,
        /// resume, extend.
        /// </summary>
        public const int WM_EXAM_START = 1134;                  //Client >
        public const int WM_EXAM_END = 1135;                    //Client >
        public const int WM_EXAM_PAUSE = 1136;                  //Client >
        public const int WM_EXAM_RESUME = 1137;                 //Client >
        public const int WM_EXAM_EXTEND = 1138;                 //Client >

        public const int WM_EXAM_NOTICE = 1174;                  //Client >



        #region 시험작업 관리
        //Main > Work
        public const int WM_MENU_DISABLE = 1183;

        public const int WM_LOG_MESSAGE = 1184;

        public const int WM_ANSWER_DELETE = 1185;

        public const int WM_PC_INIT = 1186;
        public const int WM_APP_EXIT = 1187;                    //Client >
        public const int WM_EXAM_EXIT = 1188;                   //Client >
        #endregion

        #region 시험관리프로그램과의 통신 정의
        /// <summary>
        /// The client block runs from 1325 to 1331, and the service block from 1334 to 1339; 1332
        /// and 1333 are unused.
        /// </summary>
        public const int WM_CLIENT_PCSET = 1325;
        public const int WM_CLIENT_LOGIN = 1326;                //Client >
        public const int WM_CLIENT_ANSWERPUT = 1327;            //>
        public const int WM_CLIENT_LOGOUT = 1328;               //Client >
        public const int WM_CLIENT_READYMSG = 1329;             //Client >
        public const int WM_CLIENT_APPEXIT = 1330;              //Client >
        public const int WM_CLIENT_EXAM_ACCEPT_EXIT = 1331;     //즉시응시종료

        public const int WM_SERV_MAKELOG = 1334;
        public const int WM_SERV_TESTER_MAKELOG = 1335;
        public const int WM_SERV_TESTER_TMPFILE = 1336;
        public const int WM_SERV_EXTENTTIME = 1337;
        public const int WM_SERV_MAKELOG_NORMAL = 1338;
        public const int WM_SERV_STATUSBAR_MSG = 1339;          //main > work

        public const int WM_HEAD_ALARMNOTICE = 1524;            //global > work

        #endregion
        #endregion

        #region Server 시험관리프로그램 > 시험작업용

        /// <summary>
        /// Server messages take 1425 to 1429, between the service block and the alarm notice at
        /// 1524.
        /// </summary>
        public const int WM_SRV_TEST_REPORT = 1425;
        public const int WM_SRV_TEST_MAIN = 1426;
        public const int WM_SRV_TEST_MAIN_UPDATE = 1427;
        public const int WM_SRV_TEST_STATUS = 1428;
        public const int WM_SRV_ANSWER_RCV = 1429;

        #endregion

        #region TestClient 전용(Client >)

        /// <summary>
        /// A native receiver reads this as four consecutive char pointers, so reordering, adding or
        /// removing fields changes what the other side reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct LoginLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string keyNo;      // 시험실 고유번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string secureNo;         // 보안번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string testStatus;      // 정상여부
            [MarshalAs(UnmanagedType.LPStr)]
            public string ipAddress;        // 로컬IP
        };


        /// <summary>
        /// File name, count, size and send type are all strings, so numbers must be formatted by
        /// the sender and parsed by the receiver.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct AnswerPutLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string keyNo;      // 시험실 고유번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string secureNo;         // 보안번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileName;      // 답안파일명
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileCount;        // 답안파일개수
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileSize;      // 답안파일사이즈
            [MarshalAs(UnmanagedType.LPStr)]
            public string sendType;        // 답안전송SET
        };

        /// <summary>
        /// Has the same three-string layout as LogoutLParam, so the bytes of one could be read as
        /// the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct AppExitLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string keyNo;        // 시험실 고유번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string secureNo;     // 보안번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string ipAddress;   // IP 어드레스
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct LogoutLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string keyNo;        // 시험실 고유번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string secureNo;     // 보안번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string ipAddress;   // IP 어드레스
        }

        #endregion

        #region TestService 전용 (Server >)
        /// <summary>
        /// All four fields, the send time included, are plain strings with no format checked by the
        /// marshaller.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct AlarmPutLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string sendTime;             // 공지사항 전송 시간
            [MarshalAs(UnmanagedType.LPStr)]
            public string className;            // 차수명
            [MarshalAs(UnmanagedType.LPStr)]
            public string contents;             // 공지사항 내용
            [MarshalAs(UnmanagedType.LPStr)]
            public string addFileName;          // 첨부파일명
        }




        #endregion

        #region Client <-> Server 시험관리프로그램 > 시험작업용 (Server / Client)

        /// <summary>
        /// Seven consecutive string pointers; timeClass comes last, so fields added later would
        /// shift nothing before it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TestAnswerRcvLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string answerFile;         // 답안파일명
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileSize;           // 답안파일사이즈
            [MarshalAs(UnmanagedType.LPStr)]
            public string areaCode;           // 응시지역코드
            [MarshalAs(UnmanagedType.LPStr)]
            public string majorCode;          // 종목코드
            [MarshalAs(UnmanagedType.LPStr)]
            public string minorCode;          // 상세코드
            [MarshalAs(UnmanagedType.LPStr)]
            public string seqNo;              // 차수
            [MarshalAs(UnmanagedType.LPStr)]
            public string timeClass;
        }

        /// <summary>
        /// Wraps a single string, so the receiver gets a struct whose only member is one char
        /// pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TestInfoUpdateLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string strTestSubUpdateInfo;
        }

        /// <summary>
        /// Two strings, with the info text first and the file name second.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TestMainLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string srvTestMainInfo;
            [MarshalAs(UnmanagedType.LPStr)]
            public string srvFileName;
        }

        /// <summary>
        /// The largest layout, with nine strings; even the transfer-complete flags and the PC
        /// numbers travel as text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TestPutLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string pcNo;           // Tester 로컬 키 번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string ipAddress;      // Tester IP
            [MarshalAs(UnmanagedType.LPStr)]
            public string connection;     // 컨넥션 구분 (정상/재시험/불량)
            [MarshalAs(UnmanagedType.LPStr)]
            public string version;        // Tester 버젼
            [MarshalAs(UnmanagedType.LPStr)]
            public string pcNoSet;     // Tester 로컬 설정 번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileSend;     // 전송완료
            [MarshalAs(UnmanagedType.LPStr)]
            public string fileRcv;     // 수신완료
            [MarshalAs(UnmanagedType.LPStr)]
            public string errPcNo;    // 에러발생 PC번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string TesterName;     // 응시자 성명
        }

        /// <summary>
        /// The status field holds one of the stage names listed in its comment, as text, not as a
        /// numeric code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TestStatusLParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string srvPcNo;        // 상황번호
            [MarshalAs(UnmanagedType.LPStr)]
            public string status;      // 시험단계 (시험시작/ 시험종료/ 시험일시정지/ 시험재개/ 시험시간연장)
        }

        /// <summary>
        /// One notice string; the type keeps its lowercase "Lparam" spelling, and code refers to it
        /// by that exact name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct noticeLparam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string noticeMsg;       // 공지 메시지
        }
        #endregion
    }

}
