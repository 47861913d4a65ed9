// Stand-in for HOTween: StartScreenManager imports these namespaces and calls nothing in them.
namespace Holoville.HOTween.Plugins { }
