// Stand-in for the FingerGestures plug-in: a drag recognizer that turns a drag from the host
// (a vertical distance in pixels over some seconds) into OnDrag messages, one a frame.
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public class DragGesture
{
	public ContinuousGesturePhase Phase { get; internal set; }
	public float ElapsedTime { get; internal set; }
	public Vector2 TotalMove { get; internal set; }
}

public class DragRecognizer : MonoBehaviour
{
	/// <summary>The object that gets the OnDrag messages.</summary>
	public GameObject Target;

	DragGesture gesture;
	float distance, duration;

	/// <summary>Starts a drag of dy pixels (up when positive) over the given seconds on the active recognizer.</summary>
	public static bool Drag (float dy, float seconds)
	{
		var recognizer = FindObjectOfType (typeof(DragRecognizer)) as DragRecognizer;
		if (recognizer == null) return false;
		recognizer.distance = dy;
		recognizer.duration = Mathf.Max (seconds, Host.Step);
		recognizer.gesture = new DragGesture ();
		return true;
	}

	void Update ()
	{
		if (gesture == null) return;
		if (gesture.Phase == ContinuousGesturePhase.None) {
			gesture.Phase = ContinuousGesturePhase.Started;
		} else {
			gesture.ElapsedTime += Host.Step;
			gesture.Phase = gesture.ElapsedTime >= duration - 1e-4f ? ContinuousGesturePhase.Ended : ContinuousGesturePhase.Updated;
			gesture.TotalMove = new Vector2 (0, distance * Mathf.Min (gesture.ElapsedTime / duration, 1));
		}
		var current = gesture;
		if (current.Phase == ContinuousGesturePhase.Ended) gesture = null;
		Target.SendMessage ("OnDrag", current);
	}
}
