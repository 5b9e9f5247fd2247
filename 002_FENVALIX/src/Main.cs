/*
 * Unity entry component that starts the facade with the startup command on Start, then advances
 * the shared timer manager every frame.
 */
using RALNOZA.Core.Main;
using UnityEngine;

public class Main : MonoBehaviour
{
    public bool IsTest;

    TimerManager mTimerManager;
    void Start()
    {
        QCFacade.Instance().Startup<StartUpCommand>();
        Application.runInBackground = true;
        mTimerManager = TimerManager.Instance;
    }
	
	void Update ()
    {
        mTimerManager.UpdateTimer();
    }
}
