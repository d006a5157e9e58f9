// Stand-in for DOTween (DG.Tweening): the game only writes `using DG.Tweening;` and calls none of it.
namespace DG.Tweening
{
    // A namespace needs a type in it to be seen from another assembly.
    internal static class StandIn { }
}
