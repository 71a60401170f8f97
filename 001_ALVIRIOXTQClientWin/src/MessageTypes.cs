// 메시지 창 종류 (WinUtil.TmMessage 의 첫 번째 인자). 0 = 선택 메시지, 1 = 코드 선택 메시지.

namespace ALVIRIO.Common.Code
{
    /// <summary>
    /// 메시지 종류
    /// </summary>
    public enum MsgType
    {
        Info = 0
    }
}

namespace ALVIRIO.Win.Code
{
    /// <summary>
    /// 메시지 박스 종류 (TmMessage(int, ...) 에 그대로 넘기는 정수)
    /// </summary>
    public class TmMessageBoxType
    {
        public const int Ok = 0;
    }
}

namespace ALVIRIO.XTQ.Common.Entity
{
    /// <summary>
    /// 메시지 종류
    /// </summary>
    public enum TmMessageType
    {
        DialogYesNo = 0
    }
}
