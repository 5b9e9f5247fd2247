/*
 * Blank spacer cell for FloorData rows; it only sets its cell identifier to Floor.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace DemoToSelectFriend
{
    public class FloorItem : Item
    {
    

        void Awake()
        {


            cellIdentifier = "Floor";


        }


    }

}
