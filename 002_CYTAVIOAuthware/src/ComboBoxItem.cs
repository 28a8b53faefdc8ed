/*
 * Pairs a key with a display value for a drop-down list entry; both are fixed at construction and
 * only the value's text is shown.
 */
namespace CYTAVIO.Authware
{
    public class ComboBoxItem<TKey,TValue>
    {
        TKey key;
        TValue value;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComboBoxItem(TKey key,TValue value)
        {
            this.key = key;
            this.value = value;
        }
        /// <summary>
        /// 当前选项的值
        /// </summary>
        public TKey Key
        {
            get { return key; }
        }
        /// <summary>
        /// 当前选项的显示
        /// </summary>
        public TValue Value
        {
            get { return value; }
        }
        /// <summary>
        /// 重写 ToString方法用于在下拉菜单中显示
        /// </summary>
        public override string ToString()
        {
            // The list shows this text, so the key never appears; a null Value throws here.
            return Value.ToString();
        }
    }
}
