/*
 * Blends a camera's projection matrix toward a target over a duration, lerping all 16 elements
 * each frame by an eased factor. BlendToMatrix stops any running blend and starts from whatever
 * matrix is current. It relies on Start having already cached the camera.
 */
using System.Collections;
using UnityEngine;

public class MatrixBlender : MonoBehaviour
{
    private Camera m_camera;

    // Use this for initialization
    void Start()
    {
        m_camera = GetComponent<Camera>();
    }

    public static Matrix4x4 MatrixLerp(Matrix4x4 from, Matrix4x4 to, float time)
    {
        Matrix4x4 ret = new Matrix4x4();
        for (int i = 0; i < 16; i++)
        {
            ret[i] = Mathf.Lerp(from[i], to[i], time);
        }
        return ret;
    }

    private IEnumerator LerpFromTo(Matrix4x4 src, Matrix4x4 dest, float duration, float ease, bool reverse)
    {
        float startTime = Time.time;

        while (Time.time - startTime < duration)
        {
            float step;
            // Example with ease 2 at half the duration: forward gives 0.5^2 = 0.25 and reverse
            // gives 1 - 0.5^2 = 0.75, so reverse moves fastest at the start.
            if (reverse)
                step = 1.0f - Mathf.Pow(1.0f - ((Time.time - startTime) / duration), ease);
            else
                step = Mathf.Pow(((Time.time - startTime) / duration), ease);

            m_camera.projectionMatrix = MatrixLerp(src, dest, step);
            yield return 1;
        }
        m_camera.projectionMatrix = dest;

        if (!reverse)
            m_camera.ResetProjectionMatrix();
    }

    public Coroutine BlendToMatrix(Matrix4x4 targetMatrix, float duration, float ease, bool reverse)
    {
        StopAllCoroutines();
        return StartCoroutine(LerpFromTo(m_camera.projectionMatrix, targetMatrix, duration, ease, reverse));
    }
}
