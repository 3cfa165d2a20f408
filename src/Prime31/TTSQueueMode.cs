namespace Prime31
{
/// <summary>
/// How a new utterance is queued for text to speech.
/// </summary>

public enum TTSQueueMode
{
	/// <summary>
	/// Flush discards pending speech, so use Add to keep earlier lines.
	/// </summary>
	Flush = 0,	// Drop what is queued and speak right away
	Add = 1,	// Append to the end of the queue
}
}
