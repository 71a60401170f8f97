using System;
using C1.Win.C1FlexGrid;

namespace ALVIRIO.Framework.Win.Util
{
    /// <summary>
    /// Column의 디자인 정보 (FlexGridUtil.initGridFormat)
    /// </summary>
    public class GridCellInfo
    {
        /// <summary>헤더 캡션</summary>
        public string Caption;
        /// <summary>컬럼 폭</summary>
        public int Width = 75;
        /// <summary>Cell의 Text 정렬</summary>
        public TextAlignEnum TextAlign = TextAlignEnum.LeftCenter;
        /// <summary>Header Cell의 Text 정렬</summary>
        public TextAlignEnum TextAlignFixed = TextAlignEnum.CenterCenter;
        /// <summary>Cell의 데이타 타입</summary>
        public Type DataType = typeof(string);
        /// <summary>화면에 보여줄지 여부</summary>
        public bool Visible = true;
    }

    /// <summary>
    /// 체크 박스 포지션 (FlexGridUtil.SetDataGridBind)
    /// </summary>
    public enum ChkPosition
    {
        None,
        First,
        Last
    }

    /// <summary>
    /// SubTotal / GrandTotal 강조 대상 (행 또는 열)
    /// </summary>
    public enum StyleTarget
    {
        Row,
        Col
    }

    /// <summary>
    /// 폼 형식 그리드(FlexGridUtil.SetChartLayoutWidth)의 그룹 구분. 배치에는 쓰이지 않는다.
    /// </summary>
    public class LevelGroup
    {
    }
}
