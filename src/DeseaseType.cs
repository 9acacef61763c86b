using UnityEngine;

/// <summary>
/// A disease on the patient's mouth. myStrength is the percent left to treat: 100 untreated, 0
/// treated.
/// </summary>
public class DeseaseType : MonoBehaviour {

    public enum ThisType { fungus2, toothHoles, sideInfection, infectionBubble, microObjects, mouthInjury, removable, fungus3, blind, mouthWater, waterInside }

    public ThisType myType;
    public float myStrength = 100;
    /// <summary>
    /// Taken from myStrength by each treatment step.
    /// </summary>
    public float amount = 1;

    /// <summary>
    /// One treatment step; waterInside is filled instead, up to 100.
    /// </summary>
    public void Treat() {
        if (myType == ThisType.waterInside)
            myStrength = Mathf.Min(myStrength + amount, 100);
        else WaterCollectFun();
    }

    public void WaterCollectFun() {
        myStrength = Mathf.Max(myStrength - amount, 0);
    }

    public void DestroyMe(float t) {
        Destroy(gameObject, t);
    }
}
