/*
 * Tests HouseInput's selection with three bare objects that log the select and deselect events
 * they receive. A plain selection replaces the previous one. With shift held, a new object is
 * added to the selection, and an object that is already selected is taken out.
 */
using System.Collections.Generic;
using FENVALIX.House;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace FENVALIX.Tests.House
{
    // The house selection that the house's walls, floors and slots report their taps to.
    [Collection("House")]
    public class HouseInputTests
    {
        // Logs the select/deselect events the house selection sends.
        public class SelectLog : MonoBehaviour, ISelectHandler, IDeselectHandler
        {
            /// <summary>
            /// Static, so it is shared by all three objects and kept between tests; hence the Clear
            /// at the start of the test.
            /// </summary>
            public static readonly List<string> Seen = new List<string>();
            public void OnSelect(BaseEventData eventData) { Seen.Add(name + ":select"); }
            public void OnDeselect(BaseEventData eventData) { Seen.Add(name + ":deselect"); }
        }

        [Fact]
        public void SelectingAnotherObjectDeselectsThePreviousOneUnlessShiftIsHeld()
        {
            AppSession.NewProcess();
            SelectLog.Seen.Clear();
            GameObject a = new GameObject("A"), b = new GameObject("B"), c = new GameObject("C");
            a.AddComponent<SelectLog>();
            b.AddComponent<SelectLog>();
            c.AddComponent<SelectLog>();

            HouseInput.instance.SetSelectedGameObject(a);
            HouseInput.instance.SetSelectedGameObject(b);
            StandIn.SetKey(KeyCode.LeftShift, true);
            HouseInput.instance.SetSelectedGameObject(c);
            HouseInput.instance.SetSelectedGameObject(b);

            // Traced: A is selected; B replaces A; with shift, C is added beside B; B again with
            // shift is removed, leaving only C.
            Assert.Equal(new[] { "A:select", "A:deselect", "B:select", "C:select", "B:deselect" }, SelectLog.Seen);
            Assert.False(HouseInput.instance.IsSelected(b));
            Assert.True(HouseInput.instance.IsSelected(c));
        }
    }
}
