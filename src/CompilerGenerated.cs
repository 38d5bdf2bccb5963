using System;

// Adapters that the Boo compiler made between callables of different shapes. The callables
// themselves are System.Action types; only these helpers are left under the old names.
namespace CompilerGenerated
{
	// void() -> void(object): the argument is dropped.
	public static class ObjectActionFromAction
	{
		public static Action<object> Adapt(Action f) {
			return delegate(object param) { f(); };
		}
	}

	// void() -> UIMessageSender.MessageHandler: the argument is dropped.
	public static class MessageHandlerFromAction
	{
		public static UIMessageSender.MessageHandler Adapt(Action f) {
			return delegate(object param) { f(); };
		}
	}

	// void(object) -> UIMessageSender.MessageHandler.
	public static class MessageHandlerFromObjectAction
	{
		public static UIMessageSender.MessageHandler Adapt(Action<object> f) {
			return delegate(object param) { f(param); };
		}
	}

	// void(NMHLabel) -> the handler type of NMHLabel.mOnModified.
	public static class LabelModifiedHandler
	{
		public static Action<NMHLabel> Adapt(Action<NMHLabel> f) {
			return delegate(NMHLabel label) { f(label); };
		}
	}
}
