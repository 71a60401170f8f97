/*
 * Turns a TextBox into a time field whose text keeps a fixed 11-character layout: two-digit hour,
 * minute and second, each followed by a suffix character, with a space after the first two. Three
 * HandlingGroup records give each number's span and range, and currentGroup marks the selected
 * one. The handlers rewrite only those spans and then reselect a whole group. Typed digits build
 * up in the selected group and a full group moves on. Arrow keys cycle groups or step a value, and
 * switching groups usually validates the group being left. Out-of-range values wrap to the other
 * end, and groups are independent, so seconds past 59 do not carry into minutes.
 */
using System;
using System.Windows.Forms;

namespace ALVIRIO.Framework.Win.Controls {
	/// <summary>
	/// HH는 시 입니다 
	/// mm은 분입니다 
	/// ss는 초 입니다 
	/// 각 특정 위치에서 숫자가 입력되면 , 자동으로 다음 특정위치로 포커스가 옮겨집니다.
	/// </summary>
	public class TimePicker : TextBox {

        // 입력특정 영역에 대한 열거형
        private enum GroupIdx{
            Hour, Minute, Second
        }

        // 특정위치에서 시작과 끝 위치, 입력값에 대한 Min,Max Value 등을 기술합니다
        private class HandlingGroup{
            public int Idx=0;
            public int FromPos=0;
            public int ToPos=0;
            public int Min=0;
            public int Max=0;
            public int Length=0;
            /// <summary>
            /// Counts digits typed since the group was entered or last completed. A count of 0
            /// makes the next digit replace the value instead of appending.
            /// </summary>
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
        // 현재 포커스가 위치하고 있는 Group
        private HandlingGroup currentGroup = null;

        // 각 특정 Group에 대한 인스턴스 초기화
        HandlingGroup[] handlingGroups = new HandlingGroup[]{
            new HandlingGroup((int)GroupIdx.Hour, 0, 2, 0, 23), //HH
            new HandlingGroup((int)GroupIdx.Minute, 4, 6, 0, 59),//MM
            new HandlingGroup((int)GroupIdx.Second, 8, 10, 0, 59)//SS
        };

        public TimePicker() {
            // The text must exist before any handler runs, since each one slices Text at offsets
            // 0-2, 4-6 and 8-10.
            SetDefaultTime();
            this.InitializeComponent();
        }

        private void InitializeComponent() {
            this.KeyDown += new KeyEventHandler(TimePicker_KeyDown);
            this.MouseDown += new MouseEventHandler(TimePicker_MouseDown);
            this.KeyPress += new KeyPressEventHandler(TimePicker_KeyPress);
            this.Enter += new EventHandler(TimePicker_Enter);
            this.Leave += new EventHandler(TimePicker_Leave);
        }
        
        // 현재 그룹에 셋팅된 문자열에 대한 참조 인스턴스
        private string GroupString {
            get {
                return this.Text.Substring(currentGroup.FromPos, currentGroup.ToPos - currentGroup.FromPos);
            }
            // Rebuilds Text around currentGroup's span, so the value must keep the span's length
            // or later offsets shift.
            set {
                this.Text = this.Text.Substring(0, currentGroup.FromPos) +
                    value + this.Text.Substring(currentGroup.ToPos);
            }
        }
        
        // 현재 컨트롤에 입력된 시간에 대한 Property
        public int Hour {
            get {
                return int.Parse(GetGroupString(GroupIdx.Hour));
            }
        }

        public int Minute {
            get {
                return int.Parse(GetGroupString(GroupIdx.Minute));
            }
        }

        public int Second {
            get {
                return int.Parse(GetGroupString(GroupIdx.Second));
            }
        }
        
        #region Event 처리 영역입니다 
        private void TimePicker_KeyPress(object sender, KeyPressEventArgs e) {
            TimePicker root = (TimePicker)sender;
            root.HandleKeyPress(e);
        }

        private void TimePicker_KeyDown(object sender, KeyEventArgs e) {
            TimePicker root = (TimePicker)sender;
            root.HandleKeyDown(e);
        }

        /// <summary>
        /// Each focus entry starts at the hour group with a zero count. This is what first sets
        /// currentGroup, which the other handlers dereference.
        /// </summary>
        private void TimePicker_Enter(object sender, EventArgs e) {
            this.SelectionStart = 0;
            this.SelectionLength = 2;
            currentGroup = handlingGroups[(int)GroupIdx.Hour];
            currentGroup.NumberOfTyping = 0;
        }

        private void TimePicker_Leave(object sender, EventArgs e) {
            // Normalizes the group last selected with a zero step before focus leaves.
            SelectHandlingGroup(currentGroup.Idx, true);
        }
        #endregion

        #region 마우스 Down시에 처리 핸들러입니다 
        /// <summary>
        /// Mouse Down을 이용해 클릭된 영역의 Group을 찾아냅니다
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimePicker_MouseDown(object sender, MouseEventArgs e) {
            // Widens each span by one on both sides, so hour covers 0-3, minute 3-7 and second
            // 7-11. The first match wins, so 3 picks hour and 7 picks minute. A position that
            // matches nothing falls back to hour.
            int selStart = this.SelectionStart;
            int newGroupIdx = 0;
            foreach (HandlingGroup group in handlingGroups) {
                if ((group.FromPos - 1) <= selStart
                    && selStart <= (group.ToPos + 1)) {
                    newGroupIdx = group.Idx;
                    break;
                }
            }
            currentGroup.NumberOfTyping = 0;
            SelectHandlingGroup(newGroupIdx, true);
        }
        #endregion

        #region KeyPress시 처리 핸들러입니다 
        /// <summary>
        /// In a freshly entered hour group, key 2 replaces the value with 02 (count 1). Key 3 then
        /// appends to 23, which fits Max 23, so the count reaches 2 and selection moves to minutes.
        /// </summary>
        private void HandleKeyPress(KeyPressEventArgs e) {
            string curStr = GroupString;
            string changedStr=string.Empty;
            string tempStr=string.Empty;
            int tempInt=0;
            bool changed=false;
            int curInt=int.Parse(curStr);

            if ("0123456789".IndexOf(e.KeyChar) != -1) {

                // A value that uses both digits, such as 45, or a group already typed to full
                // length, restarts from the key: key 7 on 45 gives 07.
                if (curInt.ToString().Length == currentGroup.Length
                    || currentGroup.NumberOfTyping  == currentGroup.Length) {
                    changedStr = e.KeyChar.ToString();
                    changed = true;
                    currentGroup.NumberOfTyping = 1;
                }else if(curInt.ToString().Length < currentGroup.Length){
                    tempStr = curInt.ToString() + e.KeyChar.ToString();
                    tempInt = int.Parse(tempStr);
                    // An append past Max restarts from the key: minute 07 followed by key 5 would
                    // be 75, so it becomes 05.
                    if (tempInt <= currentGroup.Max
                        && currentGroup.NumberOfTyping != 0) {
                        changedStr = tempInt.ToString();
                        changed = true;
                        currentGroup.NumberOfTyping ++;
                    } else {
                        changedStr = e.KeyChar.ToString();
                        changed = true;
                        currentGroup.NumberOfTyping = 1;
                    }
                }
            }

            if (changed) {
                this.GroupString = getLPadString(changedStr, currentGroup.Length);

                if (currentGroup.NumberOfTyping == currentGroup.Length) {
                    currentGroup.NumberOfTyping = 0;
                    // Hour and minute advance after they are completed, validating the finished
                    // group. The second group, index 2, stays selected and is validated in place.
                    if (currentGroup.Idx % 3 != 2) {                        
                        SelectHandlingGroup(currentGroup.Idx + 1, true);
                    } else {
                        SelectHandlingGroup(currentGroup.Idx, true);
                    }
                } else {
                    // A partial entry keeps the group selected without validation so that the next
                    // digit can append.
                    SelectHandlingGroup(currentGroup.Idx, false);
                }
            }

            // Every character is consumed, so non-digits never reach the text and the layout stays
            // fixed.
            e.Handled = true;
        }
        #endregion
        #region KeyDown시 처리 핸들러입니다 
        /// <summary>
        /// Left from hour reaches seconds, because (0+2)%3 is 2. Up and Down step by one with
        /// wraparound, then set the count to the unpadded value's digit count. Hour 23 Up gives 00
        /// with count 1, so a next key 5 appends, completes the group as 05 and moves on.
        /// </summary>
        private void HandleKeyDown(KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Right:
                    currentGroup.NumberOfTyping = 0;
                    SelectHandlingGroup((currentGroup.Idx + 1) % 3, true);
                    e.Handled = true;

                    break;
                case Keys.Left:
                    currentGroup.NumberOfTyping = 0;
                    SelectHandlingGroup((currentGroup.Idx + 2)%3, true);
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
                // Backspace and Delete are consumed so that no character of the layout can be
                // removed.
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
            // Re-selects the whole current group after every key, handled or not.
            SelectHandlingGroup(currentGroup.Idx, false);
        }        
        #endregion

        /// <summary>
        /// Set Default time value. it's current time
        /// </summary>
        private void SetDefaultTime() {
            DateTime dt = DateTime.Now;
            this.Text = getLPadString(dt.Hour.ToString(), 2)
                + "시 " + getLPadString(dt.Minute.ToString(), 2)
                + "분 " + getLPadString(dt.Second.ToString(), 2)
                + "초";
        }

        /// <summary>
        /// Pads from a five-zero string, so the shortfall must be at most 5; here the size is
        /// always 2. ("9", 2) gives "09".
        /// </summary>
        private string getLPadString(string str, int size){
            if (size - str.Length > 0) {
                return "00000".Substring(0, size - str.Length) + str;
            } else {
                return str;
            }
        }
    
        /// <summary>
        /// When checkValue is set, the group being left is normalized by a zero step before the
        /// selection moves to Idx.
        /// </summary>
        private void SelectHandlingGroup(int Idx, bool checkValue) {
            if (checkValue) {                
                ChangeGroupString((GroupIdx)currentGroup.Idx, 0);
            }
            currentGroup = handlingGroups[Idx];
            this.SelectionStart = currentGroup.FromPos;
            this.SelectionLength = currentGroup.Length;
        }

        /// <summary>
        /// Adds interval and wraps into currentGroup's range, which matches groupIdx for every
        /// caller here. Second 59 Up gives 60, which wraps to 00; minute 00 Down gives -1, which
        /// wraps to 59.
        /// </summary>
        private void ChangeGroupString(GroupIdx groupIdx, int interval) {
            HandlingGroup group = handlingGroups[(int)groupIdx];
            string curIntervalStr = GetGroupString(groupIdx);
            int tempInt = int.Parse(curIntervalStr) + interval;
            curIntervalStr = getCheckedValue(tempInt).ToString();
            SetGroupString(groupIdx, getLPadString(curIntervalStr, group.Length));
        }

        private string GetGroupString(GroupIdx groupIdx) {
            return this.Text.Substring(handlingGroups[(int)groupIdx].FromPos,
                handlingGroups[(int)groupIdx].Length);
        }

        private void SetGroupString(GroupIdx groupIdx, string changedStr) {
            this.Text = this.Text.Substring(0, handlingGroups[(int)groupIdx].FromPos) +
                changedStr +
                this.Text.Substring(handlingGroups[(int)groupIdx].ToPos);
        }
        
        private int getCheckedValue(int newValue) {
            return getCheckedValue(newValue, currentGroup.Min, currentGroup.Max);
        }

        /// <summary>
        /// Wraps rather than clamps: a value below min returns max and a value above max returns
        /// min.
        /// </summary>
        private int getCheckedValue(int newValue, int min, int max) {
            if (min <= newValue && newValue<=max ) {
                return newValue;
            }else if(newValue < min){
                return max;
            }else{
                return min;
            }
        }
    }
}
