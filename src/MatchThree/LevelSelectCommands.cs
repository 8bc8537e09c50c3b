/*
 * Four command types deriving from ViewModelCommand, each adding no fields or behaviour of its
 * own.
 */
namespace MatchThree {
    using uFrame.MVVM;
    
    
    public class InitCategoriesCommand : ViewModelCommand {
    }
    
    public class UpdateLevelSlotViewCommand : ViewModelCommand {
    }
    
    public class LevelSelectCommand : ViewModelCommand {
    }
    
    public class CategorySelectCommand : ViewModelCommand {
    }
}
