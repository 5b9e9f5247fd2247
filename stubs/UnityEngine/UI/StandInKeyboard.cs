// Stand-in for the phone's on-screen keyboard driving a Unity UnityEngine.UI.InputField (see README).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Hook for the Player and tests: the user taps the field, types the text and presses Done,
    // so the field gets focus, onValueChanged fires with the new text, then onEndEdit.
    public static class StandInKeyboard
    {
        public static void Type(InputField field, string text)
        {
            StandInPointer.Click(field.gameObject);
            if (!field.isFocused) return;
            if (!field.readOnly) field.text = text;
            field.OnDeselect(null);
        }
    }
}
