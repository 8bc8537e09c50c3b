/*
 * Overrides the system loader's Load but only runs the inherited loading step.
 */
using MatchThree;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;

namespace MatchThree {
    public class BaseGameSystemLoader : BaseGameSystemLoaderBase {
    	
    	public override void Load () {
    		base.Load();
    		
    	}
    }
}
