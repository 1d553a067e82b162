using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Activates mission stages in order by index as the shared kill count reaches each stage's target.
/// </summary>
public class MissionManager : TaskManager
{
    public bool missionComplete;

    public int totalMission;

    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their value across scene reloads, so the count is zeroed for each new
        // run.
        enimiesKilled = 0;
        mission[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

        // The flag stops the completion signal from being sent more than once.
        if(enimiesKilled == enemytokill &&  missionComplete == false)
        {
            missionComplete = true;
            gameplaymanager.missionCompleteFlag = true;
            print("Mission Complete");
        }

        // At most one stage advances per frame, and never past the last stage.
        if (enimiesKilled == enemiestokill[CurrentMission] && CurrentMission + 1 <= totalMission && CurrentMission + 1 < mission.Length)
        {
            CurrentMission = CurrentMission + 1;
            mission[CurrentMission].SetActive(true);
        }

    }

    public static int enimiesKilled = 0;


}
