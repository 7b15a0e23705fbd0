/*
 * Fits the orthographic camera to the screen aspect ratio, puts the upper collider just above the
 * view, and records the view's left and right world edges, which bgScript reads; speed is a shared
 * static scroll rate.
 */
using UnityEngine;

public class cameraAdjustmentScript : MonoBehaviour {

    public static float speed = 6;

    public Transform upperCollider;

    public float cameraLeft
    {
        get;
        private set;
    }
    public float cameraRight
    {
        get;
        private set;
    }

    // Use this for initialization
    void Start()
    {
        // Bands are checked in order, so the 3:2 branch only gets aspects above 1.4 up to 1.55,
        // and an aspect of exactly 1.65 falls through to the 4:3 settings.
        if (this.camera.aspect > 1.65f)
        {
            Debug.Log("16:9");
            this.camera.orthographicSize = 8f;
            this.transform.position = new Vector3(this.transform.position.x, -2f, this.transform.position.z);
        }
        else if (this.camera.aspect > 1.55f && this.camera.aspect < 1.65f)
        {
            Debug.Log("16:10");
            this.camera.orthographicSize = 8.8f;
            this.transform.position = new Vector3(this.transform.position.x, -1.5f, this.transform.position.z);
        }
        else if (this.camera.aspect > 1.4f && this.camera.aspect < 1.6f)
        {
            Debug.Log("3:2");
            this.camera.orthographicSize = 9.5f;
            this.transform.position = new Vector3(this.transform.position.x, -1f, this.transform.position.z);
        }
        else
        {
            Debug.Log("4:3");
            this.camera.orthographicSize = 11f;
            this.transform.position = new Vector3(this.transform.position.x, 0f, this.transform.position.z);
        }
        // Half the collider height above orthographicSize, offset by the camera's y, puts its
        // bottom edge on the top of the view.
        float realUpperHeight = Camera.main.orthographicSize + upperCollider.GetComponent<BoxCollider2D>().size.y * 0.5f;
        upperCollider.position = new Vector3(upperCollider.position.x, realUpperHeight + this.transform.position.y, upperCollider.position.z);
        // Half the view width is orthographicSize times aspect.
        cameraLeft = Camera.main.transform.position.x - Camera.main.orthographicSize * Camera.main.aspect;
        cameraRight = Camera.main.orthographicSize * Camera.main.aspect + Camera.main.transform.position.x;
    }

    bool compare_float(float f1, float f2)
    {
        // The comparisons are strict, so values exactly 0.00001 apart count as different.
        float precision = 0.00001f;
        if (((f1 - precision) < f2) && ((f1 + precision) > f2))
        {
            return true;
        }
        return false;
    }
}
