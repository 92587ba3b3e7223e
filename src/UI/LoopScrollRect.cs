using System;
using System.Collections.Generic;
using XLua;

namespace UnityEngine.UI
{
    /// <summary>
    /// 循环列表: cells for the indices from itemTypeStart to the total count, under content; each cell
    /// comes from SG.ResourceManager's pool or the Lua creator and Lua fills it with its index and
    /// the cell's ScrollIndexCallback table.
    /// </summary>
    public abstract class LoopScrollRect : MonoBehaviour
    {
        public Transform content;
        public string prefabSource = "ItemList/Base";
        protected int itemTypeStart;
        protected int totalCount;
        private Func<GameObject> onCreatObj;
        private Action<int, LuaTable> fill;
        private List<GameObject> cells = new List<GameObject>();

        public void setScrollLoadPreBack(Func<GameObject> onCreatObj, Action<int, LuaTable> fill)
        {
            this.onCreatObj = onCreatObj;
            this.fill = fill;
        }

        public void setItemTypeStart(int itemTypeStart)
        {
            this.itemTypeStart = itemTypeStart;
        }

        public void setTotalCount(int total)
        {
            totalCount = total;
            RefillCells();
        }

        /// <summary>
        /// Returns the children of the object at path (under this list; the content when empty) to
        /// the pool.
        /// </summary>
        public void clearRootObj(string path)
        {
            Transform root = string.IsNullOrEmpty(path) ? Content : transform.Find(path);
            if (root == null)
            {
                return;
            }
            foreach (Transform child in root)
            {
                cells.Remove(child.gameObject);
                SG.ResourceManager.Instance.ReturnObjectToPool(child.gameObject);
            }
        }

        private Transform Content
        {
            get { return content != null ? content : transform; }
        }

        private void RefillCells()
        {
            foreach (GameObject cell in cells)
            {
                SG.ResourceManager.Instance.ReturnObjectToPool(cell);
            }
            cells.Clear();
            for (int i = itemTypeStart; i < totalCount; i++)
            {
                GameObject cell = SG.ResourceManager.Instance.GetObjectFromPool(onCreatObj, prefabSource, true);
                cell.transform.SetParent(Content, false);
                cells.Add(cell);
                ScrollIndexCallback callback = cell.GetComponent<ScrollIndexCallback>();
                fill(i, callback != null ? callback.getLuaTable() : null);
            }
        }
    }

    public class LoopVerticalScrollRect : LoopScrollRect
    {
    }

    public class LoopHorizontalScrollRect : LoopScrollRect
    {
    }
}
