namespace CYTAVIO.Authware.VideoRecord
{
    /// <summary>
    /// 设备（摄像头或麦克风）：枚举时的序号和名称。
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// 设备在枚举中的序号。
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 设备名称。
        /// </summary>
        public string Name { get; set; }
    }
}
