/*
 * While enabled, scales the object back and forth toward 1.3 times its original size; a click
 * stops this.
 */
using UnityEngine;
using System.Collections;

public class scaleloopmenu : MonoBehaviour
{
		Vector3 orgScale;
	

		void Awake()
	{
		orgScale =transform.localScale;
	}
		void OnEnable ()
		{


				Hashtable ht = new Hashtable ();
				ht.Add ("scale", orgScale * 1.3f);
				ht.Add ("time", 4);
				ht.Add ("loopType", iTween.LoopType.pingPong);
				ht.Add ("easeType",iTween.EaseType.linear);
				iTween.ScaleTo (gameObject, ht);

		}
	

		void OnMouseDown ()

		{
	
			iTween.Stop (gameObject);
		// iTween.Stop leaves the mid-pulse scale, so reset it.
		transform.localScale = orgScale; 

		}
}
