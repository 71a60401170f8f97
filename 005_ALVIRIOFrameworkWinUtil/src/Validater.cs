/*
 * Static helpers that check the text of WinForms controls and report failures by showing an
 * information message through MessageHandler under SubSystem.COM. Most checks first match the
 * control's exact runtime type name, refuse other controls, and on failure may move focus back to
 * the control before returning false; success returns true without a message. IsNumericChar
 * instead filters keystrokes inside a KeyPress handler. ValidateDate relies on getByteLength,
 * IsDigit and daysInFebruary to reject malformed input before checking the day against the month.
 * No state is kept between calls.
 */
using ALVIRIO.Framework.Win;
using System;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace ALVIRIO.Framework.Win.Util
{
    /// <summary>
    /// Validation 을 체크하는 기능을 제공
    /// </summary>
    public class Validater
    {
        public Validater()
        {
        }

        public static void IsNumericChar(KeyPressEventArgs e)
        {
            // Code 8 is Backspace, so it is let through to keep editing possible; every other
            // non-digit key is swallowed by setting Handled. Char.IsDigit also accepts non-ASCII
            // Unicode decimal digits.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                e.Handled = true;
        }

        public static bool Validate(Control control, string name, bool focus)
        {
            // The match is on the exact type name, so a subclass with a different name falls into
            // the unsupported branch; only this overload accepts TMTextBox and ComboBox.
            if (control.GetType().Name.Equals("TMTextBox") ||
                control.GetType().Name.Equals("TextBox") ||
                control.GetType().Name.Equals("ComboBox"))
            {
                // Because of Trim, text made only of whitespace counts as empty.
                if (control.Text.Trim().Equals(""))
                {
                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}를 입력하세요.", name));

                    if (focus) control.Focus();
                    return false;
                }

                return true;
            }
            else
            {
                MessageHandler.DisplayInformationMessage(SubSystem.COM, "지원하지 않는 컨트롤 입니다.");

                return false;
            }
        }

        /// <summary>
        /// 입력값의 길이를 체크한다. 한글2자 = 4byte, 영문숫자 1자 = 1byte<br/>
        /// <br/>비교시 examp : if(minLength &lt;= 글자수 &lt;= maxLength) {}
        /// </summary>
        /// <param name="control">대상 컨트롤</param>
        /// <param name="minLength">최소글자수</param>
        /// <param name="maxLength">최대글자수<br/> 최소값이나 최대값이 0일경우 체크하지 않습니다.</param>
        /// <param name="name">검증시 보여줄 컨트롤 이름</param>
        /// <param name="focus">검증 실패시 이벤트 전달여부</param>
        /// <returns></returns>
        public static bool Validate(Control control, int minLength, int maxLength, string name, bool focus)
        {
            if (control.GetType().Name.Equals("TextBox"))
            {
                // The length is the byte count in Encoding.Default, not the character count, so
                // the result depends on the platform encoding. With a double-byte code page, two
                // Hangul characters give 4 bytes and pass a minLength of 3.
                Byte[] strByte = System.Text.Encoding.Default.GetBytes(control.Text.Trim());

                // A limit of zero or below turns that side off through the > 0 guard. For example,
                // with min 2 and max 10, the 11-byte text "abcdefghijk" fails the second branch.
                if (strByte.Length < minLength && minLength > 0)
                {
                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은) 내용을 {1}자 이상 입력해 주셔야 합니다.",
                        name, minLength));

                    if (focus) control.Focus();
                    return false;
                }
                else if (strByte.Length > maxLength && maxLength > 0)
                {
                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은) 내용을 {1}자 이상 입력하시면 안됩니다.",
                        name, maxLength));

                    if (focus) control.Focus();
                    return false;
                }

                return true;
            }
            else
            {
                MessageHandler.DisplayInformationMessage(SubSystem.COM, "지원하지 않는 컨트롤 입니다.");

                return false;
            }
        }

        /// <summary>
        /// <br/>Text 의 데이터 숫자여부 확인
        /// 숫자가 아닐경우 defaultValue 를 셋팅하고 종료
        /// </summary>
        public static bool Validate(Control control, string name, bool focus, bool useDefaultValue, int defaultValue)
        {
            if (control.GetType().Name.Equals("TextBox"))
            {
                // Empty text passes because the loop never runs. The text is not trimmed, so a
                // space counts as a non-digit, and the loop stops at the first offending
                // character.
                for (int i = 0; i < control.Text.Length; i++)
                {
                    char chr = Convert.ToChar(control.Text.Substring(i, 1));
                    if (!char.IsDigit(chr))
                    {
                        MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은) 숫자만 입력해 주셔야 합니다.", name));

                        // The default is written back only after the message has been shown, so
                        // the control holds the default when focus returns to it.
                        if (useDefaultValue == true)
                            control.Text = defaultValue.ToString();

                        if (focus)
                            control.Focus();

                        return false;
                    }
                }

                return true;
            }
            else
            {
                MessageHandler.DisplayInformationMessage(SubSystem.COM, "지원하지 않는 컨트롤 입니다.");

                return false;
            }
        }

        /// <summary>
        /// 입력한 값이 minValue 과 maxValue 사이에 있는지 체크한다.
        /// </summary>
        /// <param name="control">대상 컨트롤</param>
        /// <param name="minValue">최소값</param>
        /// <param name="maxValue">최대값</param>
        /// <param name="minUnlimit">최소값 제한을 두지 않을 경우 - true , 두면 - false</param>
        /// <param name="maxUnlimit">최대값 제한을 두지 않을 경우 - true , 두면 - false</param>
        /// <param name="name">검증시 보여줄 컨트롤 이름</param>
        /// <param name="focus">검증 실패시 이벤트 전달여부</param>
        /// <returns></returns>
        public static bool Validate(Control control, int minValue, int maxValue, bool minUnlimit, bool maxUnlimit, string name, bool focus)
        {
            try
            {
                // Empty text, a non-numeric string or a value outside the int range makes Parse
                // throw. The catch below then shows a generic message and, unlike the other
                // failure paths, never moves focus.
                int inputvalue = int.Parse(control.Text);
                // The two flags pick one of four cases, and the bounds are inclusive. For example,
                // with min 1 and max 100, input "150" fails here. When both flags are true, any
                // parseable int passes.
                if (!minUnlimit && !maxUnlimit)
                {
                    if (inputvalue >= minValue && inputvalue <= maxValue)
                    {
                        return true;
                    }

                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은) {1} 보다 크거나 같고 {2} 보다 작거나 같은 값을 입력해 주셔야 합니다.", name, minValue, maxValue));

                    if (focus)
                        control.Focus();

                    return false;
                }
                else if (minUnlimit && !maxUnlimit)
                {
                    if (inputvalue <= maxValue)
                    {
                        return true;
                    }

                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은)  {1} 보다 작거나 같은 값을 입력해 주셔야 합니다.", name, maxValue));

                    if (focus)
                        control.Focus();

                    return false;
                }
                else if (!minUnlimit && maxUnlimit)
                {
                    if (inputvalue >= minValue)
                    {
                        return true;
                    }

                    MessageHandler.DisplayInformationMessage(SubSystem.COM, string.Format("{0}는(은)  {1} 보다 크거나 같은 값을 입력해 주셔야 합니다.", name, minValue));

                    if (focus)
                        control.Focus();

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                MessageHandler.DisplayInformationMessage(SubSystem.COM, "범위값은 숫자만 입력하셔야 합니다.");

                return false;

            }
        }

        /// <summary>
        /// 입력한 문자가 올바른 날짜인지 체크한다.
        /// </summary>
        /// <param name="control">대상 컨트롤</param>
        /// <returns>정상 = true</returns>
        public static bool ValidateDate(Control control)
        {
            if (control.GetType().Name.Equals("TextBox"))
            {
                //컨트롤 안에 들어있는 Text 얻어오기
                String strtxt = control.Text;
                // Dashes are removed first, so "YYYY-MM-DD" and "YYYYMMDD" are treated alike.
                if (strtxt != null) strtxt = strtxt.Replace("-", "");
                //문자가 8자리가 아니거나 숫자가 아닌경우 리턴.
                if (strtxt == null || getByteLength(strtxt) != 8 || !IsDigit(strtxt))
                {
                    // Because a UTF-8 length of 8 plus an all-ASCII-digit check are both required,
                    // the string is exactly eight characters '0' to '9'. This method moves focus
                    // on every failure, since it has no focus parameter.
                    MessageHandler.DisplayInformationMessage(SubSystem.COM, "날짜형식이 아닙니다.");

                    control.Focus();
                    return false;
                }

                //년, 월, 일 로 나누기
                int year = Convert.ToInt32(strtxt.Substring(0, 4));
                // The digits are read as year, month and day at positions 0 to 3, 4 to 5 and 6 to
                // 7.
                int month = Convert.ToInt32(strtxt.Substring(4, 2));
                int day = Convert.ToInt32(strtxt.Substring(6, 2));

                //입력된 월이 범위를 벗어나는경우 
                if (month < 1 || month > 12)
                {
                    MessageHandler.DisplayInformationMessage(SubSystem.COM, "날짜형식이 아닙니다.");

                    control.Focus();
                    return false;
                }
                else
                {
                    // February's entry is a placeholder that is replaced on the next line with the
                    // value for the parsed year.
                    int[] days = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

                    days[1] = daysInFebruary(year);

                    //입력된 day가 해당 월의 범위를 벗어나는 경우 false 리턴
                    if (days[month - 1] < day || day < 1)
                    {
                        // The month is already limited to 1 to 12, so days[month - 1] stays in
                        // range. For example, month 2, day 29 in year 1900 gives 28 < 29 and
                        // fails.
                        MessageHandler.DisplayInformationMessage(SubSystem.COM, "날짜형식이 아닙니다.");

                        control.Focus();
                        return false;
                    }
                    return true;
                }
            }

            // Controls that are not a TextBox return false here without showing any message.
            return false;
        }

        private static int daysInFebruary(int year)
        {
            // This is the Gregorian leap rule: 2000 gives 29, 1900 gives 28 and 2024 gives 29.
            // Year 0 is divisible by 400, so it also gives 29.
            return ((year % 4) == 0 && ((year % 100) != 0 || (year % 400) == 0)) ? 29 : 28;
        }

        /// <summary>
        /// UTF-8 기준 바이트 수를 반환
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int getByteLength(String str)
        {
            if (str == null) return 0;

            // Each ASCII character counts as 1 byte and other characters count as 2 to 4 bytes, so
            // the result equals the character count only for ASCII text.
            Byte[] strByte = System.Text.Encoding.UTF8.GetBytes(str.ToCharArray());

            return strByte.Length;

        }

        /// <summary>
        /// 숫자여부 확인
        /// </summary>
        public static bool IsDigit(string str)
        {
            // Null or empty input is rejected here, unlike the digit-only Validate overload, where
            // empty text passes.
            if (str == null || str.Length == 0) return false;

            char[] nums = str.ToCharArray();
            for (int i = 0; i < nums.Length; i++)
            {
                int code = Convert.ToInt32(nums[i]);
                //캐릭터 코드가 숫자가 아닌 경우 false 리턴합니다.
                if (code < 48 || code > 57)
                    return false;
            }
            return true;
        }
    }
}
