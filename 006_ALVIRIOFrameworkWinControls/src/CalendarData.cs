namespace ALVIRIO.Framework.Win.Controls
{
	using System;

	/// <summary>
	/// 달력에 대한 데이타를 관리 
	/// </summary>
	public class CalendarData
	{
		private int year; 
		public int month;
		public int day; // 오늘날 
		/// <summary>
		/// Index 0 is January; February is filled in by setFebruaryDay before each lookup.
		/// </summary>
		private int [] monthDay = {31, 0, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};

		
		// 현재의 날자를 가진다. 
		public CalendarData()
		{
			year = DateTime.Now.Year;
			month = DateTime.Now.Month;
			day = DateTime.Now.Day;
		}

		// 특정 년 월 날짜 
		public CalendarData(int year, int month, int day) 
		{
			this.year = year; 
			this.month = month; 
			this.day = day; 
		}

		// 해당 년월 을 설정한다. 
		public CalendarData setCalender(int year, int month) 
		{
			this.year = year; 
			this.month = month; 

			return this; 
		}

		// 년을 설정한다.
		public CalendarData setYear(int year) 
		{
			this.year = year; 

			return this; 
		}

		// 월을 설정한다.
		public CalendarData setMonth(int month) 
		{
			this.month = month; 

			return this; 
		}

		// 년도 반환 
		public int getYear()
		{
			return this.year;
		}

		// 달 반환 
		public int getMonth()
		{
			return this.month;
		}

		// 날 반환 
		public int getDay()
		{
			return this.day;
		}

		// 해당 달 얻기( 문자열 ) 
		public String getStringMonth()
		{
			switch (this.getMonth())
			{
				case 1:
					return "1월";
				case 2:
					return "2월";
				case 3:
					return "3월";
				case 4:
					return "4월";
				case 5:
					return "5월";
				case 6:
					return "6월";
				case 7:
					return "7월";
				case 8:
					return "8월";
				case 9:
					return "9월";
				case 10:
					return "10월";
				case 11:
					return "11월";
				case 12:
					return "12월";
				default:
					return null;					
			}
		}
		
		// 해당 월에 마지막 날을 반환한다. 
		public int getMonthDay(int month)
		{
			this.setFebruaryDay(); 

			// Month must be 1 to 12 or the index goes out of range.
			return this.monthDay[month-1]; 
		}

		// 윤년 체크 
		public bool yunMonth(int yyear)
		{
			// Gregorian rule: 2000 is a leap year, 1900 is not, 2024 is.
			if(yyear % 4 == 0 && yyear % 100 != 0 || yyear % 400 == 0)
				return true;
			else
				return false; 
		}

		// 해당년에 2월달 날짜를 셋팅 
		public void setFebruaryDay()
		{
			if(yunMonth(this.year))
				monthDay[1] = 29;
			else
				monthDay[1] = 28;
		}

		// 달을 더해나가면서 해당 월 1일의 요일을 구한다. 
		public int getLastMonthDate()
		{
			int dates = 0; 
			int daysBeforeMonth = 0;
			int weekDay; 

			setFebruaryDay();

			int tempYear = this.year - 1; 
			for( int i = 1 ; i < this.month ; i ++ ) 
			{
				daysBeforeMonth = this.getMonthDay(i) + daysBeforeMonth;
			}
			// Counts days in all years before this one, e.g. year 2 gives 365, so (dates + 1) % 7
			// is the weekday of January 1, with 0 for Sunday.
			dates = tempYear*365 + tempYear/4 - tempYear/100 + tempYear/400;
			weekDay = (dates + daysBeforeMonth + 1)%7;
			return weekDay; 
		}

		// 해당 월에 오늘날이 무슨 요일인지 구하기 
		public int getDate()
		{
			return (this.getLastMonthDate()+this.day-1)%7;
		}
	} 
}
