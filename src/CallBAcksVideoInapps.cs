using UnityEngine;

/// <summary>
/// What the ad service calls back when a rewarded video was watched. DragObjectBase stores the
/// locked tool that asked for it.
/// </summary>
public static class CallBAcksVideoInapps {

    public static int toolNo;
    public static GameObject gob;

    public static void VideoWatched(GTARewardType reward) {
        if (reward == GTARewardType.unlockTools) {
            ToolsManager.instance.UnlockTool(toolNo);
            gob.SendMessage("SetLockUnlockTexture");
        }
    }
}
