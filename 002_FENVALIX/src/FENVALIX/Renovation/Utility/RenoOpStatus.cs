using System;
using UnityEngine;
using FENVALIX.Renovation.Models;

namespace FENVALIX.Renovation.Utility
{
    /// <summary>
    /// Per-loader state shared between a loader and RenoManager. Its id is the key in RenoManager's
    /// ops.
    /// </summary>
    public class RenoOpStatus : IDisposable
    {
        public int id; // internal id
        public bool isDone; // for mainloop completion status
        public float progress; // for progress status
        public string error; // error handler
        public RenoData context; // context
        public ARenoObject renoObj; // original data
        public ARenoLoader loader; // status parser
        public UnityEngine.Object result;
        public RenoOpStatus()
        {
            // The id is random, so it is not guaranteed to be unique.
            id = UnityEngine.Random.Range(Int32.MinValue, Int32.MaxValue);
            isDone = false;
            progress = 0f;
            error = string.Empty;
        }

        /// <summary>
        /// Only Transform results have their GameObject destroyed. Other results, such as
        /// materials, are just dropped.
        /// </summary>
        public void Dispose()
        {
            if (result != null)
            {
                if (result is Transform)
                {
                    // Destroy unused result object to release a single instance instantiate in general.
                    GameObject.Destroy((result as Transform).gameObject);
                }
            }

            error = null;
            renoObj = null;
            context = null;
            loader = null;
            result = null;
        }
    }
}
