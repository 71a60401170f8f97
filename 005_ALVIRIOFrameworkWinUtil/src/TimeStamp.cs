using System;

using System.IO;

using System.Windows.Forms;



namespace ALVIRIO.Framework.Win.Util

{

	/// <summary>

	/// TimeStamp에 대한 요약 설명입니다.

	/// </summary>

	public class TimeStamp

	{

		private DateTime startTime;



		private int iDepth = 1;



		private string sLogFolderName = "TimeLog";



		public static bool bLog = false;



		public TimeStamp()

		{

		}



		public void TimeStampStart()

		{

			startTime = DateTime.Now;

		}



		/// <summary>
		/// Writes one pipe-separated line: start time, namespace and class of target, service name,
		/// elapsed milliseconds. Any failure, including a null target, is swallowed so timing never
		/// stops the caller.
		/// </summary>
		public void TimeStampEnd(object target, string sServiceName)

		{

			try

			{

				string sPath = Application.StartupPath; //exe 파일이 위치한 폴더를 가져온다.



				string[] sPathArr = sPath.Split('\\', '/');



				string sBasePath = null;



				// Keeps all path segments except the last iDepth ones, so with iDepth 1 a startup
				// path of C:\App\bin gives "C:\App\" and the log folder sits beside bin.
				for (int i = 0; i < sPathArr.Length - iDepth; i++)

				{

					sBasePath = sBasePath + sPathArr[i] + "\\";

				}



				DateTime endTime = DateTime.Now; //로직이 끝난 시간

				TimeSpan span = new TimeSpan(endTime.Ticks - startTime.Ticks);//로직의 시간차



				string strFolderPath = sBasePath + sLogFolderName;



				if (!Directory.Exists(strFolderPath)) Directory.CreateDirectory(strFolderPath);



				// One file per day: the date text follows the current culture's short date format,
				// with '/' turned into '-' so that it stays a file name.
				string strFilePath = strFolderPath + @"\" + System.DateTime.Now.ToShortDateString().Replace('/', '-') + "TimeLog.txt";



				string sLogData = "" + startTime + " | " +

					target.GetType().Namespace + " | " +

					target.GetType().Name + " | " +

					sServiceName + " | " +

					span.TotalMilliseconds.ToString();//네임스페이스, 클래스명, 메소드명, 시간 걸린값을 로그파일에 보낸다.



				// Opens in append mode and creates the file when missing; each call adds exactly
				// one line.
				FileStream fs = new FileStream(strFilePath, FileMode.Append, FileAccess.Write, FileShare.Write);



				StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Default);



				writer.WriteLine(sLogData);



				writer.Close();

			}

			catch

			{

			}

		}



		/// <summary>
		/// Sets bLog to true only when the first line containing "TimeLog" has "TRUE" after '='
		/// (any case, trimmed). It never resets bLog to false, and a missing file or a line without
		/// '=' leaves it unchanged.
		/// </summary>
		public static void LogCheck()

		{

			FileStream fs = null;

			StreamReader sr = null;

			string sTemp = null;



			try

			{

				// Relative path, so it resolves against the current working directory, not the exe
				// folder.
				fs = new FileStream("..\\Data\\Config.ini" ,FileMode.Open, FileAccess.Read, FileShare.Read);

				sr = new StreamReader(fs, System.Text.Encoding.Default);



				while ((sTemp = sr.ReadLine()) != null) 

				{

					if(sTemp.IndexOf("TimeLog") != -1)

					{

						string[] sConfigParam = sTemp.Split(new char[] {'='});

						if(sConfigParam[1].ToUpper().Trim() == "TRUE")

							TimeStamp.bLog = true;

						break;

					}			



				}

			}

			catch

			{

			}

			finally

			{

				if(fs != null)

					fs.Close();



				if(sr != null)

					sr.Close();

			}

		}



	}

}
