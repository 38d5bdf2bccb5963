// Stand-in for the mobile social SDK's namespaces that the game only imports (`using`) and takes nothing
// from: each holds one empty type so that the namespace exists.
namespace MobageUnity { public static class NamespaceMarker { } }
namespace MobageUnityLib { public static class NamespaceMarker { } }
namespace MobageNative { public static class NamespaceMarker { } }
namespace Mobage.Cardgame { public static class NamespaceMarker { } }
namespace jp.mbga.unity_client { public static class NamespaceMarker { } }
namespace com.telsarex { public static class NamespaceMarker { } }
