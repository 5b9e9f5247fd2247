/*
 * Gives MeasurementTape the main camera at Start and holds a private handler that maps pointer
 * input to MeasurementTape calls: a press sets the start point, holding or moving sets the end
 * point, and a release clears the line.
 */
using Newtonsoft.Json;
using RALNOZA.Core.Manager;
using FENVALIX.Common;
using UnityEngine;
using UnityEngine.UI;

namespace FENVALIX.Common.Measurement
{
    public class QCMeasurementTape : MonoBehaviour
    {       
        void Start()
        {
            // Camera.main is read only once here, so a later change of main camera is not passed
            // on.
            MeasurementTape.camera = Camera.main;
        }
        void OnGUI()
        {
        }
        void Update()
        {
        }
        /// <summary>
        /// 测量工具动作
        /// </summary>
        private void MeasurementAction()
        {
            // Mouse input is read only in the Windows and macOS editors and touch only in Android
            // and iOS players; on any other platform nothing happens.
            if (Application.platform == RuntimePlatform.WindowsEditor
                || Application.platform == RuntimePlatform.OSXEditor)
            {
                // The press is checked first, so the frame the button goes down sets the start
                // point rather than the end point.
                if (Input.GetMouseButtonDown(0))
                {
                    MeasurementTape.SetStartPoint(Input.mousePosition);
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    MeasurementTape.ClearLine();
                }
                else if (Input.GetMouseButton(0))
                {
                    MeasurementTape.SetEndPoint(Input.mousePosition);
                }
            }
            else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Only a single touch counts; with two or more fingers, or in the Stationary
                // phase, no call is made and the line stays as it is.
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        MeasurementTape.SetStartPoint(Input.GetTouch(0).position);
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        MeasurementTape.SetEndPoint(Input.GetTouch(0).position);
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    {
                        MeasurementTape.ClearLine();
                    }
                }

            }
        }
    }

}
