namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 고사실에서 보낸 공지사항 창. 메시지 처리를 막지 않도록 Show()로 띄웁니다.
    /// </summary>
    public class FrmAlarmMessage : FrmMessage
    {
        public FrmAlarmMessage(string message) : base(message)
        {
            this.lblTop1.Text = "고사실 공지사항입니다.";
            this.Name = "FrmAlarmMessage";
            this.Text = "공지사항";
        }
    }
}
