using UnityEngine;

/// <summary>
/// Base of MissionManager: the stages of a mission and the kill counts that complete them.
/// </summary>
public class TaskManager : MonoBehaviour
{
    // The stages, shown in order.
    public GameObject[] mission = new GameObject[0];
    // Kills that complete the mission.
    public int enemytokill;
    // Kill count at which each stage is done.
    public int[] enemiestokill = new int[0];
    // The stage now shown.
    public int CurrentMission;
}
