/*
 * Places a test wall where a left click meets the ground, but only while the 1 key is held. Each
 * wall gets bounds with a random x from 1 to 10, y 2.8 and z 0.2, plus a random flat direction.
 */
using UnityEngine;
using FENVALIX.House;
using System;

public class TestWall : MonoBehaviour {
    public Material mat;

    void Update () {
        if (Input.GetMouseButtonDown (0)) {
            // The ground point is computed on every click, even when no wall is added.
            var hitPosition = HouseMath.GetHitPositionOnTheGround (Camera.main);
            if (Input.GetKey (KeyCode.Alpha1)) {
                AddNewWall (hitPosition);
            }
        }
    }

    private void AddNewWall (Vector3 position) {
        var randomFloat = UnityEngine.Random.Range (1f, 10f);
        var bounds = new Vector3 (randomFloat, 2.8f, 0.2f);
        // Normalizing with y at zero gives a unit vector in the XZ plane, e.g. (3, 0, 4) becomes
        // (0.6, 0, 0.8).
        var angle = new Vector3 (UnityEngine.Random.Range (-180f, 180f), 0, UnityEngine.Random.Range (-180f, 180f));
        var wallModel = new WallModel (Guid.NewGuid (), bounds, position, angle.normalized, null, mat, null);
        var wall = wallModel.Create<Wall> ();
        // Detaching from any parent leaves the wall's view at the scene root.
        wall.GetView<WallView> ().transform.SetParent (null);
    }
}
