// Stand-in for the DOTween asset: the game only names its namespace, so it holds one empty class.
namespace DG.Tweening
{
    public static class DOTween { }
}
