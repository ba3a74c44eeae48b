// Stand-in for DOTween: the game only imports its namespace.
namespace DG.Tweening
{
}
