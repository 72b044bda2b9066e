// A plain stand-in of the Everyplay screen recording kit, written from how the scripts call it;
// this is not the kit's own code. Nothing is recorded or sent anywhere: it keeps the state and logs.
using UnityEngine;

/// <summary>
/// The recorder: idle, recording or paused. Stopping keeps the take as the last recording;
/// playing it or taking a thumbnail without one does nothing.
/// </summary>
public static class Everyplay
{
	enum State { Idle, Recording, Paused }

	static State state = State.Idle;
	static bool hasRecording;

	public static bool IsRecording () { return state == State.Recording; }
	public static bool IsPaused () { return state == State.Paused; }

	public static void StartRecording ()
	{
		if (state != State.Idle) return;
		state = State.Recording;
		Debug.Log("Everyplay: recording started");
	}

	public static void PauseRecording ()
	{
		if (state != State.Recording) return;
		state = State.Paused;
		Debug.Log("Everyplay: recording paused");
	}

	public static void ResumeRecording ()
	{
		if (state != State.Paused) return;
		state = State.Recording;
		Debug.Log("Everyplay: recording resumed");
	}

	public static void StopRecording ()
	{
		if (state == State.Idle) return;
		state = State.Idle;
		hasRecording = true;
		Debug.Log("Everyplay: recording stopped");
	}

	public static void PlayLastRecording ()
	{
		if (hasRecording) Debug.Log("Everyplay: playing the last recording");
	}

	public static void TakeThumbnail ()
	{
		if (state == State.Recording) Debug.Log("Everyplay: thumbnail taken");
	}
}
