namespace ALVIRIO.XTQ.Client.Win
{
    /// <summary>
    /// 확인 버튼 하나가 있는 알림 창 (제목만 FrmMessage와 다르다).
    /// </summary>
    public class FrmMessageBox : FrmMessage
    {
        public FrmMessageBox(string message) : base(message)
        {
            this.lblTop1.Text = "알림";
            this.Name = "FrmMessageBox";
            this.Text = "알림";
        }
    }
}
