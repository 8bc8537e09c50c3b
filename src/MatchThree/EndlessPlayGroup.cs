/*
 * When attached beside a CategoryGroup, this makes its button publish a
 * PlayExternalCategoryCommnad carrying that group on each click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace MatchThree
{
    public class EndlessPlayGroup : uFrameComponent
    {
        public Button Button;
        CategoryGroup categoryGroup;
        protected override System.Collections.IEnumerator Start()
        {
            categoryGroup = GetComponent<CategoryGroup>();
            // Without a sibling CategoryGroup no listener is added, so the button does nothing.
            if (categoryGroup == null)
            {
                print("CategoryGroup not found ");
            }
            else
            {
                Button.onClick.AddListener(()=>{
                    var cmd = new PlayExternalCategoryCommnad();
                    cmd.CategoryGroup = categoryGroup;
                    Publish(cmd);
                });
            }
            // Returns the base Start enumerator so the base start-up still runs.
            return base.Start();
        }
    }
}
