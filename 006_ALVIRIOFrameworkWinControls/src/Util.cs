using System;
using System.Drawing;

namespace ALVIRIO.Framework.Win.Controls
{
	/// <summary>
	/// Summary description for Util.
	/// </summary>
	public class Util
	{
		public Util()
		{
		}

		//윈도우7의 경우 True type 폰트로 인하여 크기가 틀어지는 경우가 발생함
		//이를 방지하고자 운영체제 버젼을 확인하여 사이즈를 수정함.
		public System.Drawing.Size GetResizeOfWindows7(System.Drawing.Size size)
		{
			// A Win32NT major version above 5 gets 10 pixels of extra width and 15 of extra
			// height; other platforms get the size unchanged.
			System.OperatingSystem os = System.Environment.OSVersion;
			if(os.Platform == System.PlatformID.Win32NT)
			{
				if(os.Version.Major > 5)
				{
					size = new System.Drawing.Size(size.Width+10, size.Height+15);
				}
			}
			return size;
		}
	}
}
