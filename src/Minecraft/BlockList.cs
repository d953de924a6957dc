/*
 * Keeps the layers as a serializable list of Block and can collapse runs of neighbouring blocks
 * with the same Name into one.
 */
using System;
using System.Collections.Generic;

namespace MinecraftSuperFlatEdit.Minecraft
{
    /// <summary>
    /// ブロックのリスト (レイヤー一覧)
    /// </summary>
    [Serializable]
    public class BlockList : List<Block>
    {
        /// <summary>
        /// 隣り合う同じブロックを一つにまとめ、個数を合計する
        /// </summary>
        public void Grouping()
        {
            // Walks backward so RemoveAt never shifts an index not yet visited; Dirt 1 followed by
            // Dirt 2 becomes a single Dirt 3 in the earlier instance.
            for (int i = Count - 1; i > 0; i--)
            {
                if (this[i].Name == this[i - 1].Name)
                {
                    this[i - 1].Count += this[i].Count;
                    RemoveAt(i);
                }
            }
        }
    }
}
