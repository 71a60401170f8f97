/*
 * Turns a TextBox into a date field whose text keeps a fixed 13-character layout: a four-digit
 * year, a two-digit month and a two-digit day, each followed by a suffix character, with a space
 * after the first two. Three HandlingGroup records give each number's span and range, and
 * currentGroup marks the selected one. The handlers change text only inside those spans and then
 * reselect a whole group. Typed digits build up a zero-padded value, and arrow keys cycle groups
 * or step a value. Switching groups usually validates the group being left: out-of-range values
 * wrap and the day is pulled back into the month.
 */
using System;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls
{	
	public class DatePicker : TextBox
	{
		
        private enum GroupIdx{
            Year, Month, Day            
        }

        /// <summary>
        /// Describes one numeric span. FromPos is inclusive and ToPos exclusive, so Length is the
        /// digit count. NumberOfTyping counts the digits typed into the span since it was entered
        /// or last completed.
        /// </summary>
        private class HandlingGroup{
            public int Idx=0;
            public int FromPos=0;
            public int ToPos=0;
            public int Min=0;
            public int Max=0;
            public int Length=0;
            public int NumberOfTyping=0;
            public HandlingGroup(int Idx, int FromPos,int ToPos, int Min, int Max){
                this.Idx = Idx;
                this.FromPos = FromPos;
                this.ToPos = ToPos;
                this.Max = Max;
                this.Min = Min;
                this.Length = ToPos-FromPos;
            }
        }
        private HandlingGroup currentGroup=null;

        /// <summary>
        /// The spans match the text SetDefaultDate builds: year 0-4, month 6-8, day 10-12. Array
        /// order equals the GroupIdx values and each Idx, so an index selects a group directly.
        /// </summary>
        HandlingGroup[] handlingGroups = new HandlingGroup[]{
            new HandlingGroup((int)GroupIdx.Year , 0, 4, 1, 9999),//YYYY
            new HandlingGroup((int)GroupIdx.Month, 6, 8, 1, 12),//MM
            new HandlingGroup((int)GroupIdx.Day  , 10, 12, 1, 31)//DD
        };

        public DatePicker()
        {
            SetDefaultDate();
            this.InitializeComponent();
        }

        private void InitializeComponent(){
            this.KeyDown += new KeyEventHandler(DatePicker_KeyDown);
            this.MouseDown += new MouseEventHandler(DatePicker_MouseDown);
            this.KeyPress += new KeyPressEventHandler(DatePicker_KeyPress);
            this.Enter += new EventHandler(DatePicker_Enter);
            this.Leave += new EventHandler(DatePicker_Leave);
        }
        /// <summary>
        /// Works only on currentGroup's span. The setter rebuilds Text around it, so a new value
        /// must keep the span's Length or later offsets shift.
        /// </summary>
        private string GroupString{
            get{
                return this.Text.Substring(currentGroup.FromPos,
                    currentGroup.ToPos - currentGroup.FromPos);
            }
            set{
                this.Text = this.Text.Substring(0,currentGroup.FromPos) + 
                    value +
                    this.Text.Substring(currentGroup.ToPos);
            }
        }

        #region "DatePicker Property"
        public int Year{
            get{
                return int.Parse(GetGroupString(GroupIdx.Year));
            }
        }
        public int Month{
            get{
                return int.Parse(GetGroupString(GroupIdx.Month));
            }
        }
        public int Day{
            get{
                return int.Parse(GetGroupString(GroupIdx.Day));
            }
        }
        public DateTime DateTime{
            get{
                return new DateTime(this.Year, this.Month,this.Day);
            }
        }
        #endregion

        # region "DatePicker Event"
        private void DatePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            DatePicker root = (DatePicker)sender;
            root.HandleKeyPress(e);
        }

        private void DatePicker_KeyDown(object sender, KeyEventArgs e){
            DatePicker root = (DatePicker)sender;
            root.HandleKeyDown(e);
        }

        /// <summary>
        /// Focus starts on the year group with a zero typing count. This is what first sets
        /// currentGroup, which the mouse, key and leave handlers dereference.
        /// </summary>
        private void DatePicker_Enter(object sender, EventArgs e){
            this.SelectionStart = 0;
            this.SelectionLength = 4;
            currentGroup = handlingGroups[(int)GroupIdx.Year];
            currentGroup.NumberOfTyping = 0;
        }
        private void DatePicker_Leave(object sender, EventArgs e){
            // Normalizes the group last selected before focus moves away, so a typed day 00 wraps
            // to the month's last day.
            SelectHandlingGroup(currentGroup.Idx,true);
        }
        #endregion
		
        #region Procedure about MouseDown
        /// <summary>
        /// Widens each span by one on both sides, so year covers 0-5, month 5-9 and day 9-13. The
        /// first match wins, so 5 picks year and 9 picks month. A position that matches nothing
        /// falls back to year.
        /// </summary>
        private void DatePicker_MouseDown(object sender, MouseEventArgs e){
            int selStart = this.SelectionStart;
            int newGroupIdx=0;
            foreach(HandlingGroup group in handlingGroups){
                if ( (group.FromPos - 1) <= selStart 
                    && selStart  <= (group.ToPos+1)){                    
                    newGroupIdx = group.Idx;
                    break;
                }
            }
            currentGroup.NumberOfTyping = 0;
            SelectHandlingGroup(newGroupIdx,true);
        }        
        #endregion

        #region Procedure about KeyPress
        /// <summary>
        /// A count of 0 means the group was just entered, so a digit replaces the value. In the
        /// month group, 01 with count 0 and key 2 gives 02 (count 1). Key 1 would make 21, which is
        /// over 12, so the value restarts at 01. Key 2 then appends to 12 (count 2) and completes
        /// the group.
        /// </summary>
        private void HandleKeyPress(KeyPressEventArgs e)
        {
            string curStr = this.GroupString;
            string changedStr=string.Empty;
            string tempStr=string.Empty;
            int tempInt=0;
            bool changed=false;
            int curInt=int.Parse(curStr);

            if ("0123456789".IndexOf(e.KeyChar) != -1)
            {
                // A value that already uses every digit, such as day 15, restarts from the key:
                // key 3 gives 03.
                if (curInt.ToString().Length == currentGroup.Length
                    || currentGroup.NumberOfTyping  == currentGroup.Length){
                    changedStr = e.KeyChar.ToString();
                    changed = true;
                    currentGroup.NumberOfTyping = 1;
                }else if(curInt.ToString().Length < currentGroup.Length){
                    tempStr = curInt.ToString() + e.KeyChar.ToString();
                    tempInt = int.Parse(tempStr);
                    if (tempInt <= currentGroup.Max 
                        && currentGroup.NumberOfTyping != 0){
                        changedStr = tempInt.ToString();
                        changed = true;
                        currentGroup.NumberOfTyping ++;
                    }else{
                        changedStr = e.KeyChar.ToString();
                        changed = true;
                        currentGroup.NumberOfTyping = 1;
                    }
                }
            }

            // Non-digits leave changed false and are swallowed by e.Handled below, so the text
            // never gains characters.
            if (changed){
                this.GroupString = getLPadString(changedStr, currentGroup.Length);

                if (currentGroup.NumberOfTyping == currentGroup.Length){
                    currentGroup.NumberOfTyping = 0;
                    // Year and month advance after they are completed, validating the finished
                    // group. The day group, index 2, stays selected and is validated in place.
                    if(currentGroup.Idx % 3 != 2){                                               
                        SelectHandlingGroup(currentGroup.Idx+1,true);
                    }else{
                        SelectHandlingGroup(currentGroup.Idx,true);
                    }
                }else{
                    SelectHandlingGroup(currentGroup.Idx,false);
                }
            }

            e.Handled = true;
        }
        #endregion

        #region Procedure about KeyDown
        /// <summary>
        /// Left from year lands on day, because (0+2)%3 is 2. After Up or Down, the count becomes
        /// the digit count of the unpadded value. Month 03 gives 1, so a next key 1 tries 31, which
        /// is over 12, and restarts.
        /// </summary>
        private void HandleKeyDown(KeyEventArgs e){
            switch(e.KeyCode){
                case Keys.Right:
                    currentGroup.NumberOfTyping = 0;
                    SelectHandlingGroup((currentGroup.Idx + 1)%3,true);
                    e.Handled = true;

                    break;
                case Keys.Left:
                    currentGroup.NumberOfTyping = 0;
                    SelectHandlingGroup((currentGroup.Idx + 2)%3,true);
                    e.Handled = true;

                    break;
                case Keys.Up:
                    ChangeGroupString((GroupIdx)currentGroup.Idx,1);
                    currentGroup.NumberOfTyping = int.Parse(this.GroupString).ToString().Length;
                    e.Handled = true;
                    break;
                case Keys.Down:
                    ChangeGroupString((GroupIdx)currentGroup.Idx,-1);
                    currentGroup.NumberOfTyping = int.Parse(this.GroupString).ToString().Length;
                    e.Handled = true;
                    break;
                case Keys.Back:
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    e.Handled = true;
                    break;
                default:
                    e.Handled = false;
                    break;
            }
            SelectHandlingGroup(currentGroup.Idx,false);
        }        
        #endregion

        private void SetDefaultDate(){
            DateTime dt = DateTime.Now;
            this.Text = getLPadString(dt.Year.ToString(),4) 
                + "년 " + getLPadString(dt.Month.ToString(),2)
                + "월 " + getLPadString(dt.Day.ToString(),2)
                + "일";
        }

        /// <summary>
        /// Pads from a five-zero string, so size minus the input length must stay at most 5; the
        /// callers use sizes 2 and 4. ("7", 2) gives "07".
        /// </summary>
        private string getLPadString(string str, int size){
            if (size - str.Length > 0) {
                return "00000".Substring(0,size - str.Length) + str;
            } else {
                return str;
            }
        }

        /// <summary>
        /// When checkValue is set, the group being left is normalized by a zero step before
        /// currentGroup moves.
        /// </summary>
        private void SelectHandlingGroup(int Idx, bool checkValue){
            if (checkValue) { 	
                ChangeGroupString((GroupIdx)currentGroup.Idx, 0);
            }
            currentGroup = handlingGroups[Idx];
            this.SelectionStart = currentGroup.FromPos;
            this.SelectionLength = currentGroup.Length;
        }
        /// <summary>
        /// Steps a group and wraps it into range. The day's top is the month's last day, found as
        /// the first of the month plus one month minus one day. December 9999 is special-cased
        /// because AddMonths there would pass DateTime.MaxValue. Day 01 Down in February 2024 gives
        /// 0, which wraps to 29.
        /// </summary>
        private void ChangeGroupString(GroupIdx groupIdx, int interval){
            HandlingGroup group = handlingGroups[(int)groupIdx];
            string curIntervalStr = GetGroupString(groupIdx);
            int tempInt = int.Parse(curIntervalStr) + interval;
			
            if (group.Idx==(int)GroupIdx.Day){
                DateTime tempDt = new DateTime(this.Year, this.Month,1);

                if (tempDt.Year == 9999 && tempDt.Month == 12){
                    tempDt = new DateTime(9999,12,31);
                }else{
                    tempDt = tempDt.AddMonths(1).AddDays(-1);
                }
                curIntervalStr =  getCheckedValue(tempInt,group.Min,tempDt.Day).ToString();
            }else{
                // The single-argument overload uses currentGroup's Min and Max, which match
                // groupIdx for every caller here. Month 12 Up gives 13, which wraps to 1 and
                // leaves the year unchanged.
                curIntervalStr =  getCheckedValue(tempInt).ToString();
            }

            SetGroupString(groupIdx,getLPadString(curIntervalStr,group.Length));
            //1월 31일에서
            //2월로 month를 옮기는 경우에는 31일 값을 29로 바꿔주어
            //2월 31일 같은 잘못된 입력이 되지 않게끔 한다.
            if (group.Idx!=(int)GroupIdx.Day){
                // A month or year change steps the day back by what it passes the new month's
                // last day, so 31 becomes 29 in February 2024 and February 29 becomes 28 in 2023.
                ChangeGroupString(GroupIdx.Day, Math.Min(0, DateTime.DaysInMonth(this.Year, this.Month) - this.Day));
            }
        }
        private string GetGroupString(GroupIdx groupIdx){
            return this.Text.Substring(handlingGroups[(int)groupIdx].FromPos,
                handlingGroups[(int)groupIdx].Length);
        }
        private void SetGroupString(GroupIdx groupIdx, String changedStr){
            this.Text = this.Text.Substring(0, handlingGroups[(int)groupIdx].FromPos) + 
                changedStr +
                this.Text.Substring(handlingGroups[(int)groupIdx].ToPos);
        }
		
        private int getCheckedValue(int newValue){
            return getCheckedValue(newValue,currentGroup.Min, currentGroup.Max);
        }

        /// <summary>
        /// Wraps rather than clamps: a value below min returns max and a value above max returns
        /// min.
        /// </summary>
        private int getCheckedValue(int newValue, int min, int max){
            if (min <= newValue && newValue<=max){
                return newValue;
            }else if(newValue < min){
                return max;
            }else{
                return min;
            }
        }
    }	
}
