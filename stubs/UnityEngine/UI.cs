// Unity's UnityEngine.UI namespace: the game imports it in a few files but uses nothing from it (it predates
// Unity's UI system), so the namespace only holds this empty marker.
namespace UnityEngine.UI
{
	public static class NamespaceMarker { }
}
