// Stand-in for the Optimized ScrollView Adapter's grid (frame8.ScrollRectItemsAdapter): one cell per item, filled by the adapter.
using System.Collections.Generic;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Util.GridView
{
    [System.Serializable]
    public class GridParams
    {
        // The prefab of one cell (set on the scene's adapter); without one, each cell is a new empty GameObject.
        public GameObject cellPrefab;
    }

    public class CellViewsHolder
    {
        public int ItemIndex;
        public Transform root;
        public virtual void CollectViews() { }
    }

    public class GridAdapter<TParams, TCellVH> : MonoBehaviour where TParams : GridParams, new() where TCellVH : CellViewsHolder, new()
    {
        public TParams _Params = new TParams();
        readonly List<TCellVH> cells = new List<TCellVH>();

        protected virtual void Start() { }
        protected virtual void UpdateCellViewsHolder(TCellVH viewsHolder) { }

        // Makes count cells (reusing the ones there are) and fills each from its item.
        public void ResetItems(int count)
        {
            while (cells.Count > count) { Destroy(cells[cells.Count - 1].root.gameObject); cells.RemoveAt(cells.Count - 1); }
            while (cells.Count < count)
            {
                var go = _Params.cellPrefab != null ? Instantiate(_Params.cellPrefab, transform) : new GameObject("Cell");
                if (_Params.cellPrefab == null) go.transform.SetParent(transform);
                else go.name = _Params.cellPrefab.name + "_" + cells.Count; // a cell by its item: "MonsterDetailList_0"
                go.SetActive(true);
                var vh = new TCellVH { root = go.transform };
                vh.CollectViews();
                cells.Add(vh);
            }
            Refresh();
        }

        // Fills the cells again from their items.
        public void Refresh()
        {
            for (int i = 0; i < cells.Count; i++) { cells[i].ItemIndex = i; UpdateCellViewsHolder(cells[i]); }
        }
    }
}

namespace frame8.Logic.Misc.Other.Extensions { internal static class NamespaceMarker { } }
namespace frame8.Logic.Misc.Visual.UI { internal static class NamespaceMarker { } }
