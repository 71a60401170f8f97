/*
 * A telephone-number input made of an area-code drop-down and a text box that inserts hyphens as
 * digits arrive. Picking a drop-down entry writes its code into the box through TeleNum; each
 * change to the box text filters the characters and runs UpdateTelNum. UpdateTelNum's own TeleNum
 * assignments raise TextChanged again, so rewrites repeat until a pass makes no further
 * assignment. Key handlers adjust Backspace, Delete and arrow keys, and the AutoGotoEnd flag
 * decides whether the next assignment moves the caret to the end. UpdateTelNum checks codes
 * against m_CodeDomain and shows the matching area name as the tooltip.
 */
namespace ALVIRIO.Framework.Win.Controls
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class TelNumBox : System.Windows.Forms.UserControl
    {
        private const int WM_KEYDOWN = 0x100;
        private System.Windows.Forms.TextBox txtTelNum;

        private System.Windows.Forms.ComboBox cbxDomain;
        private System.Windows.Forms.ToolTip m_ToolTip = new System.Windows.Forms.ToolTip();
        private System.ComponentModel.Container components = null;

        private System.Collections.Hashtable m_DomainCode = new System.Collections.Hashtable();
        /// <summary>
        /// Code-to-name table filled in the constructor; UpdateTelNum uses it both to accept a
        /// three-digit code and to pick the tooltip text.
        /// </summary>
        private System.Collections.Hashtable m_CodeDomain = new System.Collections.Hashtable();
        /// <summary>
        /// Cleared by the Delete key handler so the next TeleNum assignment keeps the caret where
        /// it is; GotoEndPos sets it back to true.
        /// </summary>
        private bool m_bAutoGotoEnd = true;

        private string[] m_Numbers = new string[3] { "", "", "" };

        public TelNumBox()
        {
            InitializeComponent();

            m_DomainCode.Add("서울", "02");
            m_DomainCode.Add("경기", "031");
            m_DomainCode.Add("인천", "032");
            m_DomainCode.Add("강원", "033");
            m_DomainCode.Add("충남", "041");
            m_DomainCode.Add("대전", "042");
            m_DomainCode.Add("충북", "043");
            m_DomainCode.Add("부산", "051");
            m_DomainCode.Add("울산", "052");
            m_DomainCode.Add("대구", "053");
            m_DomainCode.Add("경북", "054");
            m_DomainCode.Add("경남", "055");
            m_DomainCode.Add("전남", "061");
            m_DomainCode.Add("광주", "062");
            m_DomainCode.Add("전북", "063");
            m_DomainCode.Add("제주", "064");

            m_CodeDomain.Add("02", "서울");
            m_CodeDomain.Add("031", "경기");
            m_CodeDomain.Add("032", "인천");
            m_CodeDomain.Add("033", "강원");
            m_CodeDomain.Add("041", "충남");
            m_CodeDomain.Add("042", "대전");
            m_CodeDomain.Add("043", "충북");
            m_CodeDomain.Add("051", "부산");
            m_CodeDomain.Add("052", "울산");
            m_CodeDomain.Add("053", "대구");
            m_CodeDomain.Add("054", "경북");
            m_CodeDomain.Add("055", "경남");
            m_CodeDomain.Add("061", "전남");
            m_CodeDomain.Add("062", "광주");
            m_CodeDomain.Add("063", "전북");
            m_CodeDomain.Add("064", "제주");
        }

        /// <summary>
        /// 사용하는 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTelNum = new System.Windows.Forms.TextBox();  
            this.cbxDomain = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtTelNum
            // 
            this.txtTelNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtTelNum.Location = new System.Drawing.Point(93, 5);
            this.txtTelNum.MaxLength = 13;
            this.txtTelNum.Name = "txtTelNum";
            this.txtTelNum.Size = new System.Drawing.Size(88, 21);
            this.txtTelNum.TabIndex = 1;
            this.txtTelNum.TextChanged += new System.EventHandler(this.txtTelNum_TextChanged);
            this.txtTelNum.Enter += new System.EventHandler(this.txtTelNum_Enter);
            this.txtTelNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTelNum_KeyDown);
            this.txtTelNum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTelNum_KeyUp);
            // 
            // cbxDomain
            // 
            this.cbxDomain.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDomain.Items.AddRange(new object[] {
            "서울 02",
            "경기 031",
            "인천 032",
            "강원 033",
            "충남 041",
            "대전 042",
            "충북 043",
            "부산 051",
            "울산 052",
            "대구 053",
            "경북 054",
            "경남 055",
            "전남 061",
            "광주 062",
            "전북 063",
            "제주 064"});
            this.cbxDomain.Location = new System.Drawing.Point(5, 5);
            this.cbxDomain.Name = "cbxDomain";
            this.cbxDomain.Size = new System.Drawing.Size(88, 20);
            this.cbxDomain.TabIndex = 0;
            this.cbxDomain.SelectedIndexChanged += new System.EventHandler(this.cbxDomain_SelectedIndexChanged);
            this.cbxDomain.TextChanged += new System.EventHandler(this.cbxDomain_TextChanged);
            this.cbxDomain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxDomain_KeyDown);
            // 
            // TelNumBox
            // 
            this.Controls.Add(this.txtTelNum);
            this.Controls.Add(this.cbxDomain);
            this.Name = "TelNumBox";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(184, 32);
            this.Load += new System.EventHandler(this.TelNumBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void TelNumBox_Load(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, so the box starts with the first
            // item's code "02", which UpdateTelNum turns into "02-"; a number set before the
            // control loaded is put back.
            string value = TeleNum;
            cbxDomain.SelectedIndex = 0;
            if (value != "")
                Value = value;

            // The tooltip starts empty; UpdateTelNum later sets it to the area name of a
            // recognised code, and ShowAlways lets it appear even when the form is not active.
            m_ToolTip.SetToolTip(this.txtTelNum, "");
            m_ToolTip.ShowAlways = true;

            // Sizes the control to fit the text box and, if visible, the drop-down.
            UpdateSize();
        }

        private void txtTelNum_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Formats the box text by its length and pieces, working on the value read at entry;
        /// because each TeleNum assignment below can raise TextChanged, the new text is formatted
        /// again by a nested call before this one continues.
        /// </summary>
        private void UpdateTelNum()
        {
            string num = TeleNum;

            // A single character must be '0', otherwise the box is cleared, so every number starts
            // with 0.
            if (num.Length == 1)
            {
                if (num != "0")
                {
                    TeleNum = "";
                    return;
                }
            }
            else if (num.Length == 2)
            {
                // "02" is complete by itself and gets its hyphen at once, with a 12-character
                // limit; prefixes 03 to 06 wait for a third digit, and any other second digit is
                // removed, e.g. "07" goes back to "0".
                switch (num)
                {
                    case "02":
                        TeleNum = "02-";
                        m_ToolTip.SetToolTip(this.txtTelNum, "서울");
                        txtTelNum.MaxLength = 12;
                        break;
                    case "03":
                    case "04":
                    case "05":
                    case "06":
                        break;
                    default:
                        TeleNum = "0";
                        break;
                }
            }
            else if (num.Length == 3)
            {
                // A three-digit code found in m_CodeDomain gets a hyphen and the area-name
                // tooltip, e.g. "031" becomes "031-"; an unknown code such as "039" loses its last
                // digit.
                if(num != "02-")
                {
    
                    txtTelNum.MaxLength = 13;

                    if (!m_CodeDomain.ContainsKey(num))
                    {
                        TeleNum = num.Substring(0, 2);
                    }
                    else
                    {
                        TeleNum = num + "-";
                        m_ToolTip.SetToolTip(this.txtTelNum, m_CodeDomain[num].ToString());
                    }
                }
            }

            // Longer text is split on hyphens and formatted by how many parts it has.
            if(num.Length > 6)
            {
                string[] number = TeleNum.Split('-');
                // No hyphens, as when digits are pasted: a second digit of '2' marks code 02, so
                // "021234567" becomes "02-123-4567" and "0212345678" becomes "02-1234-5678"; other
                // codes take three digits and only lengths 10 and 11 are formatted, e.g.
                // "0311234567" becomes "031-123-4567".
                if (number.Length == 1)
                {
                    string areacode = number[0].Substring(0, 3);
                    if (areacode[1] == '2')
                    {
                        if(num.Length<10)
                            TeleNum = String.Format("02-{0}-{1}", num.Substring(2, 3), num.Substring(5, num.Length - 5));
                        else
                            TeleNum = String.Format("02-{0}-{1}", num.Substring(2, 4), num.Substring(6, num.Length - 6));
                    }
                    else
                    {
                        if (num.Length == 10)
                            TeleNum = String.Format("{0}-{1}-{2}", number[0].Substring(0, 3), number[0].Substring(3, 3), number[0].Substring(6, 4));
                        if (num.Length == 11)
                            TeleNum = String.Format("{0}-{1}-{2}", number[0].Substring(0, 3), number[0].Substring(3, 4), number[0].Substring(7, 4));
                    }

                }
                else if (number.Length == 2)
                {
                    // One hyphen: a fourth digit after it opens the last part, so "031-1234"
                    // becomes "031-123-4"; more than four digits are split after the fourth.
                    if (number[1].Length == 4)
                        TeleNum = number[0] + "-" + number[1].Substring(0, 3) + "-" + number[1].Substring(3, 1);
                    else if (number[1].Length > 4)
                        TeleNum = number[0] + "-" + number[1].Substring(0, 4) + "-" + number[1].Substring(4, number[1].Length - 4);
                }
                else if (number.Length == 3)
                {
                    // Two hyphens: a middle part over four digits is cut to four, and a fifth
                    // digit in the last part is dropped when the middle already has four, or
                    // otherwise the last part's first digit moves into the middle, so
                    // "031-123-45678" becomes "031-1234-5678".
                    if (number[1].Length > 4)
                    {
                        TeleNum = String.Format("{0}-{1}-{2}", number[0], number[1].Substring(0, 4), number[2]);
                    }
                    if (number[2].Length == 5)
                    {
                        if (number[1].Length == 4)
                            TeleNum = String.Format("{0}-{1}-{2}", number[0], number[1], number[2].Substring(0, 4));
                        else
                            TeleNum = number[0] + "-" + number[1] + number[2].Substring(0, 1) + "-" + number[2].Substring(1, 4);
                    }
                }

            }

            // Text of 14 characters is cut back to the 13-character limit set above.
            if(num.Length == 14)
            {
                txtTelNum.Text = num.Substring(0, 13);
            }
        }

        /// <summary>
        /// Drops every character that is neither a digit nor '-', wherever it was typed or pasted,
        /// and collapses a doubled trailing hyphen, before reformatting.
        /// </summary>
        private void txtTelNum_TextChanged(object sender, EventArgs e)
        {
            string teleNumber = TeleNum;

            if (teleNumber.Length > 0)
            {
                char last = teleNumber.Substring(teleNumber.Length - 1, 1)[0];
                // Keeps digits and hyphens only; assigning the filtered text raises TextChanged
                // again, and that nested call does the formatting too.
                string kept = new string(Array.FindAll(teleNumber.ToCharArray(), c => Char.IsDigit(c) || c == '-'));

                if (kept != teleNumber)
                    TeleNum = kept;
                else if (last == '-')
                {
                    // For example "031--" becomes "031-".
                    if (teleNumber.Length > 1 && (teleNumber.Substring(teleNumber.Length - 2, 2) == "--"))
                        TeleNum = teleNumber.Substring(0, (teleNumber.Length - 1));
                }
            }

            UpdateTelNum();


        }

        private void cbxDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDomainNumber();
        }

        /// <summary>
        /// Takes the code after the space in the selected entry, e.g. "서울 02" gives "02", and
        /// replaces the whole box text with it.
        /// </summary>
        private void SetDomainNumber()
        {
            string strSelected = cbxDomain.SelectedItem.ToString();
            TeleNum = strSelected.Split(' ')[1];
        }

        private void txtTelNum_KeyDown(object sender, KeyEventArgs e)
        {
            string strNum = TeleNum;

            // Where the handler has made the edit itself, the box's own Backspace or Delete is suppressed.
            if (e.KeyData == Keys.Back)
            {
                if (strNum.Length > 0)
                {
                    // "02-" goes back to "0", a four-character text such as "031-" loses both the
                    // hyphen and the last code digit to become "03", and otherwise a trailing
                    // hyphen is removed alone; if none applies the key does its normal work.
                    if (strNum == "02-")
                        TeleNum = "0";
                    else if (strNum.Length == 4)
                    {
                        TeleNum = strNum.Substring(0, 2);
                    }
                    else if (strNum[strNum.Length - 1] == '-')
                    {
                        TeleNum = strNum.Substring(0, (strNum.Length - 1));
                    }
                    e.SuppressKeyPress = TeleNum != strNum;
                }
            }

            if (e.KeyData == Keys.Delete)
            {
                int nBegin = txtTelNum.SelectionStart;
                // Hyphens are stripped here, so the digit after the caret is counted without the
                // hyphens before it. UpdateTelNum, run from TextChanged, re-adds them where its
                // rules match.
                string teleNum = TeleNum.Replace("-", "");
                // For example in "031-123-4567" with the caret at 4, nDigit is 3 and the digit 1
                // after the hyphen is removed, giving "031234567".
                int nDigit = TeleNum.Substring(0, nBegin).Replace("-", "").Length;
                if (teleNum.Length > nDigit)
                    teleNum = teleNum.Remove(nDigit, 1);
                TeleNum = teleNum;
                e.SuppressKeyPress = true;

                // The assignment moved the caret to the end, so it is put back where Delete was
                // pressed.
                txtTelNum.Select(nBegin, 0);
            }

            if (e.KeyData == Keys.Down)
            {
                // Down in an empty box fills in the selected area code.
                if (strNum == "")
                {
                    SetDomainNumber();
                }
            }

            if (e.KeyData == Keys.Delete)
            {
                // Set after the edit, so the next TeleNum assignment leaves the caret alone once.
                AutoGotoEnd = false;

            }

            if (e.KeyData == Keys.Left)
            {
                // Left at the very start of the text moves focus back to the drop-down.
                if (txtTelNum.SelectionStart == 0)
                    cbxDomain.Focus();
            }
        }

        private bool AutoGotoEnd
        {
            get { return this.m_bAutoGotoEnd; }
            set { this.m_bAutoGotoEnd = value; }
        }

        /// <summary>
        /// Moves the caret to the end and focuses the box unless AutoGotoEnd was false; either way
        /// the flag is reset to true, so one false value skips exactly one move.
        /// </summary>
        private void GotoEndPos()
        {
            bool prevGotoEnd = AutoGotoEnd;
            AutoGotoEnd = true;
            if (!prevGotoEnd)
                return; 

            txtTelNum.Select(txtTelNum.Text.Length, 0);
            txtTelNum.Focus();
        }

        private void txtTelNum_KeyUp(object sender, KeyEventArgs e)
        {

        }
      

        private void cbxDomain_KeyDown(object sender, KeyEventArgs e)
        {
            // Right or Tab copies the selected code into the box and formats it, and the key is
            // marked as handled.
            if (e.KeyData == Keys.Right || e.KeyData == Keys.Tab)
            {
                SetDomainNumber();
                UpdateTelNum();
                e.Handled = true;
            }
        }

        private void cbxDomain_TextChanged(object sender, EventArgs e)
        {

        }

        private void UpdateSize()
        {
            // The extra 10 pixels cover the 5-pixel padding on each side; with both 88-pixel parts
            // visible the width is 186.
            if(!DomainVisible)
                this.Width = txtTelNum.Width + 10;
            else
                this.Width = txtTelNum.Width + cbxDomain.Width + 10;

            this.Height = txtTelNum.Height + 10;
        }

        /// <summary>
        /// Reads and writes the raw box text; the setter ignores any value holding a character
        /// other than a digit or hyphen, and an accepted value goes into the text box, which can
        /// raise TextChanged and its formatting, before GotoEndPos runs.
        /// </summary>
        public string TeleNum
        {
            get { return txtTelNum.Text; }
            set
            {
                string num = value;
                // 숫자이거나, -문자일때만 처리.
                for (int i = 0; i < num.Length; i++)
                    if (!Char.IsDigit(num[i]) && num[i] != '-')
                        return;

                txtTelNum.Text = num;
                GotoEndPos();
            }
        }

        [Description("전화번호를설정합니다.xxx-xxx-xxxx")]
        [Category("zalrenor")]
        public string Value
        {
            get
            {
                return TeleNum;
            }
            set
            {
                // Also formats directly, so "0212345678" becomes "02-1234-5678".
                TeleNum = value;
                UpdateTelNum();
            }
        }

        [Category("zalrenor")]
        [Description("지역번호선택창표시여부를결정합니다.")]
        public bool DomainVisible
        {
            get { return cbxDomain.Visible; }
            set
            {
                cbxDomain.Visible = value;

                // Width follows the same rule as UpdateSize; the height is left as it is.
                if(!value)
                    this.Width = txtTelNum.Width + 10;
                else
                    this.Width = txtTelNum.Width + cbxDomain.Width + 10;


            }
        }

        [Description("전번을 8자리형식으로 돌려줍니다.")]
        [Category("zalrenor")]
        public string OnlyTelNum
        {
            get 
            {
                // Only a three-part number gives a result: the area code is dropped and a
                // three-digit middle part gets a leading 0, so "031-123-4567" gives "01234567" and
                // "02-1234-5678" gives "12345678"; any other shape returns an empty string.
                string[] number = TeleNum.Split('-');
                string New_number = "";

                if (number.Length == 3)
                {
                    if (number[1].Length == 3)
                        New_number = "0";

                    New_number += number[1] + number[2];
                }

                return New_number; 
            }
        }

    }
}
