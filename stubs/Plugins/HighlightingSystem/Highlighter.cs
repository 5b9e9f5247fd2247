// Stand-in for the Highlighting System plug-in's HighlightingSystem.Highlighter (see README):
// nothing is drawn, the component keeps its state.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        public bool constant;
        public Color constantColor = Color.yellow;
        public bool overlay;

        /// <summary>Turns the constant highlight on (the fade time only matters on screen).</summary>
        public void ConstantOn(float time = 0.25f)
        {
            constant = true;
        }

        public void ConstantOff(float time = 0.25f)
        {
            constant = false;
        }
    }
}
