/*
 * Looks up a category descriptor by group and category index. Out-of-range indices throw, and null
 * entries come back as null.
 */
using System.Collections.Generic;
using UnityEngine;


namespace MatchThree
{
	public static class LevelSystemExtension
	{
        public static CategoryBase GetCategoryDescriptor(this List<CategoryGroup> categoryGroups, int groupId, int categoryId)
        {
            return categoryGroups[groupId].Categories[categoryId];
        }
    }
}
