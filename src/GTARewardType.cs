/*
 * Names the reward kinds a grant can deliver: coins, unlocks, health resume.
 */
using UnityEngine;

public enum GTARewardType {
		
		videoRewardCoins,
		videoRewardCoinsDouble,
	unlockTools,
		unlockmissions,
		fullhealthresume
}
