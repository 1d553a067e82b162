using CoverShooter;
using UnityEngine;

/// <summary>
/// Put on each enemy: its death counts towards the mission's kills in MissionManager.
/// </summary>
public class KillCounter : MonoBehaviour, ICharacterHealthListener
{
    public void OnDead()
    {
        MissionManager.enimiesKilled = MissionManager.enimiesKilled + 1;
    }

    public void OnResurrect()
    {

    }
}
