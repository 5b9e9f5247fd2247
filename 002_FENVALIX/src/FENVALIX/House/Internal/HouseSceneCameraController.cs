/*
 * Declares an internal camera-controller contract whose only member is a parameterless Reset.
 */
namespace FENVALIX.House.Internal {
    internal interface HouseSceneCameraController {
        void Reset ();
    }

}
