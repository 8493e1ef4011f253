/*
 * Byte-backed choice among three modes named after Unity's SendMessage, SendMessageUpwards and
 * BroadcastMessage.
 */
namespace TouchControlsKit {

	public enum SendingModes : byte {
		SendMessage = 0,
		SendMessageUpwards = 1,
		BroadcastMessage = 2,
	}
}
