/*
 * Scene component holding a named, ordered list of categories and an endless-mode flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class CategoryGroup : MonoBehaviour
    {
        public bool IsEndless = false;
        public List<CategoryBase> Categories = new List<CategoryBase>();
        public string Name;
    }
}
