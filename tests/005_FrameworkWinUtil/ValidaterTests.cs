/*
 * Checks Validater and MessageHandler through the in-house message window, where
 * MessageWindow.Answer presses 확인 on a notice and returns its text. Failing checks must return
 * false and show the expected message, and valid input must return true with no window at all. The
 * question check clicks whichever button has focus, showing that the dialog focuses its first
 * button, which returns OK.
 */
using System;
using System.Windows.Forms;
using ALVIRIO.Framework.Win.Util;
using Xunit;

namespace ALVIRIO.Tests.FrameworkWinUtil
{
    [Collection("WinForms")]
    public class ValidaterTests
    {
        /// <summary>
        /// Runs one check that is meant to fail, asserts that it returned false and returns the
        /// notice text.
        /// </summary>
        private static string Notice(Func<bool> check)
        {
            // Starts as true, so a check that never ran cannot pass as a failure.
            bool ok = true;
            string shown = MessageWindow.Answer("확인", () => ok = check());
            Assert.False(ok);
            return shown;
        }

        [Fact]
        public void FailedChecksShowTheNoticeAndReturnFalse()
        {
            TextBox tb = new TextBox();
            tb.Text = "  ";
            Assert.Equal("이름를 입력하세요.", Notice(() => Validater.Validate(tb, "이름", false)));
            tb.Text = "abcdef";
            Assert.StartsWith("아이디는(은) 내용을 5자", Notice(() => Validater.Validate(tb, 1, 5, "아이디", false)));
            tb.Text = "ab";
            Assert.StartsWith("아이디는(은) 내용을 3자", Notice(() => Validater.Validate(tb, 3, 5, "아이디", false)));
            tb.Text = "12a";
            Assert.Equal("번호는(은) 숫자만 입력해 주셔야 합니다.", Notice(() => Validater.Validate(tb, "번호", false, true, 0)));
            // On a non-numeric value, the check writes the last argument, 0, back into the box.
            Assert.Equal("0", tb.Text);
            tb.Text = "15";
            Assert.Contains("10 보다 작거나 같은", Notice(() => Validater.Validate(tb, 1, 10, false, false, "수량", false)));
            tb.Text = "x";
            Assert.Equal("범위값은 숫자만 입력하셔야 합니다.", Notice(() => Validater.Validate(tb, 1, 10, true, false, "수량", false)));
            tb.Text = "2023-02-29";
            // 2023 is not a leap year, so 29 February is rejected, while 2024-02-29 passes in the
            // valid-input check.
            Assert.Equal("날짜형식이 아닙니다.", Notice(() => Validater.ValidateDate(tb)));
            Assert.Equal("지원하지 않는 컨트롤 입니다.", Notice(() => Validater.Validate(new Label(), "이름", false)));
        }

        [Fact]
        public void QuestionStartsOnItsFirstButtonSoReturnAnswersYes()
        {
            DialogResult answer = DialogResult.None;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.ActiveControl is Button) { timer.Stop(); ((Button)f.ActiveControl).PerformClick(); return; }
            };
            timer.Start();
            using (timer) answer = MessageHandler.DisplayQuestionMessage(SubSystem.COM, "위 지정 사항이 맞습니까?");
            Assert.Equal(DialogResult.OK, answer);
        }

        [Fact]
        public void ValidInputPassesWithoutANotice()
        {
            TextBox tb = new TextBox();
            tb.Text = "2024-02-29";
            bool ok = false;
            // Null means no message window appeared while the checks ran.
            Assert.Null(MessageWindow.Answer("확인", () => ok = Validater.ValidateDate(tb)
                && Validater.Validate(tb, "날짜", false) && Validater.Validate(tb, 1, 10, "날짜", false)));
            Assert.True(ok);
            tb.Text = "10";
            Assert.Null(MessageWindow.Answer("확인", () => ok = Validater.Validate(tb, 1, 10, false, false, "수량", false)
                && Validater.Validate(tb, "수량", false, false, 0)));
            Assert.True(ok);
        }
    }
}
