namespace ALVIRIO.Framework.Win.Controls
{
    using System;
    using System.Resources;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

	/// <summary>
	/// Summary description for CalendarForm.
	/// </summary>
	public class Calendar : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.Panel panel3;
		public System.Windows.Forms.Button button1;
		public System.Windows.Forms.Button button2;
		public System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label monthTitle;
		public System.Windows.Forms.Panel panel4;
		public System.Windows.Forms.Panel panel2;

		private float initialWidth;
		private float initialHeight;
		private float changedWidthSize;
		private float changedHeightSize;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Font dayFont = new Font("Gulim", 8f, FontStyle.Regular, GraphicsUnit.Point,((byte)(129)));
		public CalendarData calendarData = new CalendarData();
		private string[] dateOfWeek = new string[] { "일" , "월", "화", "수", "목", "금", "토" };
		public System.Windows.Forms.Label[] weekLabel = new System.Windows.Forms.Label[7];
		public System.Windows.Forms.Label[] dateLabel = new System.Windows.Forms.Label[42];
		private int totalCounter = 0;
		public System.Windows.Forms.Button leftButton = new System.Windows.Forms.Button();
		public System.Windows.Forms.Button rightButton = new System.Windows.Forms.Button();

		public Calendar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ShowCalender(calendarData);
			initialWidth = this.Size.Width;
			initialHeight = this.Size.Height;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				dayFont.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Calendar));
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.monthTitle = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Goldenrod;
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.monthTitle);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(148, 19);
            this.panel3.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(196)), ((System.Byte)(218)), ((System.Byte)(144)));
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Transparent;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(19, 19);
            this.button1.TabIndex = 4;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // monthTitle
            // 
            this.monthTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(196)), ((System.Byte)(218)), ((System.Byte)(144)));
            this.monthTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthTitle.Location = new System.Drawing.Point(0, 0);
            this.monthTitle.Name = "monthTitle";
            this.monthTitle.Size = new System.Drawing.Size(128, 19);
            this.monthTitle.TabIndex = 3;
            this.monthTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(196)), ((System.Byte)(218)), ((System.Byte)(144)));
            this.button2.Dock = System.Windows.Forms.DockStyle.Right;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.Transparent;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(128, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(20, 19);
            this.button2.TabIndex = 1;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(148, 38);
            this.panel1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 18);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(148, 20);
            this.panel4.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(148, 96);
            this.panel2.TabIndex = 1;
            // 
            // CalendarForm
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CalendarForm";
            this.Size = new System.Drawing.Size(148, 134);
            this.SizeChanged += new System.EventHandler(this.Calendar_sizechange);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void ShowCalender(CalendarData calendarData)
		{
			monthTitle.Text = calendarData.getYear() + "년 " + calendarData.getStringMonth();
			monthTitle.Location = new System.Drawing.Point(30, 20);
			monthTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			for( int i = 0; i < 7; i ++)
			{
				weekLabel[i] = new System.Windows.Forms.Label();
				weekLabel[i].Font = dayFont;
				weekLabel[i].TextAlign = System.Drawing.ContentAlignment.BottomRight;
			}

			for(int i = 0; i < 42; i ++)
			{
				dateLabel[i] = new System.Windows.Forms.Label();
				dateLabel[i].Name = "dateLabel[" + i + "]";
				dateLabel[i].Font = dayFont;
				dateLabel[i].TextAlign = System.Drawing.ContentAlignment.BottomRight;
				dateLabel[i].Click += new System.EventHandler(dateLabel_Click);
			}

			int width				= panel4.Size.Width;
			int stroke				= width / 7;

			for(int i = 0; i < 7; i ++)
			{

				weekLabel[i].Text = dateOfWeek[i];
				switch(i)
				{
					case 0:
						weekLabel[i].ForeColor = System.Drawing.Color.Red;
						break;
					case 6:
						weekLabel[i].ForeColor = System.Drawing.Color.Blue;
						break;
					default:
						weekLabel[i].ForeColor = System.Drawing.Color.Black;
						break;
				}
				panel4.Controls.Add(weekLabel[i]);
				weekLabel[i].Location = new Point(4 + stroke * i,1);
				weekLabel[i].Size = new System.Drawing.Size(20,20);
			}

			int last                = calendarData.getLastMonthDate();
			totalCounter			= 0;

			for(int i = 0; i < last; i ++)
			{
				dateLabel[totalCounter].Text = "";
				totalCounter ++;
			}

			for(int i = 1; i <= calendarData.getMonthDay(calendarData.getMonth()); i ++)
			{

				dateLabel[totalCounter ++].Text = i + "";
				switch((last + i) % 7) 
				{
					case 0:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Red;
						break;
					case 6:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Blue;
						break;
					default:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Black;
						break;
				}

				if(last == 0 )
					dateLabel[0].ForeColor = Color.Red;
			}
			//------------------
			int xsub                = panel2.Size.Width;
			int ysub                = panel2.Size.Height;
			int xSize				= xsub / 7;
			int ystroke				= 0;
			int num					= 0;

			if(totalCounter > 35)
			{
				ystroke				= ysub / 6;
				num					= 7;
			}
			else
			{
				ystroke				= ysub / 5;
				num					= 7;
			}

			for( int j = 0; j < num - 1; j ++)
			{
				for(int k = num * j ; k < (num * (j + 1)); k ++)
				{
					int X = 0;
					if (j == 0) X = k;
					if (j == 1) X = k - 7;
					if (j == 2) X = k - 14;
					if (j == 3) X = k - 21;
					if (j == 4) X = k - 28;
					if (j == 5) X = k - 35;
					panel2.Controls.Add(dateLabel[k]);
					dateLabel[k].Location = new Point((1 + xSize * X),(j * ystroke));
					dateLabel[k].Size = new Size(20, 18);
				}
			}
		}

		private void setCalender(CalendarData calendar)
		{
			totalCounter = 0;
			monthTitle.Text = calendar.getYear() + "년 " + calendar.getStringMonth();

			int last = calendar.getLastMonthDate();

			for(int i = 0; i < last; i ++)
			{
				dateLabel[totalCounter++].Text = "";

			}
			for(int i = 1; i <= calendar.getMonthDay(calendar.getMonth()); i ++)
			{

				dateLabel[totalCounter++].Text = i + "";
				switch((last + i) % 7) 
				{
					case 0:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Red;
						break;
					case 6:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Blue;
						break;
					default:
						dateLabel[totalCounter].ForeColor = System.Drawing.Color.Black;
						break;
				}

				if(last == 0 )
					dateLabel[0].ForeColor = Color.Red;

			}
			int xsub				= panel2.Size.Width;
			int ysub				= panel2.Size.Height;
			int xSize				= xsub / 7;
			int ystroke				= 0;
			int num					= 0;

			if(totalCounter > 35)
			{
				ystroke				= ysub / 6;
				num					= 7;
			}
			else
			{
				ystroke				= ysub / 5;
				num					= 7;
			}

			for( int j = 0; j < num - 1; j ++)
			{	
				for(int k = num * j ; k < (num * (j + 1)); k ++)
				{
					int X = 0;
					if (j == 0) X = k;
					if (j == 1) X = k - 7;
					if (j == 2) X = k - 14;
					if (j == 3) X = k - 21;
					if (j == 4) X = k - 28;
					if (j == 5) X = k - 35;
					panel2.Controls.Add(dateLabel[k]);
					dateLabel[k].Location = new Point((1 + xSize * X),(j * ystroke));
					dateLabel[k].Size = new Size(20,20);
				}
			}
		}
		#region button Event

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(calendarData.getMonth() == 1)
				calendarData.setCalender(calendarData.getYear() -1,12);
			else
				calendarData.setCalender(calendarData.getYear(),calendarData.getMonth() -1);
			for(int i = 0; i < 42; i ++)
			{
				dateLabel[i].Text = "";
				dateLabel[i].BackColor = System.Drawing.Color.Transparent;
			}
			setCalender(calendarData);
			setDateLabelSizeChange();
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
			if(calendarData.getMonth() == 12)
				calendarData.setCalender(calendarData.getYear() + 1 ,1);
			else
				calendarData.setCalender(calendarData.getYear(),calendarData.getMonth() + 1);

			for(int i = 0; i < 42; i ++)
			{
				dateLabel[i].Text = "";
				dateLabel[i].BackColor = System.Drawing.Color.Transparent;
			}
			setCalender(calendarData);
			setDateLabelSizeChange();
		}

		private void dateLabel_Click(object sender, System.EventArgs e)
		{
			//casting sender object
			System.Windows.Forms.Label dateLabel = (System.Windows.Forms.Label) sender;
			if(dateLabel.Text == "") return;
			
			if(dateLabel.BackColor.Equals( Color.FromArgb(196, 218, 144) ) )
			{
				dateLabel.BackColor = System.Drawing.Color.Transparent;
			}
			else dateLabel.BackColor = Color.FromArgb(196, 218, 144);
		}
		#endregion button Event
		private void Calendar_sizechange(object sender, System.EventArgs e)
		{
			int xsub				= panel4.Size.Width;
			int xSize				= xsub / 7;

			for(int i = 0; i < 7; i ++)
			{

				weekLabel[i].Text = dateOfWeek[i];
				switch(i)
				{
					case 0:
						weekLabel[i].ForeColor = System.Drawing.Color.Red;
						break;
					case 6:
						weekLabel[i].ForeColor = System.Drawing.Color.Blue;
						break;
					default:
						weekLabel[i].ForeColor = System.Drawing.Color.Black;
						break;
				}
				panel4.Controls.Add(weekLabel[i]);
				weekLabel[i].Location = new Point(4 + xSize * i,1);
				weekLabel[i].Size = new Size(18,18);
			}
			setCalender(calendarData);
			setDateLabelSizeChange();
		}

		private void setDateLabelSizeChange() 
		{
			float width			= 1.0f;
			float height		= 1.0f;

			foreach(Label label in dateLabel)
			{
				width			= this.Size.Width / initialWidth;
				height			= this.Size.Height / initialHeight;
				changedHeightSize		= label.Size.Height * height;
				changedWidthSize		= label.Size.Width * width;
				label.Size		= new Size(Convert.ToInt32(changedWidthSize),Convert.ToInt32(changedHeightSize));
			}
		}

		private void monthTitle_Click(object sender, EventArgs e)
		{
			string userSelectTargetInfo = "";
			for(int i = 0; i < 42 ; i ++)
			{
				if(dateLabel[i].BackColor.Equals(System.Drawing.Color.Goldenrod))
					userSelectTargetInfo = userSelectTargetInfo + "/" + dateLabel[i].Text;
			}
		}

		public string[] GetSelectedDays()
		{
			Color selectedColor = Color.FromArgb(196, 218, 144);
			System.Collections.ArrayList selectedArrayList = new System.Collections.ArrayList();
			for (int iIdx = 0; iIdx < dateLabel.Length; iIdx++)
				if (dateLabel[iIdx].BackColor == selectedColor)
					selectedArrayList.Add( dateLabel[iIdx].Text );
			string[] selectedDays = null;
			if (selectedArrayList.Count > 0)
			{
				selectedDays = new string[selectedArrayList.Count];
				for (int iIdx = 0; iIdx < selectedArrayList.Count; iIdx++)
					selectedDays[iIdx] = selectedArrayList[iIdx].ToString();
			}
			return ( selectedDays );
		}
		public int Month
		{
			get
			{
				return ( calendarData.getMonth() );
			}
		}
		public int Year
		{
			get
			{
				return ( calendarData.getYear() );
			}
		}
	}
}
