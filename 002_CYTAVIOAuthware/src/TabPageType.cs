namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录制窗口里标签页的类型，存于 TabPage.Tag；ExpTab 不关闭 Tag 为 0 的页
    /// </summary>
    public enum TabPageType
    {
        /// <summary>
        /// 白板
        /// </summary>
        WhiteBoard = 0,

        /// <summary>
        /// 讲义
        /// </summary>
        Board = 1
    }
}
