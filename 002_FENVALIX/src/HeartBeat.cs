/*
 * Polls the message/living/v1/wait/get endpoint once per second through QCNetManager while
 * running, from a singleton that is created on first access and kept across scene loads. Setting
 * isRunning starts or cancels the repeating call, and StartHeartBeat and StopHeartBeat only set
 * it.
 */
using UnityEngine;
using RALNOZA.Manager.Net;
using BestHTTP;

public class HeartBeat : MonoBehaviour
{
    public static HeartBeat _instance;

    public static HeartBeat instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gameObject = new GameObject("HeartBeat");
                _instance = gameObject.AddComponent<HeartBeat>();
                DontDestroyOnLoad(gameObject);
            }
            return _instance;
        }
    }

    private bool _isRunning = false;
    public bool isRunning
    {
        get { return _isRunning; }
        set
        {
            // Only a real change acts, so repeated StartHeartBeat calls never stack a second
            // InvokeRepeating; the first request goes out one second after starting.
            if (value != _isRunning)
            {
                _isRunning = value;
                if (value)
                {
                    InvokeRepeating("SendHeartBeatRequest", 1f, 1f);
                }
                else
                {
                    CancelInvoke();
                }
            }
        }

    }
    public void StartHeartBeat()
    {
        isRunning = true;
    }

    public void StopHeartBeat()
    {
        isRunning = false;
    }
    public void SendHeartBeatRequest()
    {
        QCNetRequest qcNetRequest = new QCNetRequest();
        qcNetRequest.api = "message/living/v1/wait/get";
        qcNetRequest.httpMethods = HTTPMethods.Get;
        QCNetManager.instance.Add(qcNetRequest);
    }
}
