/*
 * Cycles the SpriteRenderer through frames, holding each for _speed seconds; when looping, it
 * waits one second and replays.
 */
using UnityEngine;
using System.Collections;

public class eyeanim : MonoBehaviour
{
	
	private  SpriteRenderer spr;
	bool isloop=false;
	
	public Sprite [] frames=new Sprite[1];

	
  
	public float _speed=1f;
	
	void Awake ()
	{
		
		PlayAnim(true,_speed);
		spr = GetComponent<SpriteRenderer>();
	
		
	}

	
	void Start ()
	{
		PlayAnim(true,_speed);
	}
	
	public void PlayAnim(bool loop,float speed)
	{
		isloop = loop;
		_speed = speed;
		// A new call restarts the animation, so Awake and Start leave one loop running.
		StopAllCoroutines();
		StartCoroutine(FramePlay());
	}

	IEnumerator FramePlay() {
		for (int f = 0; f < frames.Length; f++) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = frames [f];
			yield return new WaitForSeconds(_speed);
			
		} 
	
		if (isloop) {
	
			// This pause between passes is fixed, whatever _speed is.
			yield return new WaitForSeconds(1);	
			// Each pass starts a new coroutine; PlayAnim's StopAllCoroutines ends this chain.
			StartCoroutine (FramePlay ());
			
		}
	}
}
