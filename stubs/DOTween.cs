// Stand-in for the DOTween asset (namespace DG.Tweening), which no registry serves here.
// LevelSelection imports the namespace and calls nothing in it.
namespace DG.Tweening
{
}
