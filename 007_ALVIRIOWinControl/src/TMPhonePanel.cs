/*
 * A three-part telephone number entry control: area code, prefix and last-number text boxes
 * separated by dash labels. Assigning a PhoneData pushes its parts into the boxes. Reading
 * PhoneData back rebuilds FullNo from the box texts when they differ from the stored parts. Area,
 * Prefix and Suffix read and write single boxes without touching the PhoneData. Every Layout event
 * re-places and resizes the five child controls to fill the control's width, replacing the
 * designer positions.
 */
namespace ALVIRIO.Win.Control
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ALVIRIO.Win.Entity;

    /// <summary>
    ///		전화번호 패널
    /// </summary>
    public class TMPhonePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing PhoneData, null until assigned or until the PhoneData getter creates an empty
        /// one.
        /// </summary>
        private PhoneData	pData;

        /// <summary>
        /// 지역번호
        /// </summary>
        private System.Windows.Forms.TextBox txtDdd;
        /// <summary>
        /// 국번
        /// </summary>
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// 전화번호
        /// </summary>
        private System.Windows.Forms.TextBox txtLastNum;
        /// <summary>
        /// lblDash1
        /// </summary>
        private System.Windows.Forms.Label lblDash1;
        /// <summary>
        /// lblDash2
        /// </summary>
        private System.Windows.Forms.Label lblDash2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        ///		전화번호 패널
        /// </summary>
        public TMPhonePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        ///		전화번호 패널
        /// </summary>
        /// <param name="data"></param>
        public TMPhonePanel(PhoneData data)
        {
            InitializeComponent();
            // Goes through the property after InitializeComponent, so the text boxes already exist
            // when displayTnInfo fills them.
            PhoneData = data;
        }

        /// <summary>
        ///		전화번호 데이터
        /// </summary>
        public PhoneData PhoneData 
        {
            get 
            {
                if ( pData == null ) pData = new PhoneData();

                // Equals is called on the stored parts, so Ddd, TnPrefix and TnLast are expected
                // to be non-null. Only FullNo is rewritten here. For example, stored parts "02",
                // "123", "4567" with the last box edited to "4568" give FullNo "021234568" while
                // TnLast stays "4567".
                if ( !pData.Ddd.Equals(txtDdd.Text) || !pData.TnPrefix.Equals(txtPrefix.Text) || !pData.TnLast.Equals(txtLastNum.Text) )
                {
                    pData.FullNo	= txtDdd.Text + txtPrefix.Text + txtLastNum.Text;
                }

                return pData; 
            }
            set 
            {
                pData	= value;
                // displayTnInfo returns early on null, so assigning null leaves the box texts as
                // they were.
                displayTnInfo();
            }
        }

        /// <summary>
        /// 전체 스트링
        /// </summary>
        public string StringData
        {
            get
            {
                // Joined with no separators, so boxes "02", "123", "4567" give "021234567".
                return (txtDdd.Text + txtPrefix.Text + txtLastNum.Text);
            }
        }

        /// <summary>
        /// Area
        /// </summary>
        public string Area
        {
            get
            {
                return txtDdd.Text;
            }
            set
            {
                // Only the box changes here; the stored PhoneData sees the new text only through
                // the comparison in the PhoneData getter.
                txtDdd.Text = value;
            }
        }

        /// <summary>
        /// Prefix
        /// </summary>
        public string Prefix
        {
            get
            {
                return txtPrefix.Text;
            }
            set
            {
                txtPrefix.Text = value;
            }
        }

        /// <summary>
        /// Suffix
        /// </summary>
        public string Suffix
        {
            get
            {
                return txtLastNum.Text;
            }
            set
            {
                txtLastNum.Text = value;
            }
        }

        /// <summary>
        ///		Display TN Information
        /// </summary>
        private void displayTnInfo()
        {
            if ( pData == null ) return;

            txtDdd.Text = pData.Ddd;
            txtPrefix.Text = pData.TnPrefix;
            txtLastNum.Text = pData.TnLast;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container's components are disposed only on an explicit Dispose, not from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
			this.txtDdd = new System.Windows.Forms.TextBox();
			this.txtPrefix = new System.Windows.Forms.TextBox();
			this.txtLastNum = new System.Windows.Forms.TextBox();
			this.lblDash1 = new System.Windows.Forms.Label();
			this.lblDash2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtDdd
			// 
			this.txtDdd.Location = new System.Drawing.Point(0, 0);
			this.txtDdd.MaxLength = 3;
			this.txtDdd.Name = "txtDdd";
			this.txtDdd.Size = new System.Drawing.Size(40, 21);
			this.txtDdd.TabIndex = 0;
			this.txtDdd.Text = "";
			// 
			// txtPrefix
			// 
			this.txtPrefix.Location = new System.Drawing.Point(64, 0);
			this.txtPrefix.MaxLength = 4;
			this.txtPrefix.Name = "txtPrefix";
			this.txtPrefix.Size = new System.Drawing.Size(56, 21);
			this.txtPrefix.TabIndex = 1;
			this.txtPrefix.Text = "";
			// 
			// txtLastNum
			// 
			this.txtLastNum.Location = new System.Drawing.Point(144, 0);
			this.txtLastNum.MaxLength = 4;
			this.txtLastNum.Name = "txtLastNum";
			this.txtLastNum.Size = new System.Drawing.Size(64, 21);
			this.txtLastNum.TabIndex = 2;
			this.txtLastNum.Text = "";
			// 
			// lblDash1
			// 
			this.lblDash1.Location = new System.Drawing.Point(48, 0);
			this.lblDash1.Name = "lblDash1";
			this.lblDash1.Size = new System.Drawing.Size(8, 23);
			this.lblDash1.TabIndex = 3;
			this.lblDash1.Text = "-";
			this.lblDash1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDash2
			// 
			this.lblDash2.Location = new System.Drawing.Point(128, 0);
			this.lblDash2.Name = "lblDash2";
			this.lblDash2.Size = new System.Drawing.Size(8, 23);
			this.lblDash2.TabIndex = 2;
			this.lblDash2.Text = "-";
			this.lblDash2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TMPhonePanel
			// 
			this.Controls.Add(this.lblDash1);
			this.Controls.Add(this.lblDash2);
			this.Controls.Add(this.txtDdd);
			this.Controls.Add(this.txtPrefix);
			this.Controls.Add(this.txtLastNum);
			this.Name = "TMPhonePanel";
			this.Size = new System.Drawing.Size(224, 20);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.TMPhonePanel_Layout);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs on every layout pass, so sizes set in InitializeComponent are overwritten as soon
		/// as the control lays out.
		/// </summary>
		private void TMPhonePanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			int w = this.Width;
			int h = this.Height;

			int margin = 2;

			int dddW = 35;
			int dashW = 10;
			
			// The area box, two dashes and four margins take a fixed 35 + 20 + 8 = 63 pixels.
			int fixedW = dddW + dashW*2 + margin*4;

			// The prefix box gets 45% of the remaining width and the last box the rest. At the
			// designer width of 224, 161 pixels remain, giving a prefix width of 72 and a last
			// width of 89. Below 63 pixels the widths reach zero or below.
			int prefixW = (int)((w - fixedW)*0.45);
			int lastW = w - fixedW - prefixW;

			// DDD
			this.txtDdd.Location = new System.Drawing.Point(0,0);
			// Heights are fixed at 20 whatever the control's height.
			this.txtDdd.Size = new Size(dddW, 20);

			// Dash
			this.lblDash1.Location = new System.Drawing.Point(dddW + margin, 0);
			this.lblDash1.Size = new Size(dashW, 20);

			// Prefix
			this.txtPrefix.Location = new System.Drawing.Point(dddW + dashW + margin*2,0);
			this.txtPrefix.Size = new Size(prefixW, 20);

			// Dash
			this.lblDash2.Location = new System.Drawing.Point(dddW + dashW + prefixW + margin*3, 0);
			this.lblDash2.Size = new Size(dashW, 20);

			// Last
			this.txtLastNum.Location = new System.Drawing.Point(dddW + dashW + prefixW + dashW + margin*4,0);
			// At width 224 this box starts at 135 and ends exactly at 224, so the last box absorbs
			// any truncation from the 45% split.
			this.txtLastNum.Size = new Size(lastW, 20);
		}

    }
}
