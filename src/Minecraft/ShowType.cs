using System;
using System.Windows.Forms;

namespace MinecraftSuperFlatEdit.Minecraft

{
    /// <summary>
    /// MainSubToggle is 3, the union of ChecksItem and ActiveItem, so setting both selects it.
    /// </summary>
    [Flags]
    public enum ShowType
    {
        /// <summary>
        /// すべて
        /// </summary>
        All = 0,
        /// <summary>
        /// 有効になっているアイテムのみ
        /// </summary>
        ChecksItem = 1,
        /// <summary>
        /// 選択されているブロック
        /// </summary>
        ActiveItem = 2,
        /// <summary>
        /// 個数を含む
        /// </summary>
        MainSubToggle = 3,
    }
}
