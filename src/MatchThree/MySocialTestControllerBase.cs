/*
 * Manages MySocialTest view models through an injected view model manager that records every
 * instance this controller initializes. CreateMySocialTest calls the base Create with a newly
 * generated GUID string. CreateEmpty constructs the raw instance on the shared EventAggregator.
 * Initialize casts and registers the instance, and DisposingViewModel unregisters it, keeping
 * MySocialTestViewModels in step with live objects.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;

namespace MatchThree
{
	public class MySocialTestControllerBase : Controller
	{
	    /// <summary>
	    /// Registry of initialized instances, filled by InitializeMySocialTest and emptied by
	    /// DisposingViewModel.
	    /// </summary>
	    private IViewModelManager _MySocialTestViewModelManager;
	    
	    private MyServiceRootViewModel _MyServiceRoot;
	    
		/// <summary>
		/// This is the MySocialTest collection
		/// </summary>
        [Inject("MySocialTest")]
        public IViewModelManager MySocialTestViewModelManager
        {
            get { return _MySocialTestViewModelManager; }
            set { _MySocialTestViewModelManager = value; }
        }
        [Inject("MyServiceRoot")]
        public MyServiceRootViewModel MyServiceRoot
        {
            get { return _MyServiceRoot; }
            set { _MyServiceRoot = value; }
        }
		public IEnumerable<MySocialTestViewModel> MySocialTestViewModels {
			// Lazily filtered; entries that are not MySocialTestViewModel are left out.
			get { return MySocialTestViewModelManager.OfType<MySocialTestViewModel>(); }
		}        
		public override void Setup()
		{    
		    base.Setup();
		}	
		public override void Initialize(ViewModel viewModel)
		{
			base.Initialize(viewModel);
			// A view model of another type makes this cast throw.
			InitializeMySocialTest((MySocialTestViewModel)viewModel);
		}
		public virtual MySocialTestViewModel CreateMySocialTest()
		{
		    return (MySocialTestViewModel)Create(System.Guid.NewGuid().ToString());
		}

		public override ViewModel CreateEmpty()
		{
			return new MySocialTestViewModel(EventAggregator);
		}

		public virtual void InitializeMySocialTest(MySocialTestViewModel viewModel)
		{
		    MySocialTestViewModelManager.Add(viewModel);
		}
		
		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // Unregisters only after the base class has handled disposal.
		    MySocialTestViewModelManager.Remove(viewModel);
		}
	}
}
