/*
 * Scrolls a background piece left at cameraAdjustmentScript.speed divided by its z, so pieces
 * farther back move slower, and wraps it round so it repeats.
 */
using UnityEngine;

public class bgScript : MonoBehaviour {

    public bool twoImg = true;
    private float ogPosition;

    // Use this for initialization
    void Start()
    {
        ogPosition = this.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector3.left * cameraAdjustmentScript.speed * (1 / this.transform.position.z) * Time.deltaTime);
        float currentEnd = this.transform.position.x + this.GetComponent<BoxCollider2D>().size.x * 0.5f;

        if (twoImg)
        {
            // Resets after one full collider width; example: width 20 from x 0, right edge starts
            // at 10 and the reset comes below -10, at x -20.
            if (currentEnd < ogPosition - this.GetComponent<BoxCollider2D>().size.x * 0.5f)
            {
                this.transform.position = new Vector3(ogPosition, this.transform.position.y, this.transform.position.z);
            }
        }
        else
        {
            if (currentEnd < Camera.main.GetComponent<cameraAdjustmentScript>().cameraLeft)
            {
                // Puts the piece's left edge on the camera's right edge.
                currentEnd = Camera.main.GetComponent<cameraAdjustmentScript>().cameraRight + this.GetComponent<BoxCollider2D>().size.x * 0.5f;
                this.transform.position = new Vector3(currentEnd, this.transform.position.y, this.transform.position.z);
            }
        }

    }
}
