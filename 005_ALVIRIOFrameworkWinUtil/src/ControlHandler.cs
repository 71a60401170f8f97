using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;

namespace ALVIRIO.Framework.Win.Util  
{
	/// <summary>
	/// ControlHandler에 대한 요약 설명입니다.
	/// </summary>
	public class ControlHandler
	{

		public ControlHandler()
		{
		}

		public static void InitControl(Control parent)
		{
			if(parent == null) return;
			else
				parent.Controls.Clear();
		}

		/// <summary>
		/// 컨트롤을 추가한다.
		/// </summary>
		public static void AddControl(Control parent, Control val)
		{
			AddControl(parent, val, 0, 0);
		}

		public static void AddControl(Control parent, Control val, int xPos, int yPos)
		{
			if(parent == null || val == null) return;
			else
			{
				val.Location = new System.Drawing.Point(xPos,yPos);
				parent.Controls.Add(val);
			}
		}

		public static void RemoveControl(Control parent, Control val)
		{
			if(parent == null || val == null) return;
			else parent.Controls.Remove(val);
		}

		/// <summary>
		/// Removes every child except val and the container holding it, but only when val is
		/// already a direct or nested child; otherwise nothing changes.
		/// </summary>
		public static void RemoveOtherControl(Control parent, Control val)
		{
			if(parent == null || val == null) return;
			else
			{
				if(!ExistControlYn(parent,val)) return;
				// Walks backwards because removing shifts later indexes; a forward loop would skip
				// controls.
				for(int i = parent.Controls.Count - 1; i >= 0; i--)
				{
					Control ctrl = parent.Controls[i];
					if(ctrl != val && !ctrl.Contains(val)) 
						parent.Controls.Remove(ctrl);
				}
			}
		}

		public static bool ExistControlYn(Control parent, Control val)
		{
			// Contains also finds val inside nested containers, not just direct children. parent
			// must not be null.
			return parent.Contains(val);
		}

		/// <summary>
		/// Replaces all children with val at (0,0) unless val is already contained, so repeated
		/// calls with the same control do not reset the layout.
		/// </summary>
		public static void ChangeControl(Control parent, Control val)
		{
			if(!ExistControlYn(parent,val))
			{
				InitControl(parent);
				AddControl(parent,val);
			}
		}



		#region ListView를 조작한다.

		/// <summary>
		/// ListView에 항목을 추가한다.
		/// </summary>
		/// <param name="lv">ListView 특정 객체</param>
		/// <param name="ds">값을 가지고 있는 DataTable 포함한 DataSet</param>
		/// <param name="colMode">false일 경우 컬럼을 추가하고, true일 경우 컬럼을 추가하지 않는다</param>
		public static void AddListViewItem(ListView lv, DataSet ds, bool colMode)
		{
			if(ds == null) return;
			int rowCount = ds.Tables[0].Rows.Count;
			// 데이터셋의 열의 갯수, 데이터테이블의 칼럼의 갯수를 구한다
			int colCount = ds.Tables[0].Columns.Count;
			// 리스트뷰 항목을 추가한다.
			ListViewItem rView;
			// ROW를 가져와서 이를 하나씩 리스트뷰에 추가한다.
			DataRow row = null;
			// With colMode false, header columns are appended to any that already exist, so
			// calling twice duplicates the headers.
			if(!colMode)
			{
				// 컬럼을 모두 추가한다.
				AddListViewColumn(lv, ds, colCount);
				// Item 리스트를 초기화한다.
				lv.Items.Clear();
			}
			else
			{
				// Column 갱신 모드일 경우
				lv.Items.Clear();
			}
			for(int i = 0; i < rowCount; i++)
			{
				row = ds.Tables[0].Rows[i];
				// 리스트뷰 항목에 들어갈 값을 가진 배열 생성
				string[] str = new string[colCount];
				for(int j = 0; j < colCount; j++)
				{
					// Values are taken by column position; DBNull becomes an empty string.
					str[j] = row[j].ToString();
				}
				// 리스트뷰 항목을 만든다.
				rView = new ListViewItem(str);
				// 리스트뷰에 항목을 하나 추가한다.
				lv.Items.Add(rView);
			}
		}

		/// <summary>
		/// 지정된 칼럼에 데이터 값을 ListView에 추가한다.
		/// </summary>
		/// <param name="lv">ListView 특정 객체</param>
		/// <param name="ds">값을 가지고 있는 DataTable 포함한 DataSet</param>
		/// <param name="colMode">false일 경우 컬럼을 추가하고, true일 경우 컬럼을 추가하지 않는다</param>
		/// <param name="ar">데이터 값을 가져올 때, 가져오고자 하는 컬럼명을 기입하는 배열</param>
		public static void AddListViewItem(ListView lv, DataSet ds, bool colMode, ArrayList ar)
		{
			if(ds == null) return;
			int rowCount = ds.Tables[0].Rows.Count;
			// 데이터셋의 열의 갯수, 데이터테이블의 칼럼의 갯수를 구한다
			int colCount = ds.Tables[0].Columns.Count;
			// 리스트뷰 항목을 추가한다.
			ListViewItem rView;
			// ROW를 가져와서 이를 하나씩 리스트뷰에 추가한다.
			DataRow row = null;
			if(!colMode)
			{
				// 지정된 컬럼만 지정된 순서로 추가한다.
				for(int j = 0; j < ar.Count; j++)
					lv.Columns.Add(ds.Tables[0].Columns[ar[j].ToString()].ToString());
			}
			// Item 리스트를 초기화한다.
			lv.Items.Clear();
			for(int i = 0; i < rowCount; i++)
			{
				row = ds.Tables[0].Rows[i];
				// 리스트뷰 항목에 들어갈 값을 가진 배열 생성
				string[] str = new string[ar.Count];
				for(int j = 0; j < ar.Count; j++)
				{
					str[j] = row[ar[j].ToString()].ToString();
				}
				// 리스트뷰 항목을 만든다.
				rView = new ListViewItem(str);
				// 리스트뷰에 항목을 하나 추가한다.
				lv.Items.Add(rView);
			}
		}

		/// <summary>
		/// ListView 컬럼정보 갯수만큼 칼럼을 생성한다.
		/// </summary>
		/// <param name="lv">ListView 특정 개체</param>
		/// <param name="ds">값을 가지고 있는 DataTable 포함한 DataSet</param>
		/// <param name="colCount">총 컬럼 갯수</param>
		private static void AddListViewColumn(ListView lv, DataSet ds, int colCount)
		{
			ColumnHeader col = null;

			// DataSet의 컬럼 숫자 만큼 루프를 돌려 Text에 칼럼 내용을 스트링화 하여 담는다.
			for(int i = 0; i < colCount; i++)
			{
				col = new ColumnHeader();
				col.Text = ds.Tables[0].Columns[i].ToString();
				// 새로운 리스트뷰 컬럼을 생성한다.
				lv.Columns.Add(col);
			}
		}
		#endregion

		#region ComboBox 를 조작한다.

		/// <summary>
		/// string 배열을 ComboBox에 Add해준다.
		/// </summary>
		/// <param name="cb">ComboBox</param>
		/// <param name="strAddList">String Array</param>
		public static void AddArrayToComboBox(ComboBox cb, string[] strAddList)
		{
			if(strAddList == null) return;
			cb.Items.Clear();
			// The blank first entry gives the user a "no selection" choice, so data items start at
			// index 1.
			cb.Items.Add("");
			cb.Items.AddRange(strAddList);
		}
		#endregion

		#region Value 초기화 처리

		/// <summary>
		/// 지정한 컨트롤아래 하위컨트롤의 TEXT값을 없앤다.
		/// </summary>
		public static void InitTextBoxValue(Control oParentCtl, Control oThisCtl)
		{
			Control oSubContainedCtl = null;
			Control oContainedCtl = null;
			Control oThisContainedCtl = null;

			// Walks the whole tab-order chain under oParentCtl and clears every control whose
			// exact runtime type matches oThisCtl; the cast assumes that type is TextBox or
			// derives from it.
			oContainedCtl = oParentCtl.GetNextControl(oParentCtl, true);

			if(oContainedCtl == null) return;

			if(CompareType(oContainedCtl, oThisCtl)) 
			{
				((System.Windows.Forms.TextBox)oContainedCtl).Text = "";
			}

			oThisContainedCtl = oContainedCtl;
			do
			{
				oSubContainedCtl = oParentCtl.GetNextControl( oThisContainedCtl, true);
				if(oSubContainedCtl == null) return;

				if(CompareType(oSubContainedCtl, oThisCtl)) 
				{
					((System.Windows.Forms.TextBox)oSubContainedCtl).Text = "";
				}
				oThisContainedCtl = oSubContainedCtl;
			}
			while(true);
		}

		/// <summary>
		/// 두 컨트롤의 타입을 비교한다.
		/// </summary>
		/// <returns>두 컨트롤의 타입이 같으면 True,
		///		 		    타입이 다르면 False;</returns>

		public static bool CompareType(Control oComp1, Control oComp2)
		{
			// Compares exact runtime types, so a subclass does not match its base type.
			if(oComp1.GetType().Equals(oComp2.GetType()))
				return true;
			else
				return false;
		}

		/// <summary>
		/// 컨트롤풀에 속해있는 모든 컨트롤들 중 Child 컨트롤을 Clear시킨다.
		/// 지원컨트롤 : TextBox, ComboBox, CheckBox, RadioButton ...
		/// </summary>
		public static void ClearAllInputControl(Control oCtl)
		{
			// Nested containers other than Panel, GroupBox and TabControl, such as a
			// SplitContainer, are not searched.
			foreach(Control ctrl in oCtl.Controls)
			{
				//Panel과 Groupbox는 내부에 Compoenent가 소속 되어 있으므로 함수를 재귀 호출한다.
				if( ctrl is Panel || ctrl is GroupBox  )
				{
					ClearAllInputControl(ctrl);
				}
				else
				{
					if ( ctrl is TabControl )
					{
						TabControl ctrlTab = (TabControl)ctrl;
						// Only the selected tab page is cleared; other pages keep their values.
						if(ctrlTab.SelectedTab != null)
							ClearAllInputControl(ctrlTab.SelectedTab);		
					}
					else
					{
						if ( ctrl is ComboBox )
						{
							((ListControl)ctrl).SelectedIndex = -1;	
						}
						else
						{
							if ( ctrl is TextBox )
							{
								ctrl.Text = string.Empty;
							}
							else
							{
								if ( ctrl is CheckBox)
								{
									((CheckBox)ctrl).Checked = false;
								}
								else
								{
									if ( ctrl is RadioButton )
									{
										((RadioButton)ctrl).Checked = false;
									}
								}
							}									
						}					
					}
				}								
			}
		}

		#endregion
	}
}
