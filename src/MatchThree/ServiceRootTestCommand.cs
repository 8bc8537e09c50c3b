/*
 * Empty command type; it adds nothing to what ViewModelCommand provides.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM.Services;
using UniRx;

namespace MatchThree
{
    public class ServiceRootTestCommand : ViewModelCommand
    {
    }  
}
