/*
 * A MonoBehaviour implementing IMeasurable whose related-measurables list, filled in Awake, holds
 * only itself; GetRelatedMeasurables hands back that same list instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.Common.Demo
{
    public class DemoMeasurable : MonoBehaviour,IMeasurable
    {
        private List<IMeasurable> measurables = new List<IMeasurable>();

        private void Awake()
        {
            measurables.Add(this);
        }

        public List<IMeasurable> GetRelatedMeasurables()
        {
            return measurables;
        }
    }}
