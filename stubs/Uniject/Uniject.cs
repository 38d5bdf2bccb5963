// The Uniject library's namespace: eight screens import it but use nothing from it, so it only holds this
// empty marker.
namespace Uniject
{
	public static class NamespaceMarker { }
}
