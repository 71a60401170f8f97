namespace ALVIRIO.Win.Util
{
    /// <summary>
    /// <br> Class Name : ALVIRIO.Win.Util.DisplayType</br>
    /// <br> Summary : System 메세지 출력 콘트롤에 관한 타입</br>
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// The order matters because TmMessage casts these values to int: 0 is information, 1 is
        /// exception.
        /// </summary>
        DisplayInformation,
        DisplayException,
        DisplayQuestion
    }
}
