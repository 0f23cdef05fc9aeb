/*
 * Extends the NGUI button so that, after the base state change, it shrinks to 90% of its current
 * scale when pressed and returns to the scale recorded in Awake in the Normal, Hover and Disabled
 * states.
 */
using UnityEngine;

public class MyButton : UIButton
{

	private Vector3 m_Start_Scale;
	private float m_Scale;

	private void Awake ()
	{
		m_Start_Scale = transform.localScale;
		m_Scale = 0.9f;
	}


	private void Update ()
	{

	}

	public override void SetState (State state, bool immediate)
	{
		base.SetState (state, immediate);

		switch (state) {
		case State.Normal:
			transform.localScale = m_Start_Scale;
			break;
		case State.Hover:
			transform.localScale = m_Start_Scale;
			break;
		case State.Pressed:
			transform.localScale *= m_Scale;
			break;
		case State.Disabled:
			transform.localScale = m_Start_Scale;
			break;
		}
	}
}
