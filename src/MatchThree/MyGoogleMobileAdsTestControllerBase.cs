/*
 * Manages the lifecycle of MyGoogleMobileAdsTest view models for the controller, using an injected
 * view model manager as the registry of live instances. CreateMyGoogleMobileAdsTest asks the base
 * Create for a new instance under a fresh GUID string. CreateEmpty builds the bare view model on
 * the controller's EventAggregator. Initialize casts the instance and adds it to the manager, and
 * DisposingViewModel removes it again, so MyGoogleMobileAdsTestViewModels lists the instances that
 * are between those two calls.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;

namespace MatchThree
{
	public class MyGoogleMobileAdsTestControllerBase : Controller
	{
	    /// <summary>
	    /// Backing store for the injected manager; it is shared by the add, remove and enumeration
	    /// paths below.
	    /// </summary>
	    private IViewModelManager _MyGoogleMobileAdsTestViewModelManager;
	    
	    private MyServiceRootViewModel _MyServiceRoot;
	    
		/// <summary>
		/// This is the MyGoogleMobileAdsTest collection
		/// </summary>
        [Inject("MyGoogleMobileAdsTest")]
        public IViewModelManager MyGoogleMobileAdsTestViewModelManager
        {
            get { return _MyGoogleMobileAdsTestViewModelManager; }
            set { _MyGoogleMobileAdsTestViewModelManager = value; }
        }
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot
        {
            get { return _MyServiceRoot; }
            set { _MyServiceRoot = value; }
        }
		public IEnumerable<MyGoogleMobileAdsTestViewModel> MyGoogleMobileAdsTestViewModels {
			// OfType skips entries of any other type and is evaluated lazily, so the result
			// reflects the manager at enumeration time.
			get { return MyGoogleMobileAdsTestViewModelManager.OfType<MyGoogleMobileAdsTestViewModel>(); }
		}        
		public override void Setup()
		{    
		    base.Setup();
		}	
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// The cast throws InvalidCastException if a view model of another type reaches this
			// controller.
			InitializeMyGoogleMobileAdsTest((MyGoogleMobileAdsTestViewModel)viewModel);
		}
		public virtual MyGoogleMobileAdsTestViewModel CreateMyGoogleMobileAdsTest()
		{
		    // Each call gets its own GUID string as identifier.
		    return (MyGoogleMobileAdsTestViewModel)Create(System.Guid.NewGuid().ToString());
		}

		public override ViewModel CreateEmpty()
		{
			return new MyGoogleMobileAdsTestViewModel(EventAggregator);
		}

		public virtual void InitializeMyGoogleMobileAdsTest(MyGoogleMobileAdsTestViewModel viewModel)
		{
		    MyGoogleMobileAdsTestViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // Runs after the base disposal handling so the instance leaves the registry last.
		    MyGoogleMobileAdsTestViewModelManager.Remove(viewModel);
		}
	}
}
