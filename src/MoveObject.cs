/*
 * Moves this object in a straight line between its starting position and a point offset by (x, y),
 * using an iTween linear ping-pong loop that lasts time per leg.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour
{

    public float x;
    public float y;
    public float time;


	// Use this for initialization
	void Start ()
	{
		// The offsets are relative: a start at x = 2 with x = 3 gives a target x of 5.
		float nextMovePosiX = x + transform.position.x;
		float nextMovePosiY = y + transform.position.y;


		iTween.MoveTo(gameObject, iTween.Hash("x", nextMovePosiX,
		                                      "y", nextMovePosiY,
		                                      "time", time,
		                                      "easetype", iTween.EaseType.linear,
		                                      "looptype", iTween.LoopType.pingPong));

	}
}
