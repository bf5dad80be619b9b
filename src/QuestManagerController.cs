using UniRx;
using uFrame.MVVM;
using uFrame.IOC;

public class QuestManagerController : QuestManagerControllerBase
{
}
