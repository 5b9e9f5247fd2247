using System.Collections.Generic;
using FENVALIX.House;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace FENVALIX.Tests.UnityStandIn
{
    // First-commit behaviours resting on the UI controls and the event system.
    [Collection("UnityEngine stand-in")]
    public class UiControlTests
    {
        // Logs the select/deselect events the house selection sends.
        public class SelectLog : MonoBehaviour, ISelectHandler, IDeselectHandler
        {
            public static readonly List<string> Seen = new List<string>();
            public void OnSelect(BaseEventData eventData) { Seen.Add(name + ":select"); }
            public void OnDeselect(BaseEventData eventData) { Seen.Add(name + ":deselect"); }
        }

        [Fact]
        public void ATappedCountDownButtonLocksShowsTheSecondsAndIgnoresFurtherTaps()
        {
            StandIn.Reset();
            var go = new GameObject("GetCodeBtn");
            Button btn = go.AddComponent<Button>();
            var label = new GameObject("Text");
            label.transform.SetParent(go.transform, false);
            Text text = label.AddComponent<Text>();
            int sent = 0;
            go.AddComponent<ButtonCountDown>().InitBtn(btn, 3, () => sent++, "Get code");
            Assert.Equal("Get code", text.text);

            StandInPointer.Click(go);
            Assert.Equal(1, sent);
            Assert.False(btn.interactable);
            Assert.Equal("3", text.text);

            StandInPointer.Click(go);
            Assert.Equal(1, sent);
        }

        [Fact]
        public void SelectingAnotherObjectDeselectsThePreviousOneUnlessShiftIsHeld()
        {
            StandIn.Reset();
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

            Assert.Equal(new[] { "A:select", "A:deselect", "B:select", "C:select", "B:deselect" }, SelectLog.Seen);
            Assert.False(HouseInput.instance.IsSelected(b));
            Assert.True(HouseInput.instance.IsSelected(c));
        }
    }
}
