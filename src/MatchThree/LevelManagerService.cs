using System.Collections.Generic;

namespace MatchThree
{
    /// <summary>
    /// Kernel service that owns the standard and endless level systems and starts play, asking the
    /// main menu for the play screen whenever a level is set.
    /// </summary>
    public class LevelManagerService : LevelManagerServiceDeclarace
    {
        public static LevelManagerService Instance;

        /// <summary>
        /// Builds both level systems from the group lists set on the kernel scene; the standard one
        /// starts as the current system.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            Instance = this;
            StandardLevelSystem = new StandardLevelSystem(StandardCategoryGroups);
            StandardLevelSystem.Init();
            EndlessLevelSystem = new EndlessLevelSystem(EndlessCategoryGroups);
            EndlessLevelSystem.Init();
            CurrentLevelSystem = StandardLevelSystem;
        }

        /// <summary>
        /// Runs once the kernel is loaded and the LevelSelectRoot singleton is injected: loads the
        /// player's records, then fills the level select screen.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            PlayerDataManager.LoadData();
            LevelSelectRoot.ExecuteInitCategories();
        }

        /// <summary>
        /// The play mode picks the standard group. A level that does not exist changes nothing and
        /// publishes nothing.
        /// </summary>
        public void PlayCategoryButton(int categoryId, GamePlayMode playMode, int levelId)
        {
            if (StandardLevelSystem.SetCurrentLevel((int)playMode, categoryId, levelId))
            {
                CurrentLevelSystem = StandardLevelSystem;
                RequestPlayScreen();
            }
        }

        /// <summary>
        /// Moves within the current level system; at an edge nothing is published.
        /// </summary>
        public void PlayLevel(LevelDirection levelDirection)
        {
            if (CurrentLevelSystem.SetCurrentLevel(levelDirection))
            {
                RequestPlayScreen();
            }
        }

        /// <summary>
        /// Endless play starts at level 0 of a fresh endless run over the group's categories.
        /// </summary>
        public override void PlayExternalCategoryCommnadHandler(PlayExternalCategoryCommnad data)
        {
            base.PlayExternalCategoryCommnadHandler(data);
            var endlessLevelManager = new EndlessLevelManager
            {
                EndlessCategoryGroup = data.CategoryGroup,
                Levels = new List<LevelBase>()
            };
            CurrentLevelSystem = EndlessLevelSystem;
            EndlessLevelSystem.CurrentLevel = new uFrameLevel
            {
                LevelId = 0,
                Descriptor = endlessLevelManager.GetDescriptor(0)
            };
            RequestPlayScreen();
        }

        private void RequestPlayScreen()
        {
            Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(PlayScreenViewModel) });
        }
    }
}
