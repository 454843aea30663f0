// Stand-in for DOTween, which can't be had here: nothing of it is called, only the using lines
// of src/ need its namespace.
namespace DG.Tweening { }
