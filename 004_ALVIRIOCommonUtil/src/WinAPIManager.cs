/*
 * Exposes native functions from AlvirioSoapDll.dll, ExamineeSoapDll.dll, WinLockDll.dll,
 * WinLockDlgDll.dll and user32.dll as static methods, so managed callers invoke them directly with
 * no wrapper logic. The runtime resolves each declaration on its first call by loading the named
 * DLL and looking up an export that matches the method name. Many of them take an address and a
 * port, return a bool status and write reply text into StringBuilder buffers that the caller
 * allocates beforehand. Nothing here keeps state, so any order between calls is left to the
 * callers and the native code.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace ALVIRIO.Common.Util
{   
	/// <summary>
	/// Every member is a static extern, so the class serves as a namespace and an instance adds
	/// nothing.
	/// </summary>
	public class WinAPIManager
	{
        #region AlvirioSoapDll.dll

        /// <summary>
        /// A missing DLL or export is reported only when a method is first called, as
        /// DllNotFoundException or EntryPointNotFoundException, and not when the class loads.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
		public static extern void ExamStartTime(int TestToalSec);

        [DllImport("AlvirioSoapDll.dll")]
		public static extern int GetRestExamTime();

        /// <summary>
        /// The DllImport attribute picks the library, not the surrounding region, so this one loads
        /// WinLockDlgDll.dll even though it sits among the AlvirioSoapDll.dll imports.
        /// </summary>
        [DllImport("WinLockDlgDll.dll")]
		public static extern void NetShareRemove();

        /// <summary>
        /// No CharSet is given, so string parameters are marshalled as ANSI. Each is copied into a
        /// null-terminated buffer in the system code page, and characters that code page lacks do
        /// not reach the native side intact.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool mtomClientTestPut(string iIpAddr, int iPort, string iRemoteDir, string iFileName);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool mtomClientTestGet(string iIpAddr, int iPort, string iRemoteDir, string iLocalDir, string iFileName);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool mtomClientPut(string iIpAddr, int iPort, string iRemoteDir, string iFileName, string iExamNO, string iSendtype);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool mtomClientGet(string iIpAddr, int iPort, string iRemoteDir, string iLocalDir, string iFileName);
        
        /// <summary>
        /// Every StringBuilder is an output buffer. The marshaller hands the native code a buffer
        /// of the builder's current capacity and copies the text back up to the first null, so each
        /// one must be created with enough capacity before the call, for example new
        /// StringBuilder(256). The bool result arrives as a 4-byte Win32 BOOL, and any nonzero
        /// value becomes true.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool AlvirioLogin (
             string endpoint
            ,int iPort
			, string iExamineeNo
            , StringBuilder oPcNo
            , StringBuilder oExamineeName 
            , StringBuilder oSubject 
            , StringBuilder oExamclass 
            , StringBuilder oSubExamclass 
            , StringBuilder oVersion 
            , StringBuilder oCcode 
            , StringBuilder oScode 
            , StringBuilder oCurriCode 
            , StringBuilder oTimeClass 
            , StringBuilder oMinorCode 
            , StringBuilder oMessage
		);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool mtomClientPutEvent(string iIpAddr, int iPort, string iRemoteDir, string iFileName, string iExamNO, string iSendtype);

        /// <summary>
        /// iFileCount and iFileSize are strings, not numbers, so the caller converts any numeric
        /// value to text before the call.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool GTQUploadReport(string iIpAddr, int iPort, string iExamineeNo, string iFileName, string iFileCount, string iFileSize, string iSendType, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool setExamineePCNO(string ipAddr, int iPort, string iPcNo, StringBuilder oErrPcNo, StringBuilder oRetCode, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool TestReport(string ipAddr, int iPort, string iPcNO, string iErrPcNo, string iConnectRet, string iVersionRet, string iPcNoRet, string iFileSendRet, string iFileRecvRet, string iExamineeName, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool CheckVersion(string ipAddr, int iPort, string iVersion, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool GetAlvirioVersion(string ipAddr, int iPort, string iVersion, StringBuilder oVersion, StringBuilder oMessage);

        /// <summary>
        /// oExamTime comes back as text in a StringBuilder, while GetRestExamTime returns an int,
        /// so any numeric use of this value needs parsing by the caller.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool ExamReady(string ipAddr, int iPort, string iExamineeNo, StringBuilder oExamTime, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool ExamExit(string ipAddr, int iPort, string iExamineeNo, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool AppExit(string ipAddr, int iPort, string iExamineeNo, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool ExamAcceptExit(string ipAddr, int iPort, string iExamineeNo, StringBuilder oMessage);

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool LoopBack(string ipAddr, int iPort, int iPCPort, StringBuilder oMessage);

        #endregion
      
        #region ExamineeSoapDll.dll

        /// <summary>
        /// IntPtr parameters such as hwnd are passed as raw handle values that the runtime does not
        /// track, so the handle must stay valid for as long as the native side uses it.
        /// </summary>
        [DllImport("ExamineeSoapDll.dll")]
        public static extern int PcControlServiceStart(int port, IntPtr hwnd);

        [DllImport("ExamineeSoapDll.dll")]
        public static extern void PcControlServiceStop();

        /// <summary>
        /// Both hook functions take no arguments and return nothing, so managed code cannot tell
        /// from the call whether installing or removing succeeded.
        /// </summary>
        [DllImport("WinLockDll.dll")]
        public static extern void InstallHook();

        [DllImport("WinLockDll.dll")]
		public static extern void UnInstallHook();

        /// <summary>
        /// mtomHeadStart has the same parameter shape as mtomServiceStart without KeyNo. Its int
        /// result is returned unchanged as a 32-bit value.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern int mtomHeadStart(IntPtr Hwd, string szDataDir, string testDir, int port);

        [DllImport("AlvirioSoapDll.dll")]
		public static extern void mtomHeadStop();

        [DllImport("WinLockDlgDll.dll")]
		public static extern void InitLockScreen(IntPtr hwnd);
		
        [DllImport("WinLockDlgDll.dll")]
        public static extern void DestoryLockScreen();
		
        [DllImport("AlvirioSoapDll.dll")]
        public static extern void setFormHandle(IntPtr Hwd);

		[DllImport("WinLockDlgDll.dll")]
		public static extern void LockScreenExamEnd(string Subject);		
	
		[DllImport("WinLockDlgDll.dll")]
		public static extern void LockScreenProgramEnd(string Subject);	
		
		[DllImport("WinLockDlgDll.dll")]
		public static extern void ExamEndLock();		

		[DllImport("WinLockDlgDll.dll")]
		public static extern void LockScreenKillTimer();

        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool PcLock(string ipAddr, int iPort, string iExamineeNo, string subject, string Flag, StringBuilder oMessage);

        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool PcUnLock(string ipAddr, int iPort, string iExamineeNo, StringBuilder oMessage);

        /// <summary>
        /// iExamTime is a plain int passed by value and iCommand is an ANSI string. Nothing here
        /// limits either one to a range.
        /// </summary>
        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool ExamControl(string ipAddr, int iPort, string iExamineeNo, string iCommand, int iExamTime, StringBuilder oMessage);

        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool TestWait(string ipAddr, int iPort, string iExamineeNo, string iNotice, StringBuilder oMessage);

        #endregion

        #region From AlvirioSoapDll.dll

        /// <summary>
        /// KeyNo is the only parameter that sets this apart from mtomHeadStart, and motmSetRootDir
        /// takes it too.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern int mtomServiceStart(IntPtr Hwd, string szDataDir, string testDir, int port, int KeyNo);

        [DllImport("AlvirioSoapDll.dll")]
		public static extern void mtomServiceStop();

        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool LoopBackHead(string ipAddr, int iPort, int iPCPort, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool ServerTestReport(string ipAddr, int iPort, string iPcNO, string iConnectRet, string iVersionRet, string iPcNoRet, string iFileSendRet, string iFileRecvRet, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool ServerPing(string ipAddr, int iPort, string iServerNo, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool ExamInfoUpload(string ipAddr, int iPort, string iServerNo, string iTestMainInfo, string iFileName, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool ExamInfoUpdate(string ipAddr, int iPort, string iServerNo, string iTestMainInfo, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool ServerExamState(string ipAddr, int iPort, string iServerNo, string iExamStatus, StringBuilder oMessage);

		[DllImport("AlvirioSoapDll.dll")]
        public static extern bool AnswerUploadReport(string ipAddr, int iPort, string ianswerFile, string ifileSize, string iareaCode, string imajorCode, string iminorCode, string iseqNo, string itimeClass, StringBuilder oMessage);

		#region for TOPCIT
		/// <summary>
		/// No EntryPoint is given, so the export is looked up by the method name exactly as
		/// spelled, motmSetRootDir. Under ANSI marshalling the runtime tries a name with an A
		/// suffix as a fallback.
		/// </summary>
		[DllImport("AlvirioSoapDll.dll")]
		public static extern void motmSetRootDir(string szRootDir, int KeyNo);

		[DllImport("AlvirioSoapDll.dll")]
		public static extern void setAppVersion(string szAppVersion);
		#endregion

		#endregion

        #region ExamineeSoapDll.dll
        /// <summary>
        /// iExtendTime is an int passed by value, and its unit is fixed by the native side, not
        /// here.
        /// </summary>
        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool ExamExtendTime(string ipAddr, int iPort, string iExamineeNo, int iExtendTime, StringBuilder oMessage);

        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool PcControl(string ipAddr, int iPort, string iExamineeNo, string iCommand, StringBuilder oMessage);

        [DllImport("ExamineeSoapDll.dll")]
        public static extern bool pcNoticeMessage(string ipAddr, int iPort, string iExamineeNo, string iMessage, StringBuilder oMessage);

		[DllImport("ExamineeSoapDll.dll")]
		public static extern bool AnswerDelete(string ipAddr, int iPort, string iExamineeNo, StringBuilder oMessage);

        #region ETC

        //메시지 전송
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage (IntPtr hWnd, uint Msg, int wParam, string lParam); 

        #endregion

        /// <summary>
        /// Every input here is a string, iSendTime included, so the caller formats times and
        /// numbers as text. The reply text comes back in oMessage.
        /// </summary>
        [DllImport("AlvirioSoapDll.dll")]
        public static extern bool NoticeMessage(string ipAddr, int iPort, string iSendTime, string iServerNo, string iNoticeMessage, string ifileName, StringBuilder oMessage);

        #endregion
    }
}
