// Stand-in for DOTween (not the library): UIManager imports its namespace and calls nothing of it.
namespace DG.Tweening
{
	public static class DOTween { }
}
