namespace ALVIRIO.Framework.Win.Controls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for ComboBox.
	/// </summary>
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		///  필요한 디자이너 변수입니다.
		/// </summary>
		private ArrayList arValue;
		/// <summary>
		/// arValue and arName run parallel to Items: index i in each is the same entry.
		/// </summary>
		private ArrayList arName;
		private System.ComponentModel.Container components = null;

		public ComboBox()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();
			arValue = new ArrayList();
			arName = new ArrayList();
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// 컨트롤에 쓰일 Array List를 Set합니다 
		/// </summary>
		/// <param name="valueMember">SelectedValue</param>
		/// <param name="nameMember">SelectedName</param>
		/// <param name="iSpaceFlag">공백</param>
		public void SetValue(ArrayList valueMember, ArrayList nameMember, bool iSpaceFlag)
		{
			// Lists of unequal length are ignored and leave the current contents as they are.
			if (valueMember.Count != nameMember.Count)
				return;

			this.Items.Clear();

			this.arValue.Clear();
			this.arName.Clear();

			if (iSpaceFlag == true)
			{
				// The optional blank entry keeps index 0 in step across all three lists.
				this.Items.Add("");
				this.arValue.Add("");
				this.arName.Add("");
			}

			for (int i=0; i< nameMember.Count; i++)
			{
				Items.Add(nameMember[i].ToString());
			}
			this.arName.AddRange(nameMember);
			this.arValue.AddRange(valueMember);
		}
		/// <summary>
		/// 콤보 컨트롤에 리스트 MEMEBER들을 지정하는 함수 
		/// </summary>
		public void SetValue(string[] valueMember, string[] nameMember, bool iSpaceFlag)
		{
			if (valueMember.Length != nameMember.Length)
				return;
			this.Items.Clear();

			this.arValue.Clear();
			this.arName.Clear();
   
			if (iSpaceFlag == true)
			{
				this.Items.Add("");
				this.arValue.Add("");
				this.arName.Add("");
			}

			this.arValue.AddRange(valueMember);
			this.arName.AddRange(nameMember);
			this.Items.AddRange(nameMember);
		}
		/// <summary>
		/// 콤보 컨트롤에 Text를 Value 값으로 설정함 
		/// </summary>
		/// <param name="val"></param>
		public void SetIndex(string val){
			// When no value matches, the selection is left unchanged.
			if(val == null)
				return;
			for(int i=0; i<this.arValue.Count; i++)
			{
				if(val == this.arValue[i].ToString())
				{
					this.SelectedIndex = i;
					break;
				}
			}
		}
		/// <summary>
		/// 콤보 컨트롤에 Array List를 추가함 
		/// </summary>
		/// <param name="valueMember"></param>
		/// <param name="nameMember"></param>
		public void AddValue(string[] valueMember, string[] nameMember)
		{
			if(valueMember == null || nameMember == null)
				return;
			if (valueMember.Length != nameMember.Length)
				return;

			for (int i=0; i<valueMember.Length; i++)
			{
				// Each value and name is added in order so the parallel indexes stay aligned.
				this.arValue.Add(valueMember[i].ToString());
				this.arName.Add(nameMember[i].ToString());
			}
			Items.AddRange(nameMember);
		}
		/// <summary>
		/// 콤보 컨트롤에 Array List를 추가함 
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="strName"></param>
		public void AddValue(string strValue, string strName)
		{
			if (strValue == null || strName == null)
				return;

			this.arValue.Add(strValue);
			this.arName.Add(strName);
			this.Items.Add(strName);
		}
		/// <summary>
		/// 현재 선택된 ITEM의 VALUE를 반환함 
		/// </summary>
		/// <returns></returns>
		public string GetValue()
		{
			// Returns an empty string when nothing is selected, never null.
			if (this.SelectedIndex < 0)
				return "";
			else
				return arValue[this.SelectedIndex].ToString();
		}
		/// <summary>
		/// 멤버 NAME을 받아 Value를 Return함 
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public string GetValue(string strName)
		{
			if (strName == null)
				return "";
			else
			{
				for (int i=0; i<this.arValue.Count; i++)
				{
					// The first name that matches wins if names repeat.
					if (strName == this.arName[i].ToString())
						return this.arValue[i].ToString();
				}
				return "";
			}
		}
		/// <summary>
		/// 현재 컨트롤에 선택된 값의 NAME을 반환함 
		/// </summary>
		/// <returns></returns>
		public string GetName()
		{
			if (this.SelectedIndex < 0)
				return "";
			else
				return arName[this.SelectedIndex].ToString();
		}

		private void InitializeComponent()
		{
			this.Size = new Size(150,20);
			this.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
		}
	}
}
