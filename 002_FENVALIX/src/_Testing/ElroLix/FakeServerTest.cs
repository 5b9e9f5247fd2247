/*
 * Once at start, logs the absolute slot length and height limits that the fake house server
 * reports for the "window" and "door" types with variant "B". Each limit pair is printed as
 * min::max, one Debug.Log per type and dimension.
 */
using UnityEngine;
using FENVALIX.House.Temporary;

namespace _Testing.ElroLix
{
	public class FakeServerTest : MonoBehaviour {

		// Use this for initialization
		void Start () {

			Debug.Log(
				"Window length min/max: " +
				FakeHouseServer.instance.GetAbsoluteSlotLengthMin ("window", "B") +
				"::" +
				FakeHouseServer.instance.GetAbsoluteSlotLengthMax ("window", "B")
			);

			Debug.Log(
				"Window height min/max: " +
				FakeHouseServer.instance.GetAbsoluteSlotHeightMin ("window", "B") +
				"::" +
				FakeHouseServer.instance.GetAbsoluteSlotHeightMax ("window", "B")
			);

			Debug.Log(
				"Door length min/max: " +
				FakeHouseServer.instance.GetAbsoluteSlotLengthMin ("door", "B") +
				"::" +
				FakeHouseServer.instance.GetAbsoluteSlotLengthMax ("door", "B")
			);

			Debug.Log(
				"Door height min/max: " +
				FakeHouseServer.instance.GetAbsoluteSlotHeightMin ("door", "B") +
				"::" +
				FakeHouseServer.instance.GetAbsoluteSlotHeightMax ("door", "B")
			);
		}
	}
}
