using UnityEngine;

public class Cleaner : MonoBehaviour {

	public DeseaseType targetType;
	
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, so Treat repeats.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		targetType = other.GetComponent<DeseaseType>();
	
		// False when the collider has no DeseaseType.
		if (targetType && targetType.myType == DeseaseType.ThisType.fungus2)
		{
				targetType.Treat();
    	}
	}
}
