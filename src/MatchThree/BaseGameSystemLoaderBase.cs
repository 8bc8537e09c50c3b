/*
 * Fills the kernel container while the kernel loads. First come fourteen view model managers, each
 * registered as IViewModelManager under its element's name. Then come fourteen controllers for the
 * same elements in the same order. Last, the two root singletons are created through their own
 * controllers.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Loads the game's MVVM system into the kernel: one view model manager per element, every
    /// controller, then the "LevelSelectRoot" and "MainMenuRoot" singletons.
    /// </summary>
    public class BaseGameSystemLoaderBase : SystemLoader
    {
        /// <summary>
        /// Managers come first: creating a singleton injects it at once, and the controllers are
        /// injected by the kernel after every loader has run.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // All fourteen managers share the IViewModelManager type, so the string key is the
            // only thing that tells them apart.
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "Category");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "CategoryGroup");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "LevelSelectRoot");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "LevelSlot");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "Page");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "GameBoardBase");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "SkillBase");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "MyGoogleMobileAdsTest");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "MySocialTest");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "TriangleBlockTile");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "TriangleBlockItem");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "TriangleBlockPuzzleRoot");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "TriangleBlockPuzzleBoard");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager(), "MainMenuRoot");

            // These two controllers are kept in locals because Create, after registration, is
            // called on the same objects the container holds.
            var levelSelectRootController = new LevelSelectRootController();
            var mainMenuRootController = new MainMenuRootController();
            Container.RegisterController(new CategoryController());
            Container.RegisterController(new CategoryGroupController());
            Container.RegisterController(levelSelectRootController);
            Container.RegisterController(new LevelSlotController());
            Container.RegisterController(new PageController());
            Container.RegisterController(new GameBoardBaseController());
            Container.RegisterController(new SkillBaseController());
            Container.RegisterController(new MyGoogleMobileAdsTestController());
            Container.RegisterController(new MySocialTestController());
            Container.RegisterController(new TriangleBlockTileController());
            Container.RegisterController(new TriangleBlockItemController());
            Container.RegisterController(new TriangleBlockPuzzleRootController());
            Container.RegisterController(new TriangleBlockPuzzleBoardController());
            Container.RegisterController(mainMenuRootController);

            // Create registers each singleton under its type and identifier.
            levelSelectRootController.Create("LevelSelectRoot");
            // Other code resolves these two identifiers. Program.PrintState looks up
            // MainMenuRootViewModel by "MainMenuRoot", and Scene's boot check waits for
            // LevelManagerService's LevelSelectRoot to be injected.
            mainMenuRootController.Create("MainMenuRoot");
        }
    }
}
