/*
 * Puts a Camera and a MatrixBlender on one object and blends its projection to an orthographic
 * matrix over 1 s with ease 2, reversed. The projection is checked once halfway and once after the
 * blend ends.
 */
using FENVALIX.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.House
{
    // The house camera's switch of projection, eased frame by frame.
    [Collection("House")]
    public class MatrixBlenderTests
    {
        [Fact]
        public void MatrixBlenderEasesTheCameraProjectionToTheTarget()
        {
            AppSession.NewProcess();
            GameObject go = new GameObject("Main Camera");
            Camera cam = go.AddComponent<Camera>();
            MatrixBlender blender = go.AddComponent<MatrixBlender>();
            // One tick lets the camera settle before its starting projection is read.
            StandIn.Tick();
            Matrix4x4 from = cam.projectionMatrix;
            Matrix4x4 to = Matrix4x4.Ortho(-5f, 5f, -5f, 5f, 0.3f, 1000f);

            blender.BlendToMatrix(to, 1f, 2f, true);
            StandIn.RunFor(0.5f);

            // reverse with ease 2: at t = 0.5 the step is 1 - 0.5^2 = 0.75
            Assert.Equal(Mathf.Lerp(from.m00, to.m00, 0.75f), cam.projectionMatrix.m00, 3);
            // After 1.1 s in all, past the 1 s blend, the matrix must equal the target exactly.
            StandIn.RunFor(0.6f);
            Assert.Equal(to, cam.projectionMatrix);
        }
    }
}
