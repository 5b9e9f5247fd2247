/*
 * A Unity MonoBehaviour whose Start and Update bodies do nothing.
 */
using UnityEngine;

public class SendDemoShareVO : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
