/*
 * Letterboxes or pillarboxes the attached camera so its view keeps the m_x_aspect:m_y_aspect ratio
 * inside the current window. Awake computes a normalized viewport rectangle once and assigns it to
 * the camera, so later window resizes are not followed.
 */
using UnityEngine;

[ExecuteInEditMode()]
[RequireComponent(typeof(Camera))]
public class AspectUtility : MonoBehaviour
{
    public float m_x_aspect = 4;
    public float m_y_aspect = 3;

    void Awake()
    {
        Camera cam = GetComponent<Camera>();

        Rect r = calcAspect(m_x_aspect, m_y_aspect);
        cam.rect = r;
    }

    public Rect calcAspect(float width, float height)
    {
        float targetAspect = width / height;

        float windowAspect = (float)Screen.width / (float)Screen.height;

        float scaleHeight = windowAspect / targetAspect;

        Rect rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

        // Below 1 the window is taller than the target, so full width with centered bars top and
        // bottom; e.g. a 4:3 target in a 16:9 window gives scaleHeight 1.33, taking the else
        // branch with width 0.75 and x 0.125.
        if (1.0f > scaleHeight)
        {
            rect.x = 0f;
            rect.y = (1.0f - scaleHeight) / 2.0f;
            rect.width = 1.0f;
            rect.height = scaleHeight;
        }
        else
        {
            float scaleWidth = 1.0f / scaleHeight;
            rect.x = (1.0f - scaleWidth) / 2.0f;
            rect.y = 0;
            rect.width = scaleWidth;
            rect.height = 1.0f;
        }

        return rect;
    }

}
