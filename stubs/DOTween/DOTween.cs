// Stand-in for DOTween (DG.Tweening): only the namespace that the game's scripts name; nothing in
// it is called.
namespace DG.Tweening
{
    public static class DOTween { }
}
